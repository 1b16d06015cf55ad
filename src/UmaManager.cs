/*
 * Holds the game's state in static fields, and Init must run before anything reads them. saveData
 * is stored per category as JSON strings in PlayerPrefs, while resultData holds trip results only
 * in memory. CheckMiningState regrows the blocks that Mining consumes. CheckUmaAction replays
 * departures and returns since the last check, with Travel rolling each trip's finds into
 * resultData. CheckDenpaData refills the mystery denpa that GetDenpaData pays out.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

using UmaConst = Const.UMA_CONST;

/// <summary>
/// ゲームデータ管理
/// セーブデータ（PlayerPrefsに項目ごとに保存）と探索結果を持つ
/// </summary>
public static class UmaManager
{
	public static SaveData saveData;		//セーブデータ
	public static ResultData resultData;	//探索結果（保存しない）
	/// <summary>
	/// Lets the next departure skip the ACTION_CHECK_TIME wait; CheckUmaAction clears it on every
	/// call.
	/// </summary>
	public static bool debugTravelFlag;		//すぐに探索へ出発する

	//初回だけ読み込む
	public static void Init()
	{
		if (saveData == null)
		{
			saveData = new SaveData();
			resultData = new ResultData();
		}
	}

	//メッセージ取得　フレンドのメッセージは名前を前につける
	public static string GetMessage(UmaConst.MESSAGE_ID id, int umaType)
	{
		string message = UmaConst.MESSAGE[(int)id];
		// IDs from FRIEND_TOUCH to FRIEND_DENPA, in enum order, get the friend's name in front;
		// other IDs ignore umaType.
		if (id >= UmaConst.MESSAGE_ID.FRIEND_TOUCH && id <= UmaConst.MESSAGE_ID.FRIEND_DENPA)
		{
			message = UmaConst.FRIEND_NAME[umaType] + message;
		}
		return message;
	}

	//プレゼントをもらったフレンドの反応
	public static string GetMessagePresent(int friendId, int presentType)
	{
		return UmaConst.FRIEND_NAME[friendId] + "は" + UmaConst.MESSAGE_PRESENT[presentType];
	}

	//ナゾのデンパで手に入れたもの
	public static string GetSystemDenpaMessage(int index)
	{
		int itemId = saveData.denpaData.getItem[index];
		// The coin ID uses a fixed name instead of an ITEM_DATA lookup. <A> becomes the item name
		// and <B> the count.
		string itemName = itemId == UmaConst.UMACOIN_ITEM_ID ? "ユマコイン" : UmaConst.ITEM_DATA[itemId].name;
		return UmaConst.MESSAGE[(int)UmaConst.MESSAGE_ID.SYSTEM_KOUKOKU]
			.Replace("<A>", itemName)
			.Replace("<B>", saveData.denpaData.getItemNum[index].ToString());
	}

	//---------------------------------
	//採掘
	//---------------------------------

	//時間がたった分だけブロックを回復（満タンの間は時計を止める）
	public static void CheckMiningState()
	{
		DateTime now = GameManager.GetNow();
		// While the stock is full the clock is pinned to now, so time spent full is never banked.
		// Otherwise whole recovery periods are added, and the clock moves forward by just those
		// periods: if MINING_RECOVERY_TIME were 30, 75 minutes gives 2 blocks and keeps 15 minutes
		// toward the next.
		if (saveData.miningFlag >= UmaConst.MINING_MAX)
		{
			saveData.miningTime = now;
		}
		else
		{
			int recovery = (int)((now - saveData.miningTime).TotalMinutes / UmaConst.MINING_RECOVERY_TIME);
			saveData.miningFlag = Math.Min(saveData.miningFlag + recovery, UmaConst.MINING_MAX);
			saveData.miningTime = saveData.miningFlag >= UmaConst.MINING_MAX ? now : saveData.miningTime.AddMinutes(recovery * UmaConst.MINING_RECOVERY_TIME);
		}
		saveData.UpdateSaveData(SaveData.SAVE_DATA_NAME.MINING);
	}

	//採掘　戻り値 -1:ブロックなし 0:コインのみ 1:アイテムも入手
	public static int Mining()
	{
		if (saveData.miningFlag <= 0)
		{
			return -1;
		}
		// Taking the first block from a full stock restarts the recovery clock at this moment.
		if (saveData.miningFlag >= UmaConst.MINING_MAX)
		{
			saveData.miningTime = GameManager.GetNow();
		}
		saveData.miningFlag--;
		saveData.UpdateSaveData(SaveData.SAVE_DATA_NAME.MINING);
		// Pays MINING_ADD_BASECOIN plus 0 to MINING_ADD_RANDCOIN inclusive, before the item roll.
		saveData.AddUmaCoin(UmaConst.MINING_ADD_BASECOIN + GameManager.GetRandom(UmaConst.MINING_ADD_RANDCOIN + 1));

		// isRate draws 0 to 99 and compares it with rate, so 100 always hits and 0 never does. The
		// item also needs room under HAVING_ITEM_MAX, and a miss still returns 0 with the coins
		// already paid.
		if (GameManager.isRate(UmaConst.MINING_RATE_ITEM) && saveData.CheckItemNum(UmaConst.MINING_ITEM_ID, UmaConst.MINING_ITEM_NUM))
		{
			saveData.AddItem(UmaConst.MINING_ITEM_ID, UmaConst.MINING_ITEM_NUM);
			return 1;
		}
		return 0;
	}

	//---------------------------------
	//探索
	//---------------------------------

	//前回チェックから今までのジャーくんの行動を進める
	public static void CheckUmaAction()
	{
		UmaAction action = saveData.umaAction;
		DateTime now = GameManager.GetNow();
		bool departure = false;
		bool homeReturn = false;

		// Each pass handles one transition and moves actionCheckTime to the scheduled time rather
		// than to now, so a long absence replays several trips. Leaving home at T departs at T +
		// ACTION_CHECK_TIME and returns one trip time later, and the next wait starts from that
		// return.
		while (true)
		{
			if (action.actionState == (int)UmaConst.ACTION_STATE.HOME)
			{
				DateTime start = debugTravelFlag ? action.actionCheckTime : action.actionCheckTime.AddMinutes(UmaConst.ACTION_CHECK_TIME);
				if (start > now)
				{
					break;
				}
				debugTravelFlag = false;

				//ノリモノがセットされている最初のセットで出発
				int set = 0;
				// The first slot of each set holds the vehicle, and the first set that has one is
				// sent.
				while (set < UmaConst.ACTION_RESERVE_MAX && !IsVehicle(action.reserveItem[set * UmaConst.ACTION_ITEM_MAX]))
				{
					set++;
				}
				if (set == UmaConst.ACTION_RESERVE_MAX)
				{
					// With no vehicle in any set, the wait restarts from now and the loop ends.
					action.actionCheckTime = now;
					break;
				}
				action.actionState = (int)UmaConst.ACTION_STATE.TANSAKU_RETUREN;
				action.actionSet = set;
				action.actionCheckTime = start;
				departure = true;
			}
			else
			{
				DateTime end = action.actionCheckTime.AddMinutes(GetTripTime(action.actionSet));
				if (end > now)
				{
					break;
				}
				Travel(action.actionSet);
				for (int i = 0; i < UmaConst.ACTION_ITEM_MAX; i++)
				{
					// The trip's items are cleared without going back to itemNum.
					action.reserveItem[action.actionSet * UmaConst.ACTION_ITEM_MAX + i] = 0;
				}
				action.actionState = (int)UmaConst.ACTION_STATE.HOME;
				action.actionCheckTime = end;
				homeReturn = true;
			}
		}

		// A return outranks a departure when both happened; with neither, resultState keeps its
		// earlier value.
		if (homeReturn)
		{
			resultData.resultState = UmaConst.RESULT_STATE.HOMERETURN;
		}
		else if (departure)
		{
			resultData.resultState = UmaConst.RESULT_STATE.DEPARTURE;
		}
		debugTravelFlag = false;
		saveData.SaveAllData();
	}

	private static bool IsVehicle(int itemId)
	{
		// ID 0 is an empty slot, and a TYPE value of 1 marks a vehicle.
		return itemId != 0 && UmaConst.ITEM_DATA[itemId].value[(int)UmaConst.ITEM_DATA_VALUE.TYPE] == 1;
	}

	//旅の時間（分）：距離×ACTION_TRIP_TIME　Bボタン（タイプ5）で半分
	private static int GetTripTime(int set)
	{
		int[] reserve = saveData.umaAction.reserveItem;
		int vehicle = reserve[set * UmaConst.ACTION_ITEM_MAX];
		// Trip length is the vehicle's VALUE2, capped at 3, times ACTION_TRIP_TIME minutes. One
		// type 5 item in slot 1 onward halves it with integer division: a capped 3 with a trip
		// time of 25 gives 75, which halves to 37.
		int time = Math.Min(UmaConst.ITEM_DATA[vehicle].value[(int)UmaConst.ITEM_DATA_VALUE.VALUE2], 3) * UmaConst.ACTION_TRIP_TIME;
		for (int i = 1; i < UmaConst.ACTION_ITEM_MAX; i++)
		{
			int itemId = reserve[set * UmaConst.ACTION_ITEM_MAX + i];
			if (itemId != 0 && UmaConst.ITEM_DATA[itemId].value[(int)UmaConst.ITEM_DATA_VALUE.TYPE] == 5)
			{
				return time / 2;
			}
		}
		return time;
	}

	//おまもりの方向（1北 2東 3南 4西）→ ACTION_DIRECTの行
	private static readonly int[] CHARM_DIRECT = { 0, 0, 2, 3, 5 };

	//探索の結果を決める
	private static void Travel(int set)
	{
		int[] reserve = saveData.umaAction.reserveItem;
		UmaConst.ItemData vehicle = UmaConst.ITEM_DATA[reserve[set * UmaConst.ACTION_ITEM_MAX]];
		int group = vehicle.value[(int)UmaConst.ITEM_DATA_VALUE.VALUE1];
		// group is the vehicle's VALUE1, matched against each UMA's POSTION, and reach is its
		// VALUE2 capped at 3.
		int reach = Math.Min(vehicle.value[(int)UmaConst.ITEM_DATA_VALUE.VALUE2], 3);

		int direct = GameManager.GetRandom(UmaConst.ACTION_DIRECT.Count);
		int[] bonus = new int[4];		//1:UMA 2:宝物 3:お土産
		int friendRate = UmaConst.RESULT_FRIEND_PHOTO;
		for (int i = 1; i < UmaConst.ACTION_ITEM_MAX; i++)
		{
			int itemId = reserve[set * UmaConst.ACTION_ITEM_MAX + i];
			int[] value = UmaConst.ITEM_DATA[itemId].value;
			int value1 = value[(int)UmaConst.ITEM_DATA_VALUE.VALUE1];
			int value2 = value[(int)UmaConst.ITEM_DATA_VALUE.VALUE2];
			// Type 2 adds VALUE2 to bonus[VALUE1]. Type 3 replaces the random direction with
			// CHARM_DIRECT[VALUE1] at a VALUE2 percent chance, certain from 100, and a later charm
			// overrides an earlier one. Type 4 adds VALUE2 to the friend rate when its VALUE1
			// equals the vehicle's group.
			switch (value[(int)UmaConst.ITEM_DATA_VALUE.TYPE])
			{
				case 2:
					bonus[value1] += value2;
					break;
				case 3:
					if (value2 >= 100 || GameManager.isRate(value2))
					{
						direct = CHARM_DIRECT[value1];
					}
					break;
				case 4:
					if (value1 == group)
					{
						friendRate += value2;
					}
					break;
			}
		}

		// syasinIndex counts stored trips. The slot is capped at the last one, so once all slots
		// are full each new trip overwrites that last slot.
		int k = Math.Min(resultData.syasinIndex, UmaConst.ACTION_RESERVE_MAX - 1);
		// <A> becomes the vehicle name, <C> becomes で, and <B> the direction label from column 1
		// of the rolled ACTION_DIRECT row.
		resultData.text[k] = UmaConst.MESSAGE[(int)UmaConst.MESSAGE_ID.RESULT_TEXT]
			.Replace("<A>", vehicle.name).Replace("<C>", "で").Replace("<B>", UmaConst.ACTION_DIRECT[direct][1]);
		// The slot is reset first, so any roll that misses leaves zeros.
		resultData.syasin[k] = 0;
		resultData.takaramono[k] = 0;
		resultData.stampFlag[k] = false;
		for (int j = 0; j < 3; j++)
		{
			resultData.omiyage[k, j] = 0;
		}

		//出会えるUMA：場所・距離・方向が合うもの
		int directCode = int.Parse(UmaConst.ACTION_DIRECT[direct][0]);
		List<int> candidates = new List<int>();
		// Entries before index 5 are never met. Each UMA u owns three photo IDs starting at (u -
		// 5) * 3 + 1, so UMA 7 gives photo 7, 8 or 9.
		for (int u = 5; u < UmaConst.UMA_DATA.Count; u++)
		{
			int[] value = UmaConst.UMA_DATA[u].value;
			if (value[(int)UmaConst.UMA_DATA_VALUE.POSTION] == group
				&& value[(int)UmaConst.UMA_DATA_VALUE.DISTNCE] <= reach
				&& value[(int)UmaConst.UMA_DATA_VALUE.DIRECT] == directCode)
			{
				candidates.Add(u);
			}
		}

		// Needs at least one candidate and a RESULT_UMA_PHOTO + bonus[1] percent roll. A meeting
		// marks both the photo and the UMA as seen.
		if (candidates.Count > 0 && GameManager.isRate(UmaConst.RESULT_UMA_PHOTO + bonus[1]))
		{
			int uma = candidates[GameManager.GetRandom(candidates.Count)];
			int syasin = (uma - 5) * 3 + 1 + GameManager.GetRandom(3);
			resultData.syasin[k] = syasin;
			saveData.syasinFlag[syasin] = 1;
			saveData.umaFlag[uma] = 1;

			//お土産：1つ目は必ず、2つ目3つ目はがまぐちの確率
			int omiyage = UmaConst.UMA_DATA[uma].value[(int)UmaConst.UMA_DATA_VALUE.OMIYAGE1];
			for (int j = 0; j < 3; j++)
			{
				// The first souvenir is certain, and the second and third each roll bonus[3]
				// percent on their own. With no bonus exactly one is given, and the held count
				// stops at HAVING_ITEM_MAX.
				if (j == 0 || GameManager.isRate(bonus[3]))
				{
					resultData.omiyage[k, j] = omiyage;
					saveData.omiyageNum[omiyage] = Math.Min(saveData.omiyageNum[omiyage] + 1, UmaConst.HAVING_ITEM_MAX);
					saveData.omiyageFlag[omiyage] = 1;
				}
			}

			//宝物は5番目の値
			if (GameManager.isRate(UmaConst.RESULT_GET_TAKARAMONO + bonus[2]))
			{
				int takaramono = UmaConst.UMA_DATA[uma].value[(int)UmaConst.UMA_DATA_VALUE.TAKARAMONO];
				resultData.takaramono[k] = takaramono;
				// The stamp shows only when this treasure had not been found before.
				resultData.stampFlag[k] = saveData.takaramonoFlag[takaramono] == 0;
				saveData.takaramonoFlag[takaramono] = 1;
			}
		}

		//フレンドが遊びに来る
		if (GameManager.isRate(friendRate))
		{
			List<int> friends = new List<int>();
			for (int i = 1; i <= UmaConst.FRIEND_NUM; i++)
			{
				if (saveData.denpaData.denpaState[i] == (int)UmaConst.DENPA_STATE.NONE)
				{
					friends.Add(i);
				}
			}
			if (friends.Count > 0)
			{
				saveData.denpaData.denpaState[friends[GameManager.GetRandom(friends.Count)]] = (int)UmaConst.DENPA_STATE.WAIT;
			}
		}

		// omiyageIndex moves with syasinIndex, and both stop at ACTION_RESERVE_MAX.
		if (resultData.syasinIndex < UmaConst.ACTION_RESERVE_MAX)
		{
			resultData.syasinIndex++;
			resultData.omiyageIndex++;
		}
	}

	/// <summary>
	/// 探索結果（ホームで表示するまで持つ）
	/// </summary>
	public class ResultData
	{
		public UmaConst.RESULT_STATE resultState = UmaConst.RESULT_STATE.NOT;
		public int syasinIndex;
		public int omiyageIndex;
		public int[] syasin = new int[UmaConst.ACTION_RESERVE_MAX];
		public string[] text = new string[UmaConst.ACTION_RESERVE_MAX];
		public int[,] omiyage = new int[UmaConst.ACTION_RESERVE_MAX, 3];
		public int[] takaramono = new int[UmaConst.ACTION_RESERVE_MAX];
		public bool[] stampFlag = new bool[UmaConst.ACTION_RESERVE_MAX];
	}

	/// <summary>
	/// ジャーくんの行動（タンサクの予約）
	/// </summary>
	public class UmaAction
	{
		/// <summary>
		/// A flat array of ACTION_RESERVE_MAX sets, where set s slot j sits at s * ACTION_ITEM_MAX
		/// + j and slot 0 is the vehicle. With ACTION_ITEM_MAX of 4, set 1 slot 2 is index 6.
		/// </summary>
		public int[] reserveItem = new int[UmaConst.ACTION_RESERVE_MAX * UmaConst.ACTION_ITEM_MAX];
		public int actionState;				//ACTION_STATE
		/// <summary>
		/// At home, departure waits ACTION_CHECK_TIME after this time; while away, it is the
		/// departure time the trip length counts from.
		/// </summary>
		public DateTime actionCheckTime;	//最後に行動した時刻
		public int actionSet;				//探索中のセット
	}

	/// <summary>
	/// デンパ（0:ナゾのデンパ 1～3:フレンド）
	/// </summary>
	public class DenpaData
	{
		public int[] denpaState = new int[UmaConst.DENPA_MAX];		//DENPA_STATE
		public int[] getItem = new int[UmaConst.DENPA_MAX];			//アイテムID（UMACOIN_ITEM_IDはコイン）
		public int[] getItemNum = new int[UmaConst.DENPA_MAX];
		/// <summary>
		/// Written by DateTime.ToString and read back by DateTime.Parse, both in the current
		/// culture.
		/// </summary>
		public string denpaCheckTime;								//最後にチェックした時刻
	}

	/// <summary>
	/// セーブデータ
	/// </summary>
	public class SaveData
	{
		/// <summary>
		/// Each name is both the PlayerPrefs key and the row of SAVE_FIELD it indexes, so the two
		/// must keep the same order.
		/// </summary>
		public enum SAVE_DATA_NAME
		{
			GAME_STATE,
			UMA_COIN,
			ITEM_NUM,
			SYASIN_FLAG,
			UMA_FLAG,
			OMIYAGE_FLAG,
			TAKARAMONO_FLAG,
			OMIYAGE_NUM,
			PRESENT_TYPE,
			MINING,
			UMA_ACTION,
			DENPA_DATA,
			BGM_VOLUME,
			SE_VOLUME,
			BGM_MUTE_FLAG,
			SE_MUTE_FLAG,
		};

		//SAVE_DATA_NAMEごとに保存するフィールド
		private static readonly string[][] SAVE_FIELD = {
			new[] { "gameState" },
			new[] { "umaCoin" },
			new[] { "itemNum" },
			new[] { "syasinFlag" },
			new[] { "umaFlag" },
			new[] { "omiyageFlag" },
			new[] { "takaramonoFlag" },
			new[] { "omiyageNum" },
			new[] { "presentType" },
			new[] { "miningFlag", "miningTime" },
			new[] { "umaAction" },
			new[] { "denpaData" },
			new[] { "bgmVolume" },
			new[] { "seVolume" },
			new[] { "bgmMuteFlag" },
			new[] { "seMuteFlag" },
		};

		/// <summary>
		/// IncludeFields makes System.Text.Json write and read the public fields of UmaAction and
		/// DenpaData, which it skips by default.
		/// </summary>
		private static readonly JsonSerializerOptions JSON_OPTIONS = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>
		/// Each decimal digit is a flag: SetGameState(100, 1) turns 1003 into 1103.
		/// </summary>
		public int gameState;			//1桁目:チュートリアル 10:採掘 100:ノリモノ購入 1000:初回探索
		public int umaCoin;
		public int[] itemNum;
		public int[] syasinFlag;
		public int[] umaFlag;
		public int[] omiyageFlag;
		public int[] takaramonoFlag;
		public int[] omiyageNum;
		public int[] presentType;		//フレンドにあげたお土産
		public int miningFlag;			//残りブロック数
		public DateTime miningTime;		//ブロック回復の時計
		public UmaAction umaAction;
		public DenpaData denpaData;
		public float bgmVolume;
		public float seVolume;
		public bool bgmMuteFlag;
		public bool seMuteFlag;

		public int reloadCounter;		//保存しない
		public bool denpaCheckFlag;		//保存しない

		//保存されている項目を読み込む（なければ新しいゲーム）
		public SaveData()
		{
			// Defaults come first, so a category with no stored key keeps them. A stored key
			// replaces only its own fields, and a field absent from its JSON throws
			// KeyNotFoundException.
			NewGame();
			foreach (SAVE_DATA_NAME name in Enum.GetValues(typeof(SAVE_DATA_NAME)))
			{
				if (PlayerPrefs.HasKey(name.ToString()))
				{
					Dictionary<string, JsonElement> values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(PlayerPrefs.GetString(name.ToString()));
					foreach (string field in SAVE_FIELD[(int)name])
					{
						var info = GetType().GetField(field);
						info.SetValue(this, values[field].Deserialize(info.FieldType, JSON_OPTIONS));
					}
				}
			}
		}

		private void NewGame()
		{
			DateTime now = GameManager.GetNow();
			gameState = 1;
			umaCoin = 0;
			itemNum = new int[UmaConst.ITEM_MAX];
			syasinFlag = new int[UmaConst.SYASIN_MAX];
			umaFlag = new int[UmaConst.UMA_MAX];
			omiyageFlag = new int[UmaConst.OMIYAGE_MAX];
			takaramonoFlag = new int[UmaConst.TAKARAMONO_MAX];
			omiyageNum = new int[UmaConst.OMIYAGE_MAX];
			presentType = new int[UmaConst.FRIEND_NAME.Count];
			miningFlag = UmaConst.MINING_MAX;
			miningTime = now;
			umaAction = new UmaAction { actionCheckTime = now };
			denpaData = new DenpaData { denpaCheckTime = now.ToString() };
			bgmVolume = 1;
			seVolume = 1;
			bgmMuteFlag = false;
			seMuteFlag = false;
		}

		//項目を保存（ファイルへの書き込みは1回）
		public void UpdateSaveData(params SAVE_DATA_NAME[] names)
		{
			// Each named category is rewritten, then one PlayerPrefs.Save covers them all.
			foreach (SAVE_DATA_NAME name in names)
			{
				SetSaveData(name);
			}
			PlayerPrefs.Save();
		}

		public void SaveAllData()
		{
			UpdateSaveData(Enum.GetValues<SAVE_DATA_NAME>());
		}

		private void SetSaveData(SAVE_DATA_NAME name)
		{
			Dictionary<string, object> values = new Dictionary<string, object>();
			foreach (string field in SAVE_FIELD[(int)name])
			{
				// Stores a field-to-value map, so MINING becomes one string holding miningFlag and
				// miningTime, the shape the constructor reads back.
				values[field] = GetType().GetField(field).GetValue(this);
			}
			PlayerPrefs.SetString(name.ToString(), JsonSerializer.Serialize(values, JSON_OPTIONS));
		}

		//place（10,100,1000）の桁をvalueにする
		public void SetGameState(int place, int value)
		{
			// Replaces one digit by adding the difference. gameState 1101 with place 100 and value
			// 0 reads digit 1 and adds -100, giving 1001, so value must be 0 to 9.
			gameState += (value - gameState / place % 10) * place;
			UpdateSaveData(SAVE_DATA_NAME.GAME_STATE);
		}

		public bool CheckItemNum(int itemId, int num)
		{
			return itemNum[itemId] + num <= UmaConst.HAVING_ITEM_MAX;
		}

		public void AddItem(int itemId, int num)
		{
			itemNum[itemId] += num;
			UpdateSaveData(SAVE_DATA_NAME.ITEM_NUM);
		}

		public void AddUmaCoin(int num)
		{
			umaCoin = Math.Min(umaCoin + num, UmaConst.HAVING_UMACOIN_MAX);
			UpdateSaveData(SAVE_DATA_NAME.UMA_COIN);
		}

		public void BuyItem(int itemId, int num, int price)
		{
			umaCoin -= price;
			itemNum[itemId] += num;
			UpdateSaveData(SAVE_DATA_NAME.UMA_COIN, SAVE_DATA_NAME.ITEM_NUM);
		}

		//タンサクのセットにアイテムを置く（前のアイテムは持ち物に戻る 0で外す）
		public void setReserveItem(int itemId, int slot, int set)
		{
			// Swapping in an item returns the old one to stock. A slot holding 5 set to 7 adds one
			// to itemNum[5] and takes one from itemNum[7], while itemId 0 only empties the slot.
			int index = set * UmaConst.ACTION_ITEM_MAX + slot;
			if (umaAction.reserveItem[index] != 0)
			{
				itemNum[umaAction.reserveItem[index]]++;
			}
			if (itemId != 0)
			{
				itemNum[itemId]--;
			}
			umaAction.reserveItem[index] = itemId;
			UpdateSaveData(SAVE_DATA_NAME.ITEM_NUM, SAVE_DATA_NAME.UMA_ACTION);
		}

		public void UpdateUmaCheckTime()
		{
			umaAction.actionCheckTime = GameManager.GetNow();
			UpdateSaveData(SAVE_DATA_NAME.UMA_ACTION);
		}

		//デバッグ：おもいでを全部開く
		public void AllFlagOpen()
		{
			foreach (int[] flags in new[] { syasinFlag, umaFlag, omiyageFlag, takaramonoFlag })
			{
				Array.Fill(flags, 1);
			}
			SaveAllData();
		}

		//デバッグ：データ削除（新しいゲーム）
		public void AllFlagClose()
		{
			// DeleteAll clears every PlayerPrefs key, then the defaults are written back into this
			// same saveData object; resultData is left as it was.
			PlayerPrefs.DeleteAll();
			NewGame();
			SaveAllData();
		}

		//---------------------------------
		//デンパ
		//---------------------------------

		//ナゾのデンパの到着を確認し、遊びに来ているフレンドをビットで返す
		public int CheckDenpaData()
		{
			DateTime now = GameManager.GetNow();
			// The mystery denpa, index 0, refills only when it is empty and DENPA_CHECK_TIME has
			// passed since the last refill; a refill moves the check time to now.
			if (denpaData.denpaState[0] == (int)UmaConst.DENPA_STATE.NONE
				&& DateTime.Parse(denpaData.denpaCheckTime).AddMinutes(UmaConst.DENPA_CHECK_TIME) <= now)
			{
				SetPresent(0);
				denpaData.denpaCheckTime = now.ToString();
			}
			UpdateSaveData(SAVE_DATA_NAME.DENPA_DATA);

			int denpaPage = 0;
			// Each friend not in NONE sets bit i, so friends 1 and 2 give 2 + 4 = 6, the mask
			// InitHomeBack reads.
			for (int i = 1; i <= UmaConst.FRIEND_NUM; i++)
			{
				if (denpaData.denpaState[i] != (int)UmaConst.DENPA_STATE.NONE)
				{
					denpaPage += 1 << i;
				}
			}
			return denpaPage;
		}

		//デンパの中身（コイン）広告デンパかどうかはランダム
		private void SetPresent(int index)
		{
			// The present is always coins. The ad branch, chosen at PRESENT_RANDOM percent, takes
			// its amount from PRESENT_KOUKOKU instead of PRESENT.
			bool adFlag = GameManager.isRate(UmaConst.PRESENT_RANDOM);
			denpaData.denpaState[index] = (int)(adFlag ? UmaConst.DENPA_STATE.AD_DENPA : UmaConst.DENPA_STATE.NORMAL_DENPA);
			denpaData.getItem[index] = UmaConst.UMACOIN_ITEM_ID;
			denpaData.getItemNum[index] = adFlag ? UmaConst.PRESENT_KOUKOKU[0][1] : UmaConst.PRESENT[0][1];
		}

		//チュートリアル後の最初のデンパ
		public void SetFirstDenpaData()
		{
			denpaData.denpaState[0] = (int)UmaConst.DENPA_STATE.AD_DENPA;
			denpaData.getItem[0] = UmaConst.FIRST_KOUKOKU_ITEM_ID;
			denpaData.getItemNum[0] = UmaConst.FIRST_KOUKOKU_ITEM_NUM;
			UpdateSaveData(SAVE_DATA_NAME.DENPA_DATA);
			SetGameState(1, 3);
		}

		//フレンドにお土産をあげる
		public void SetDenpaData(int friendId, int omiyageId)
		{
			omiyageNum[omiyageId]--;
			presentType[friendId] = omiyageId;
			// The friend's slot now holds a coin present, replacing its WAIT state, and
			// presentType keeps the gift for GetMessagePresent.
			SetPresent(friendId);
			UpdateSaveData(SAVE_DATA_NAME.OMIYAGE_NUM, SAVE_DATA_NAME.PRESENT_TYPE, SAVE_DATA_NAME.DENPA_DATA);
		}

		//デンパの中身を受け取る
		public void GetDenpaData(int index)
		{
			if (denpaData.getItem[index] == UmaConst.UMACOIN_ITEM_ID)
			{
				AddUmaCoin(denpaData.getItemNum[index]);
			}
			else
			{
				AddItem(denpaData.getItem[index], denpaData.getItemNum[index]);
			}
			// AddUmaCoin or AddItem has already saved its own category, and the slot then returns
			// to NONE.
			denpaData.denpaState[index] = (int)UmaConst.DENPA_STATE.NONE;
			UpdateSaveData(SAVE_DATA_NAME.DENPA_DATA);
		}
	}
}
