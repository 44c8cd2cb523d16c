/*
 * Spawns and removes pooled candle-flame effects for the candle screens. Each DispCandleEffect
 * method checks the three entries of ApplicationController.candleStatus and, for each candle
 * marked ON, spawns a flame prefab from the "CandleEffect" pool at a fixed position chosen by
 * ApplicationController.onAspect34, giving every candle one hand-placed position per layout.
 * DeleteCandleEffect returns all objects tagged "CandleEffect" to the pool;
 * GameplayController.DispScene sends it before every scene change so flames from the previous
 * screen are cleared. The methods are private and reached by SendMessage name, so renaming one
 * breaks those string-based calls.
 */
using UnityEngine;

public class EffectController : MonoBehaviour {
	/// <summary>
	/// Indices into candleStatus; the array needs at least three elements for these lookups.
	/// </summary>
	private const int LEFT_CANDLE = 0;
	private const int CENTER_CANDLE = 1;
	private const int RIGHT_CANDLE = 2;

	void DispCandleEffect410 () {
		if(ApplicationController.candleStatus[LEFT_CANDLE] == Const.CandleFire.ON ){
			Transform	flame = PathologicalGames.PoolManager.Pools["CandleEffect"].prefabs["Eff_Screen410Candle_Flame"];
			// Only the position depends on the layout flag; prefab and rotation are the same in
			// both branches, so a change to one layout's scene art needs the matching coordinate
			// pair edited here.
			if( ApplicationController.onAspect34 ){
				PathologicalGames.PoolManager.Pools["CandleEffect"].Spawn(flame, new Vector3(3.01f, 2.24f, 0), Quaternion.Euler(-90, 0, 0));
			}
			else {
				PathologicalGames.PoolManager.Pools["CandleEffect"].Spawn(flame, new Vector3(2.26f, 1.17f, 0), Quaternion.Euler(-90, 0, 0));
			}
		}
		if(ApplicationController.candleStatus[CENTER_CANDLE] == Const.CandleFire.ON ){
			Transform	flame = PathologicalGames.PoolManager.Pools["CandleEffect"].prefabs["Eff_Screen410Candle_Flame"];
			if( ApplicationController.onAspect34 ){
				PathologicalGames.PoolManager.Pools["CandleEffect"].Spawn(flame, new Vector3(3.328f, 2.5f, 0), Quaternion.Euler(-90, 0, 0));
			}
			else {
				PathologicalGames.PoolManager.Pools["CandleEffect"].Spawn(flame, new Vector3(2.498f, 1.36f, 0), Quaternion.Euler(-90, 0, 0));
			}
		}
		if(ApplicationController.candleStatus[RIGHT_CANDLE] == Const.CandleFire.ON ){
			Transform	flame = PathologicalGames.PoolManager.Pools["CandleEffect"].prefabs["Eff_Screen410Candle_Flame"];
			if( ApplicationController.onAspect34 ){
				PathologicalGames.PoolManager.Pools["CandleEffect"].Spawn(flame, new Vector3(3.656f, 2.342f, 0), Quaternion.Euler(-90, 0, 0));
			}
			else {
				PathologicalGames.PoolManager.Pools["CandleEffect"].Spawn(flame, new Vector3(2.74f, 1.24f, 0), Quaternion.Euler(-90, 0, 0));
			}
		}
	}
	void DispCandleEffect440 () {
		if(ApplicationController.candleStatus[LEFT_CANDLE] == Const.CandleFire.ON ){
			// Screen 440 spawns the same prefab as screen 410; only the positions differ.
			Transform	flame = PathologicalGames.PoolManager.Pools["CandleEffect"].prefabs["Eff_Screen410Candle_Flame"];
			if( ApplicationController.onAspect34 ){
				PathologicalGames.PoolManager.Pools["CandleEffect"].Spawn(flame, new Vector3(-0.435f, 3.262f, 0), Quaternion.Euler(-90, 0, 0));
			}
			else {
				PathologicalGames.PoolManager.Pools["CandleEffect"].Spawn(flame, new Vector3(-0.325f, 1.93f, 0), Quaternion.Euler(-90, 0, 0));
			}
		}
		if(ApplicationController.candleStatus[CENTER_CANDLE] == Const.CandleFire.ON ){
			Transform	flame = PathologicalGames.PoolManager.Pools["CandleEffect"].prefabs["Eff_Screen410Candle_Flame"];
			if( ApplicationController.onAspect34 ){
				PathologicalGames.PoolManager.Pools["CandleEffect"].Spawn(flame, new Vector3(-0.18f, 3.5f, 0), Quaternion.Euler(-90, 0, 0));
			}
			else {
				PathologicalGames.PoolManager.Pools["CandleEffect"].Spawn(flame, new Vector3(-0.14f, 2.11f, 0), Quaternion.Euler(-90, 0, 0));
			}
		}
		if(ApplicationController.candleStatus[RIGHT_CANDLE] == Const.CandleFire.ON ){
			Transform	flame = PathologicalGames.PoolManager.Pools["CandleEffect"].prefabs["Eff_Screen410Candle_Flame"];
			if( ApplicationController.onAspect34 ){
				PathologicalGames.PoolManager.Pools["CandleEffect"].Spawn(flame, new Vector3(0.08f, 3.28f, 0), Quaternion.Euler(-90, 0, 0));
			}
			else {
				PathologicalGames.PoolManager.Pools["CandleEffect"].Spawn(flame, new Vector3(0.06f, 1.94f, 0), Quaternion.Euler(-90, 0, 0));
			}
		}
	}
	/// <summary>
	/// Same per-candle checks as the other screens, split into one method per candle, each reading
	/// its own candleStatus index and spawning the 445 prefab.
	/// </summary>
	void DispCandleEffect445 () {
		DispCandleEffect445Candle1();
		DispCandleEffect445Candle2();
		DispCandleEffect445Candle3();
	}
	void DispCandleEffect445Candle1 () {
		if(ApplicationController.candleStatus[LEFT_CANDLE] == Const.CandleFire.ON ){
			Transform	flame = PathologicalGames.PoolManager.Pools["CandleEffect"].prefabs["Eff_Screen445Candle_Flame"];
			if( ApplicationController.onAspect34 ){
				PathologicalGames.PoolManager.Pools["CandleEffect"].Spawn(flame, new Vector3(-1.094f, 3.07f, 0), Quaternion.Euler(-90, 0, 0));
			}
			else {
				PathologicalGames.PoolManager.Pools["CandleEffect"].Spawn(flame, new Vector3(-0.83f, 1.8f, 0), Quaternion.Euler(-90, 0, 0));
			}
		}
	}
	void DispCandleEffect445Candle2 () {
		if(ApplicationController.candleStatus[CENTER_CANDLE] == Const.CandleFire.ON ){
			Transform	flame = PathologicalGames.PoolManager.Pools["CandleEffect"].prefabs["Eff_Screen445Candle_Flame"];
			if( ApplicationController.onAspect34 ){
				PathologicalGames.PoolManager.Pools["CandleEffect"].Spawn(flame, new Vector3(-0.103f, 4.121f, 0), Quaternion.Euler(-90, 0, 0));
			}
			else {
				PathologicalGames.PoolManager.Pools["CandleEffect"].Spawn(flame, new Vector3(-0.08f, 2.6f, 0), Quaternion.Euler(-90, 0, 0));
			}
		}
	}
	void DispCandleEffect445Candle3 () {
		if(ApplicationController.candleStatus[RIGHT_CANDLE] == Const.CandleFire.ON ){
			Transform	flame = PathologicalGames.PoolManager.Pools["CandleEffect"].prefabs["Eff_Screen445Candle_Flame"];
			if( ApplicationController.onAspect34 ){
				PathologicalGames.PoolManager.Pools["CandleEffect"].Spawn(flame, new Vector3(1.223f, 2.75f, 0), Quaternion.Euler(-90, 0, 0));
			}
			else {
				PathologicalGames.PoolManager.Pools["CandleEffect"].Spawn(flame, new Vector3(0.91f, 1.6f, 0), Quaternion.Euler(-90, 0, 0));
			}
		}
	}
	
	/// <summary>
	/// Finds flames by tag instead of keeping references, so it clears flames spawned by any of the
	/// Disp methods; every object carrying this tag is expected to belong to this pool.
	/// </summary>
	void DeleteCandleEffect() {
		GameObject[] deleteEffect = GameObject.FindGameObjectsWithTag("CandleEffect");
		for (int i = 0; i < deleteEffect.Length; i++) { 
			// With no flames present the array is empty and the loop does nothing.
			PathologicalGames.PoolManager.Pools["CandleEffect"].Despawn(deleteEffect[i].transform);
		}
	}
}
