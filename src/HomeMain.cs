/*
 * Drives the home screen. Start resets the shared UmaManager data and checks the action, mining
 * and denpa states, then builds the background, the BGM and the button marker animation from them.
 * While no DialogManager dialog is open, Update runs a sequence of dialogs: the tutorial on first
 * launch, then the return-trip photos and souvenirs after a one-second wait, or else the departure
 * and first-exploration messages. The decimal digits of saveData.gameState work as separate
 * progress steps (ones, tens for mining, hundreds for shop, thousands for exploration), and Start,
 * StartMining and CheckDenpaMark all read them. Button handlers open dialogs or change scene, and
 * a pause or focus change reloads through the Load scene unless the dialog manager reports that a
 * reload must be avoided.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

using UmaConst = Const.UMA_CONST;

/// <summary>
/// ホーム画面のMain処理関連
/// </summary>
public class HomeMain : BaseMain
{
	public Text nowCoinNumber;              //需要コイン／所持コインTEXT格納
	public GameObject dialogManager;		//ダイアログ処理クラス格納用
	public GameObject backManager;			//背景処理クラス格納用
	public Text debugText;					//デバック用エリア
	public Canvas debugCanvas;				//画像確認用
	public GameObject guardImage;			//光ガードエリア

	//おまけシーン用---------------

	private SoundManager soundManager;		//効果音管理
	private Animator animator;

	private GameObject[] tutorialBalloon;	//チュートリアル用吹き出し

	/// <summary>
	/// Set in Start when resultData reports a result, and cleared in Update once every photo and
	/// souvenir dialog has been shown; while it is true, Update runs the result sequence instead of
	/// the departure and first-exploration messages.
	/// </summary>
	private bool resulrtFlag = false;		//旅から帰ってきてるかどうかフラグ

	//今回のホーム画面遷移で１回でもチュートリアルを通ってるかどうか
	private bool firstTansakuFlag = false;

	/// <summary>
	/// Seconds spent waiting before the next result dialog. -10 means idle; Update sets it to 0 to
	/// start counting, and after that it only grows (wrapping from 10 back to 2), so after the
	/// first one-second wait later dialogs open as soon as the previous one closes.
	/// </summary>
	float CountPhotoTime = -10;
	private const float COUNT_PHOTO_TIMER = 1;

	/// <summary>
	/// Cleared after the first photo dialog, so the shutter sound plays once per visit to this
	/// scene and not for every photo.
	/// </summary>
	private bool firstGetItemFlag = true;//最初の写真はサウンドを鳴らす 

	private bool denpaFlag = false;//デンパ！というサトラレキャラがいるかどうか

	private bool adMovieFlag = false;

	/// <summary>
	/// Indexes of the next photo and the next souvenir in resultData; Update compares the two so
	/// that photos and souvenirs alternate.
	/// </summary>
	int syasinCnt = 0;
	int omiyageCnt = 0;

	//---------------- public部 End

	/// <summary>
	/// 初期化処理
	/// </summary>
	void Start()
	{
		//常駐Prefab読み込み
		soundManager = SingletonMonoBehaviour<SoundManager>.Instance;
		
		//--------------- シーン終了時に保存指定が必要なObject 初期化リスト Start

		//データの初期化処理 初期化が必要な処理をまとめる
		UmaManager.Init();

		//ジャーくん状態確認
		UmaManager.CheckUmaAction();

		//次のミニゲーム出現状態確認
		UmaManager.CheckMiningState();

		//デンパ取得状態確認
		int initDenpaPage = UmaManager.saveData.CheckDenpaData();
		//--------------- シーン終了時に保存指定が必要なObject End

		//通常時はガードオフ
		guardImage.SetActive(false);

		//--お土産表示を行うかどうか 
		if (UmaManager.resultData.resultState != Const.UMA_CONST.RESULT_STATE.NOT)
		{
			resulrtFlag = true;

			//表示中はガードオン
			guardImage.SetActive(true);
		}

		syasinCnt = 0;
		omiyageCnt = 0;

		//ホーム背景表示初期化 //かまは居ない時間帯
		Boolean caumaiFlag = true;
		// caumaiFlag is passed to InitHomeBack as its first argument and is false only while the
		// uma action state is TANSAKU_RETUREN.
		if (UmaManager.saveData.umaAction.actionState == (int)UmaConst.ACTION_STATE.TANSAKU_RETUREN)
		{
			caumaiFlag = false;
		}

		//---------------------------
		// ホーム背景を初期化
		//---------------------------
		//InitHomeBack(かまいたち表示状態　デンパソースオープン数（0--14）鉱山開放状態）
		SetCoinNumber();
		backManager.GetComponent<HomeBackManager>().InitHomeBack(caumaiFlag, initDenpaPage, UmaManager.saveData.miningFlag);

		//シーンAnimatior取得
		animator = gameObject.transform.Find("MainCanvas").gameObject.GetComponent<Animator>();

		// Must follow the animator lookup above, because CheckDenpaMark plays a state on that
		// animator.
		denpaFlag = false;
		CheckDenpaMark();

		//BGM再生
		soundManager.PlayBGM(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.BGM));

		//---------------------------------
		//＜1回目タンサク完了か確認する＞
		//---------------------------------
		firstTansakuFlag = false;
		// gameState % 10000 / 1000 isolates the thousands digit; for example, 1112 gives 1. When
		// it is 1, the flag makes Update show FIRST_TANSAKU once, provided no result is pending.
		if (UmaManager.saveData.gameState % 10000 / 1000 == 1)
		{
			firstTansakuFlag = true;
			UmaManager.saveData.SetGameState(1000, 2);
		}
	}

	/// <summary>
	/// 更新処理
	/// </summary>
	void Update()
	{
		// A gameState of exactly 1 opens the tutorial once, then sets gameState to 2 and saves it,
		// so later frames skip this branch.
		if (UmaManager.saveData.gameState == 1)
		{
			OpenDialog("TUTORIAL");
			UmaManager.saveData.gameState = 2;
			UmaManager.saveData.UpdateSaveData(UmaManager.SaveData.SAVE_DATA_NAME.GAME_STATE);
		}
		else
		{
			//ダイアログ表示中は動かない
			if (dialogManager.GetComponent<DialogManager>().CheckOpenDialog() == false)
			{

				// The result sequence only moves forward while no dialog is open, so each photo or
				// souvenir waits until the previous dialog has closed.
				if (resulrtFlag)
				{
					// HOMERETURN first shows the return message and switches resultState to NOT;
					// resulrtFlag stays true, so the photos follow on later frames.
					if (UmaManager.resultData.resultState == UmaConst.RESULT_STATE.HOMERETURN)
					{
						OpenMessageDialog(UmaManager.GetMessage(UmaConst.MESSAGE_ID.JYA_RETURN, 0));
						
						UmaManager.resultData.resultState = UmaConst.RESULT_STATE.NOT;
					}
					else if (syasinCnt < UmaManager.resultData.syasinIndex && syasinCnt == omiyageCnt)
					{
						//写真--------------
						if (CountPhotoTime >= COUNT_PHOTO_TIMER)
						{
							if (firstGetItemFlag)
							{
								soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.SHUTTER));
								firstGetItemFlag = false;
							}
							
								// Each photo raises syasinCnt, and the souvenir branch then runs
								// until omiyageCnt catches up. A photo id of 0 also raises
								// omiyageCnt, so no souvenir follows it. Example with ids {5, 0},
								// syasinIndex 2 and omiyageIndex 1: photo 5, then souvenir 0, then
								// photo 0, then the sequence ends.
								dialogManager.GetComponent<DialogManager>().oneSnapItemId = UmaManager.resultData.syasin[syasinCnt];
								dialogManager.GetComponent<DialogManager>().oneSnapText = UmaManager.resultData.text[syasinCnt];
								dialogManager.GetComponent<DialogManager>().OpenDialog(UmaConst.DIALOG_TYPE.ONE_SNAP);
								if (UmaManager.resultData.syasin[syasinCnt] == 0) { omiyageCnt++; }
								syasinCnt++;
						}
						else if (CountPhotoTime < 0)
						{
							// The first frame with a pending dialog turns the idle -10 into 0,
							// which starts the timer below.
							CountPhotoTime = 0;
						}
					}
					else if (omiyageCnt < UmaManager.resultData.omiyageIndex)
					{
						//宝物--------------
						if (CountPhotoTime >= COUNT_PHOTO_TIMER)
						{
							// Slot 0 of the four-entry array gets the treasure id, and slots 1 to
							// 3 get the three souvenir columns of this row of resultData.omiyage.
							dialogManager.GetComponent<DialogManager>().oneOmiyageItemId = new int[4];
							dialogManager.GetComponent<DialogManager>().oneOmiyageItemId[1] = UmaManager.resultData.omiyage[omiyageCnt, 0];
							dialogManager.GetComponent<DialogManager>().oneOmiyageItemId[2] = UmaManager.resultData.omiyage[omiyageCnt, 1];
							dialogManager.GetComponent<DialogManager>().oneOmiyageItemId[3] = UmaManager.resultData.omiyage[omiyageCnt, 2];
							dialogManager.GetComponent<DialogManager>().oneOmiyageItemId[0] = UmaManager.resultData.takaramono[omiyageCnt];
							dialogManager.GetComponent<DialogManager>().omiyageStampFlag = UmaManager.resultData.stampFlag[omiyageCnt];
							
							dialogManager.GetComponent<DialogManager>().OpenDialog(UmaConst.DIALOG_TYPE.GET_OMIYAGE);
							omiyageCnt++;
						}
						else if (CountPhotoTime < 0)
						{
							CountPhotoTime = 0;
						}
					}
					else
					{
						// Nothing is left to show, so the sequence stops, the timer returns to
						// idle and the guard image is hidden.
						resulrtFlag = false;
						CountPhotoTime = -10;
						Debug.Log("フォトカウント終了");

						guardImage.SetActive(false);

						//初回（お土産有りバージョン）
						if (omiyageCnt == UmaManager.resultData.omiyageIndex && UmaManager.resultData.omiyageIndex > 0)
						{
							// Counters and resultData indexes are cleared only when souvenirs
							// existed and all of them were shown; otherwise they keep their
							// values.
							omiyageCnt = 0;
							UmaManager.resultData.omiyageIndex = 0;
							UmaManager.resultData.syasinIndex = 0;
							syasinCnt = 0;
						}
						
					}

					// The timer only counts on frames where no dialog is open. Past 10 seconds it
					// drops back to 2, which keeps it at or above COUNT_PHOTO_TIMER, so later
					// dialogs need no new wait.
					if (CountPhotoTime >= 0)
					{
						Debug.Log("フォトカウント中");
						CountPhotoTime += Time.deltaTime;

						if (CountPhotoTime >= 10)
						{
							CountPhotoTime = 2;
						}
					}
				}
				else
				{
					// With no result pending, a DEPARTURE state shows the exploration message once
					// and resets to NOT; otherwise the first-exploration message appears if Start
					// set firstTansakuFlag.
					if (UmaManager.resultData.resultState == Const.UMA_CONST.RESULT_STATE.DEPARTURE)
					{
						OpenMessageDialog(UmaManager.GetMessage(UmaConst.MESSAGE_ID.JYA_TANSAKU, 0));
						UmaManager.resultData.resultState = UmaConst.RESULT_STATE.NOT;

						Debug.Log("★gameState:" + UmaManager.saveData.gameState);
					}
					else
					{
						if (firstTansakuFlag)
						{
							OpenMessageDialog(UmaManager.GetMessage(UmaConst.MESSAGE_ID.FIRST_TANSAKU, 0));
							firstTansakuFlag = false;
						}
					}
				}
			}
		}

		// Comparing the text on every frame picks up coin changes made by any other code.
		if (nowCoinNumber.text != UmaManager.saveData.umaCoin.ToString())
		{
			SetCoinNumber();
		}

		//初回判定
		//リアルタイム更新
		if (UmaManager.saveData.gameState % 10 == 2)
		{
			// While the ones digit of gameState is 2 (the tutorial branch sets it to 2), the first
			// denpa data is set and the marker is refreshed on every frame.
			UmaManager.saveData.SetFirstDenpaData();
			UmaManager.saveData.denpaCheckFlag = true;
		}

		// denpaCheckFlag is a request flag kept on saveData; any code can set it, and it is used
		// up here by a single CheckDenpaMark call.
		if (UmaManager.saveData.denpaCheckFlag)
		{
			CheckDenpaMark();
			UmaManager.saveData.denpaCheckFlag = false;
		}
	}

	public void SetCoinNumber() {
		nowCoinNumber.text = UmaManager.saveData.umaCoin.ToString();
	}

	//--------------------------------
	//＊＊背景クリック処理場 Start＊＊
	//--------------------------------

	//■■■ミニゲームスタート
    public void StartMining() {
		Debug.Log("StartMining");
        // A result below 0 skips everything except the coin refresh. Any result of 0 or more plays
        // the mining sound and redraws the blocks, and only a result of 1 also announces the
        // mining item.
        int miningResult = UmaManager.Mining();
		if(miningResult > -1) {
			if(miningResult == 1) {
				OpenMessageDialog(Const.UMA_CONST.ITEM_DATA[UmaConst.MINING_ITEM_ID].name + "を入手したよ");
			}
			
			//ブロックを消すＳＥ再生
			soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.MINING));

			//ブロック表示
			backManager.GetComponent<HomeBackManager>().ViewMiningStone(UmaManager.saveData.miningFlag , true);

			//ゲームの進行
			if(UmaManager.saveData.gameState / 10 % 10 == 0 && UmaManager.saveData.umaCoin >= 20) {
				// Adding 10 moves the tens digit from 0 to 1 once the player holds at least 20
				// coins; for example, gameState 2 becomes 12, which CheckDenpaMark then shows as
				// the Shop hint.
				UmaManager.saveData.gameState += 10;
				UmaManager.saveData.UpdateSaveData(UmaManager.SaveData.SAVE_DATA_NAME.GAME_STATE);
				CheckDenpaMark();
			}
		}
		SetCoinNumber();
	}

	//■■■ショップを開く
    public void ShopClick()
    {
        //効果音再生
        soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));

        //---------------ーーーーーー
        //画面遷移(ショップ)
        //---------------ーーーーーー

        SceneManager.LoadScene("Shop");

    }

	//■■■各ダイアログ表示
	public void OpenDialog(string dialogName)
	{
		//ダイアログを開く前に各データのセーブが必要なものはここか処理内で更新しておく事。
		switch (dialogName)
		{
			// Any other name opens nothing. TUTORIAL plays no OK sound because Update opens it
			// without a tap.
			case "OMOIDE":	//おもいで画面
				//効果音再生
				soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
				dialogManager.GetComponent<DialogManager>().OpenDialog(UmaConst.DIALOG_TYPE.OMOIDE_TOP);
				break;
			case "TANSAKU": //タンサク画面
				//効果音再生
				soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
				dialogManager.GetComponent<DialogManager>().OpenDialog(UmaConst.DIALOG_TYPE.TANSAKU_PORCH);
				break;
			case "TUTORIAL": //初回用
				dialogManager.GetComponent<DialogManager>().OpenDialog(UmaConst.DIALOG_TYPE.TUTORIAL);
				break;
			case "HELP": //ヘルプ画面
				//効果音再生
				soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
				dialogManager.GetComponent<DialogManager>().OpenDialog(UmaConst.DIALOG_TYPE.HELP);
				break;
			case "DENPA": //デンパ画面
				//効果音再生
				soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
				dialogManager.GetComponent<DialogManager>().OpenDialog(UmaConst.DIALOG_TYPE.DENPA);
				break;
		}

	}

	//■■■目的メッセージダイアログ表示
	public void OpenMessageDialog(string dialogMessage)
	{
		dialogManager.GetComponent<DialogManager>().OpenMessageDialog(dialogMessage);
	}

	//■■■ボタンに未解放デンパが存在するか示すマークチェック
	public void CheckDenpaMark()
	{
		// Picks one Animator state from the first gameState digit still at 0, checking tens, then
		// hundreds, then thousands. For example, 1002 plays Stone, 1012 plays Shop, 112 plays
		// Porch or Denpa, and 1112 scans denpaState.
		denpaFlag = false;
		bool checkFlag = false;
		string animatorName = "Stay";

		//ブロックの状態によって表示が変わる
		if (UmaManager.saveData.gameState / 10 % 10 == 0)//次のミニゲーム出現状況が未
		{
			animatorName = "Stone";
		}
		//ショップ表示確認 
		else if (UmaManager.saveData.gameState / 100 % 10 == 0)
		{
			animatorName = "Shop";
		}
		//タンサク表示確認
		else if (UmaManager.saveData.gameState / 1000 % 10 == 0)
		{
			// Before the first exploration, only slot 0 of denpaState is checked for an ad denpa.
			if (UmaManager.saveData.denpaData.denpaState[0] == (int)UmaConst.DENPA_STATE.AD_DENPA)
			{
				animatorName = "Denpa";
			}
			else
			{
				animatorName = "Porch";
			}
		}
		else {
			//デンパファイル確認
			for (int i = 0; i < UmaManager.saveData.denpaData.denpaState.Length; i++)
			{
				// One slot in the AD_DENPA or NORMAL_DENPA state is enough to show Denpa; if none
				// is found, the default Stay state plays and denpaFlag stays false.
				if (UmaManager.saveData.denpaData.denpaState[i] == (int)UmaConst.DENPA_STATE.AD_DENPA ||
					UmaManager.saveData.denpaData.denpaState[i] == (int)UmaConst.DENPA_STATE.NORMAL_DENPA)
				{
					checkFlag = true;
					break;
				}
			}

			if (checkFlag)
			{
				animatorName = "Denpa";
				denpaFlag = true;
			}
		}
		animator.Play(animatorName);
	}

	//■■■--//アプリ「一時停止」「終了」「再開」検知用
	void OnApplicationPause(bool pauseStatus)
	{
		Debug.Log("★HomeMain OnApplicationPause()");

		// On resume the app reloads through the Load scene, which returns to Home and so runs
		// Start again, unless the dialog manager reports that a reload must be avoided.
		if (!pauseStatus) // アプリーが再開されたフレーム直前に呼び出される
		{
			if (dialogManager.GetComponent<DialogManager>().CheckReloadAvoidance())
			{
				//リロードを行わない
			}
			else {
				SceneManager.LoadScene("Load");
			}
		}
	}

	//■■■--//アプリ「一時停止」「終了」「再開」検知用
	void OnApplicationFocus(bool focusStatus)
	{
		Debug.Log("★HomeMain OnApplicationFocus()");
		// Here the reload fires when focus is lost, not when it is regained.
		if (!focusStatus) // フォーカスを失った時
		{
			if (dialogManager.GetComponent<DialogManager>().CheckReloadAvoidance())
			{
				//リロードを行わない
			}
			else {
				SceneManager.LoadScene("Load");
			}
		}
	}

	//■■■友達表示ダイアログ表示
	public void ClickFriend(int friendId)
	{
		DialogManager msg = dialogManager.GetComponent<DialogManager>();
		bool denpaCheckFlag = false;
		string getMessage = string.Empty;

		//常灯の台は専用ページ表示
		if (friendId == 0)
		{
			// Friend 0 gets one of the JYA_TOUCH messages, offset from that id by
			// GameManager.GetRandom(10).
			getMessage = UmaManager.GetMessage(UmaConst.MESSAGE_ID.JYA_TOUCH + GameManager.GetRandom(10), 0);
		}
		else {
			Debug.Log("ClickFriend " + friendId);
			Debug.Log("ClickFriend[0] " + UmaManager.saveData.denpaData.denpaState[0]);
			Debug.Log("ClickFriend[1] " + UmaManager.saveData.denpaData.denpaState[1]);
			Debug.Log("ClickFriend[2] " + UmaManager.saveData.denpaData.denpaState[2]);
			Debug.Log("ClickFriend[3] " + UmaManager.saveData.denpaData.denpaState[3]);
			//デンパチェック
			if (UmaManager.saveData.denpaData.denpaState[friendId] == (int)UmaConst.DENPA_STATE.WAIT)
			{
				// A friend in the WAIT denpa state shows the FRIEND_TOUCH message and passes true
				// as denpaCheckFlag; any other state shows a message chosen by that friend's
				// presentType.
				denpaCheckFlag = true;
				getMessage = UmaManager.GetMessage(UmaConst.MESSAGE_ID.FRIEND_TOUCH, friendId);
			}
			else {
				int presentType = UmaManager.saveData.presentType[friendId];
				getMessage = UmaManager.GetMessagePresent(friendId, presentType);
			}
		}

		//■■■Messageダイアログへ
		msg.OpenMessageDialogFriend(getMessage, friendId, denpaCheckFlag);
	}

	//デバッグ用；デバッグ表示切替
	public void DebugDrawStart()
	{
		if (debugCanvas.enabled)
		{
			debugCanvas.enabled = false;
		}
		else {
			debugCanvas.enabled = true;
		}
	}
	//デバッグ用；コインを増やす
	public void DebugAddUmaCoin() {
		UmaManager.saveData.AddUmaCoin(10000);
		SetCoinNumber();
	}
	//デバッグ用；旅に行く
	public void DebugGoTravel() {
		UmaManager.debugTravelFlag = true;
		SceneManager.LoadScene ("Title");
	}
	//デバッグ用；テキスト表示
	public void DebugDrawText()
	{
		debugText.text = "ジャー：" + UmaManager.saveData.umaAction.actionState + "\n";
	}

	//開発専用
	public void DebugData()
	{
		UmaManager.saveData.AllFlagOpen();
	}
	//広告用テストデータ送り
	public void DebugAd()
	{
		// Moves denpaCheckTime 30 minutes into the past and saves it before reloading Title, so
		// the denpa time check runs as if that time had passed.
		UmaManager.saveData.denpaData.denpaCheckTime = GameManager.GetNow().AddMinutes(-30).ToString();
		UmaManager.saveData.UpdateSaveData(UmaManager.SaveData.SAVE_DATA_NAME.DENPA_DATA);

		SceneManager.LoadScene("Title");
	}

	public void DebugDeleteData()
	{
		UmaManager.saveData.AllFlagClose();
		SceneManager.LoadScene("Title");
	}
	//アイテム追加用
	public void DebugAddItem() {
		// Walks item ids 1 to 31 and adds one of each item for which CheckItemNum(i, 1) returns
		// true.
		for (int i = 1; i <= 31; i++) {
			if(UmaManager.saveData.CheckItemNum(i, 1)){
				UmaManager.saveData.AddItem(i, 1);
			}
		}
	}

	//ジャー時間増やす
	public void DebugAddActionTime() {
		// Shifts the action check time back 48 hours and saves it, so the reload through Title
		// treats the uma action as 48 hours older.
		UmaManager.saveData.umaAction.actionCheckTime = UmaManager.saveData.umaAction.actionCheckTime.AddHours(-48);
		UmaManager.saveData.UpdateSaveData(UmaManager.SaveData.SAVE_DATA_NAME.UMA_ACTION);
		SceneManager.LoadScene ("Title");
	}
}
