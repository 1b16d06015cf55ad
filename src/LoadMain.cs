/*
 * Plays a short loading animation and then returns to Home. Start places the jar character
 * off-screen and starts a timed walk through MoveCharaManager, and Update loads the Home scene
 * once that manager reports it has finished. saveData.reloadCounter alternates between 0 and 1 on
 * each load, so the walk-in comes from the left on one load and from the right on the next. Only
 * the right-hand walk-in also slides the titleA background; a WalKObjectStatus entry tracks that
 * slide, and Update interpolates it until it reaches its end.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using UmaConst = Const.UMA_CONST;

/// <summary>
/// 再読込画面
/// ローディング用画面
/// </summary>
public class LoadMain : BaseMain
{

    public GameObject jarKun;            //再読込画面に表示されるジャーくん描画用
    public GameObject titleA;

    private MoveCharaManager jarMan;     //ジャーくんの動きに関わるプログラム格納用

    //おまけシーン用---------------

    private SoundManager soundManager;		//効果音管理

    /// <summary>
    /// Start adds at most one entry, and Update only reads the first.
    /// </summary>
    private List<WalKObjectStatus> walkObjectList;		//背景移動オブジェクトリスト
    private float titleATime = 0;		//背景移動検知時間

    //---------------- public部 End

    /// <summary>
    /// 初期化処理
    /// ジャーくんが左に引っ張られて終了する
    /// </summary>
    void Start()
    {
        walkObjectList = new List<WalKObjectStatus>();

        int direction = 0;
        float moveTime = 0;
        int keepTime = 0;
        float dist = 0;

        jarMan = jarKun.GetComponent<MoveCharaManager>();
        jarMan.InitCharacter2((int)UmaConst.CHARA_ID.JAR);
        jarKun.GetComponent<Button>().enabled = false;

        //コントロール中はハートアイ&連打無効
        jarMan.SetControlFlag(true);

        //移動範囲の設定
        jarMan.SetLimitWidth(Screen.width * 2);

        // Counter 0: start at x -600 and walk right with distance 1200 over 4 seconds. Counter 1:
        // start at x 600 and walk left with distance 1600 over 5 seconds.
        if(UmaManager.saveData.reloadCounter == 0){
            //左からひょこんと顔だけ出す。
            direction = (int)UmaConst.MOV_STATUS.COL_WALK_B_RIGHT;
            
            Vector3 tmpPos = new Vector3(-600, -100, 0);
            moveTime = 4;

            dist = 1200;

            jarMan.SetCharaPosition(tmpPos);
        }
        else { 
            //右からひょこんと出す。
            Debug.Log("2");
            direction = (int)UmaConst.MOV_STATUS.COL_WALK_B_LEFT;
            moveTime = 5;
            dist = 1600;

            Vector3 tmpPos = new Vector3(600, -100, 0);
            jarMan.SetCharaPosition(tmpPos);

            //背景移動
            Vector3 titleAPos = titleA.transform.localPosition;
            titleAPos.x = 600;

            Vector3 titleAPos2 = titleAPos;
            // The background ends dist to the left of its start: 600 - 1600 = -1000.
            titleAPos2.x = titleAPos2.x + -dist;

            titleA.transform.localPosition = titleAPos;

            // The slide starts 2 seconds after the scene loads and lasts moveTime - 2 = 3 seconds,
            // so 2 + 3 matches the walk's moveTime of 5.
            float startTime = Time.timeSinceLevelLoad;
            startTime = startTime + 2;

            WalKObjectStatus status = new WalKObjectStatus(titleA, titleAPos, titleAPos2, moveTime - 2, startTime);
            walkObjectList.Add(status);
        }
        jarMan.SetMoveAction(direction, moveTime, dist, keepTime);

        // Incrementing and then wrapping at 2 keeps the counter in 0..1, so the two walk-ins
        // alternate; for example, 1 becomes 2 and wraps to 0.
        UmaManager.saveData.reloadCounter++;
        if(UmaManager.saveData.reloadCounter >= 2) {
            UmaManager.saveData.reloadCounter = 0;
        }
    }

    /// <summary>
    /// 更新処理
    /// </summary>
    void Update()
    {
        if (walkObjectList.Count > 0)
        {
            int listNumber = 0;

            // Before startTime, playTime is negative, and Vector3.Lerp clamps the rate to 0..1, so
            // the background waits at its start and then stops exactly on its end.
            float playTime = Time.timeSinceLevelLoad - walkObjectList[listNumber].GetStartTime();

            float rate_x = playTime / (walkObjectList[listNumber].GetMoveTime());

            titleA.transform.localPosition = Vector3.Lerp(walkObjectList[listNumber].GetStartPosition(), walkObjectList[listNumber].GetEndPosition(), rate_x);
            // The entry is removed once the position reaches the end in the direction of travel: a
            // start x below 0 counts as rightward, anything else as leftward, as in the 600 to
            // -1000 slide.
            Vector3 tmpPos = titleA.transform.localPosition;

            //終了判定
            if (walkObjectList[listNumber].GetStartPosition().x < 0)
            {
                if (walkObjectList[listNumber].GetEndPosition().x <= tmpPos.x)
                {
                    walkObjectList.RemoveAt(listNumber);
                }
            }
            else
            {
                if (walkObjectList[listNumber].GetEndPosition().x >= tmpPos.x)
                {
                    walkObjectList.RemoveAt(listNumber);
                }
            }
        }

        //コントローラー終了判定
        if (jarMan.GetFinishFlag())
        {
            //ホーム画面へ戻る
            SceneManager.LoadScene("Home");
        }
    }
}

//背景を動かすためのクラス
internal class WalKObjectStatus
{
    private GameObject walkObject;		//表示オブジェクト情報
    private Vector3 startPosition;		//移動開始座標
    private Vector3 endPosition;		//移動終了座標
    /// <summary>
    /// LoadMain.Update divides the elapsed time by this value to get the interpolation rate.
    /// </summary>
    private float moveTime;				//移動時間
    private float startTime;			//表示開始時間

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public WalKObjectStatus()
    {
        walkObject = null;
        startPosition = new Vector3(0,0,0);
        endPosition = new Vector3(0,0,0);
        moveTime = 0;
        startTime = 0;
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public WalKObjectStatus(GameObject obj, Vector3 startPos, Vector3 endPos,float move, float start)
    {
        walkObject = obj;
        startPosition = startPos;
        endPosition = endPos;
        moveTime = move;
        startTime = start;
    }

    /// <summary>
    /// 表示オブジェクトを返却
    /// </summary>
    public GameObject GetwalkObject()
    {
        return walkObject;
    }

    /// <summary>
    /// 表示オブジェクトを登録
    /// </summary>
    public void SetwalkObject(GameObject _obj)
    {
        walkObject = _obj;
    }

    /// <summary>
    /// 移動開始座標を返却
    /// </summary>
    public Vector3 GetStartPosition()
    {
        return startPosition;
    }

    /// <summary>
    /// 移動開始座標を登録
    /// </summary>
    public void SetStartPosition(Vector3 pos)
    {
        startPosition = pos;
    }

    /// <summary>
    /// 移動終了座標を返却
    /// </summary>
    public Vector3 GetEndPosition()
    {
        return endPosition;
    }

    /// <summary>
    /// 移動終了座標を登録
    /// </summary>
    public void SetEndPosition(Vector3 pos)
    {
        endPosition = pos;
    }

    /// <summary>
    /// 移動時間を返却
    /// </summary>
    public float GetMoveTime()
    {
        return moveTime;
    }

    /// <summary>
    /// 移動時間登録
    /// </summary>
    public void SetMoveTime(float tim)
    {
        moveTime = tim;
    }

    /// <summary>
    /// 移動開始時間を返却
    /// </summary>
    public float GetStartTime()
    {
        return startTime;
    }

    /// <summary>
    /// 移動開始時間登録
    /// </summary>
    public void SetStartTime(float tim)
    {
        startTime = tim;
    }
}
