/*
 * Shows or hides home background objects from numbers derived from the save. InitHomeBack sets the
 * jar, the friends and then the stones, while ViewMiningStone refreshes only the stones.
 */
using UnityEngine;

using UmaConst = Const.UMA_CONST;

/// <summary>
/// ホーム背景（ジャーくん・遊びに来たフレンド・採掘ブロック）
/// </summary>
public class HomeBackManager : MonoBehaviour
{
	public GameObject jarKun;			//ジャーくん
	public GameObject[] friendList;		//フレンド1～3
	public GameObject[] miningStone;	//採掘ブロック（MINING_MAX個）

	//jarFlag：ジャーくん表示　denpaPage：フレンドiのビットが立っていれば表示　miningFlag：残りブロック数
	public void InitHomeBack(bool jarFlag, int denpaPage, int miningFlag)
	{
		jarKun.SetActive(jarFlag);
		for (int i = 1; i <= UmaConst.FRIEND_NUM; i++)
		{
			// Friend i is bit i, counting from bit 1. A denpaPage of 10 (binary 1010) shows
			// Friend1 and Friend3, and bit 0 is ignored.
			friendList[i - 1].SetActive((denpaPage & (1 << i)) != 0);
		}
		ViewMiningStone(miningFlag, false);
	}

	//残りの数だけブロックを表示
	public void ViewMiningStone(int miningFlag, bool mined)
	{
		for (int i = 0; i < miningStone.Length; i++)
		{
			miningStone[i].SetActive(i < miningFlag);
		}
	}
}
