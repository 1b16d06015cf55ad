using UnityEngine;

	/// <summary>
	/// Implicit values are 0 to 4. Unity serializes enums as integers, so keep the order.
	/// </summary>
	public enum HomeBackAnimeType
	{
		State, //発生
		RoofUp, //天井
		OpenDoor,	//ドア左
		OpenDrower,	//ドア右下
		OpenWindow, //ドア右上
	}
