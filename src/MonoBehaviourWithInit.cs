/*
 * Lets subclasses put setup in Init, which InitIfNeeded runs at most once per object via
 * _isInitialized.
 */
using UnityEngine;

public class MonoBehaviourWithInit : MonoBehaviour {

	//初期化済み?フラグ
	bool _isInitialized;

	//初期化ないとしてタッチ
	public void InitIfNeeded()
	{
		//初期化済みなら終了
		if (_isInitialized)
			return;

		//初期化
		Init();
		//初期化完了
		_isInitialized = true;
	}

	// 初期化
	virtual protected void Init()
	{
	}

	virtual protected void Awake()
	{
	}
}
