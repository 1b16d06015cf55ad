using UnityEngine;

/// <summary>
/// 各画面Mainの基底クラス
/// </summary>
public class BaseMain : MonoBehaviour {

	/// <summary>
	/// Empty; each screen class declares its own Start and Update.
	/// </summary>
	void Start () {
		
	}
	
	void Update () {
		
	}
}
