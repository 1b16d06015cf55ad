/*
 * Moves a character image left or right over time. SetMoveAction records the start and timing, and
 * Update then interpolates x and holds still for keepTime. Update finally raises finishFlag, which
 * callers poll through GetFinishFlag.
 */
using UnityEngine;
using UnityEngine.UI;

using UmaConst = Const.UMA_CONST;

/// <summary>
/// キャラクターの表示と移動
/// </summary>
public class MoveCharaManager : MonoBehaviour
{
	private bool controlFlag;		//コントロール中（タップ無効）
	private float limitWidth;		//移動範囲の幅（中央から左右に半分ずつ）

	private Vector3 startPosition;	//移動開始座標
	private float moveDist;			//移動距離（右が＋）
	private float moveTime;			//移動時間
	private float keepTime;			//移動後の待機時間
	private float actionTime;		//経過時間
	private bool moveFlag;			//移動中
	private bool finishFlag;		//移動・待機が終わった

	//キャラクター表示
	public void InitCharacter2(int charaId)
	{
		GetComponent<Image>().sprite = Resources.Load<Sprite>("Uma/UMA_" + GameManager.ZeroNumber(charaId, 3));
	}

	public void SetControlFlag(bool flag)
	{
		controlFlag = flag;
	}

	public void SetLimitWidth(float width)
	{
		limitWidth = width;
	}

	public void SetCharaPosition(Vector3 pos)
	{
		transform.localPosition = pos;
	}

	//移動設定：directionの向きにdistだけmoveTime秒で歩き、keepTime秒とどまる
	public void SetMoveAction(int direction, float time, float dist, int keep)
	{
		startPosition = transform.localPosition;
		// Only COL_WALK_B_LEFT walks left; any other direction value walks right.
		moveDist = direction == (int)UmaConst.MOV_STATUS.COL_WALK_B_LEFT ? -dist : dist;
		moveTime = time;
		keepTime = keep;
		actionTime = 0;
		moveFlag = true;
		finishFlag = false;
	}

	void Update()
	{
		if (!moveFlag)
		{
			return;
		}
		actionTime += Time.deltaTime;

		Vector3 endPosition = startPosition;
		endPosition.x += moveDist;
		// Lerp clamps t at 1, so the character stays at the end point while the keep time runs.
		// With dist 100 and time 2, x is start + 50 after one second.
		Vector3 pos = Vector3.Lerp(startPosition, endPosition, actionTime / moveTime);
		// limitWidth starts at 0, so until SetLimitWidth is called every x clamps to 0.
		pos.x = System.Math.Clamp(pos.x, -limitWidth / 2, limitWidth / 2);
		transform.localPosition = pos;

		if (actionTime >= moveTime + keepTime)
		{
			moveFlag = false;
			finishFlag = true;
		}
	}

	public bool GetFinishFlag()
	{
		return finishFlag;
	}
}
