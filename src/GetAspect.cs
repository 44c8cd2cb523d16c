using UnityEngine;

/// <summary>
/// Aspect check of the (portrait) screen, from Screen.width / Screen.height.
/// </summary>
public class GetAspect {

	/// <summary>
	/// True on a 3:4 screen such as an iPad's 768x1024 (0.75), false on a 9:16 phone (0.5625).
	/// From 0.7 up counts as 3:4, so 2048x2732 (0.7496) passes and a 2:3 screen (0.667) does not.
	/// </summary>
	public bool CheckAspect34() {
		float aspect = (float)Screen.width / (float)Screen.height;		//よこ÷たて
		return aspect >= 0.7f;
	}
}
