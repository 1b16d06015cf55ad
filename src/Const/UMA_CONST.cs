/*
 * Declares the game's fixed numbers and lookup tables: limits, timers and rates as int constants,
 * and read-only tables of creatures, souvenirs, treasures, items, messages, gifts and search
 * directions. Tables are read by row index, and several enums line up with those indexes:
 * MESSAGE_ID with MESSAGE, ITEM_DATA_VALUE with an ITEM_DATA row's value array, and UMA_DATA_VALUE
 * with an UMA_DATA row's value array. Rows refer to other tables by number; for example, the
 * souvenir and treasure columns of UMA_DATA hold OMIYAGE_DATA and TAKARAMONO_DATA ids. Nothing
 * here runs logic or changes state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Const
{
	/// <summary>
	/// Static holder only, with no methods or instance state. Every member is either a compile-time
	/// const or a static readonly field set once when the class is first used.
	/// </summary>
	public static class UMA_CONST
	{
		//////////////////////////
		//UMA・システム関係 
		//////////////////////////

		public const int         TRUE = 1;
		/// <summary>
		/// TRUE and FALSE are an int pair for flags kept as integers rather than bool. Only 1 and 0
		/// are defined, so any other stored value matches neither constant.
		/// </summary>
		public const int        FALSE = 0;

		/// <summary>
		/// Equals the 41 rows of UMA_DATA, ids 0–40, where row 0 is the empty entry. It can
		/// therefore bound a loop over that table without going out of range.
		/// </summary>
		public const int      UMA_MAX = 41;                                    //UMAの数
		public const int   SYASIN_MAX = 109;                                   //写真の総数
		public const int     ITEM_MAX = 40;                                    //アイテムの総数
		public const int   OMIYAGE_MAX = 72;                                    //お土産の数
		/// <summary>
		/// Matches the 37 rows of TAKARAMONO_DATA, ids 0–36.
		/// </summary>
		public const int TAKARAMONO_MAX = 37;                                   //宝物の数
		public const int HAVING_ITEM_MAX = 99;                                  //所持品最大値
		/// <summary>
		/// 999999 is far below int.MaxValue (2,147,483,647). A total held at this cap leaves ample
		/// room, so adding any coin amount from the tables here before clamping cannot overflow an
		/// int.
		/// </summary>
		public const int HAVING_UMACOIN_MAX = 999999;                           //所持UMAコイン最大値
		
		public const int              MINING_MAX = 21;                          //採掘回数MAX
		public const int     MINING_RECOVERY_TIME =  5;                         //採掘回復時間(単位は分)
		public const int   MINING_ADD_BASECOIN    =  1;                         //採掘ベースコイン
		public const int   MINING_ADD_RANDCOIN    =  5;                         //採掘ランダムコイン最大値
		public const int      MINING_RATE_ITEM    =  1;                         //採掘アイテム確率
		/// <summary>
		/// Equals (int)ITEM_TYPE.ITEM. Together with MINING_ITEM_ID it names ITEM_DATA row 13,
		/// UMAの化石, whose price column is 0.
		/// </summary>
		public const int        MINING_ITEM_TYPE  =  2;                         //採掘アイテム出る場合：タイプ
		public const int          MINING_ITEM_ID  = 13;                         //採掘アイテム出る場合：ID
		public const int         MINING_ITEM_NUM  =  1;                         //採掘アイテム出る場合：個数

		public const int       ACTION_ITEM_MAX = 3;                             //探索アイテム最大値
		public const int   ACTION_RESERVE_MAX  = 3;                             //探索予約回数MAX
		
		public const int ACTION_CHECK_TIME     = 10;                            //探索チェック時間(単位は分)
		public const int ACTION_RATE           =  1;                            //通常確率
		public const int ACTION_SETITEM_RATE   = 80;                            //UMA遭遇アイテムあったときの確率
		public const int ACTION_ADDRATE_MINUTE = 10;                            //１分後ごとに増える探索ポイント確率
		public const int ACTION_TRIP_TIME      = 60;                            //旅時間（60分で1日消費する）
		
		public const int  RESULT_SYASIN_MAX    = 5;                             //１匹あたりの最大の枚数
		public const int RESULT_ITEM_MAX       = 50;                            //写真を５枚いれたら、あと20はフリー枠
		public const int RESULT_UMA_PHOTO      = 15;                            //。UMA写真を撮ってくる確率(%)
		public const int RESULT_FRIEND_PHOTO   = 15;                            //友達写真を展示してくる確率(%)
		public const int RESULT_GET_TAKARAMONO = 40;                            //宝物を展示してくる確率(%)
		
		public const int    FRIEND_NUM = 3;                                     //表示フレンド数
		
		/// <summary>
		/// Uses the same id 13 as MINING_ITEM_ID, so the tutorial reward and the mining drop name
		/// the same ITEM_DATA row.
		/// </summary>
		public const int FIRST_KOUKOKU_ITEM_ID = 13;                            //初期チュートリアル広告でゲットできるアイテムのID
		public const int FIRST_KOUKOKU_ITEM_NUM = 5;                            //初期チュートリアル広告でゲットできるアイテムの個数
		
		public const int TUTORIAL_MINING = 10;                                  //チュートリアル開始UMAコイン 
		public const int TUTORIAL_SHOP = 100;                                   //チュートリアルショップUMAコイン
		public const int TUTORIAL_PORCH = 1000;                                 //チュートリアルフレンドUMAコイン
		
		public const int         DENPA_MAX = 4;                                 //デンパ表示数
		public const int   DENPA_WAIT_TIME = 10;                                //デンパ送信待機時間(単位は分)
		/// <summary>
		/// 180 minutes is six DENPA_CHECK_TIME periods of 30 and eighteen DENPA_WAIT_TIME periods
		/// of 10.
		/// </summary>
		public const int DENPA_DELETE_TIME = 180;                               //デンパ削除時間(単位は分)
		public const int  DENPA_CHECK_TIME = 30;                                //デンパチェック時間(単位は分)
		
		/// <summary>
		/// 100 lies past the last row index of every table here; the largest, UMA_DATA, ends at 40.
		/// It can never be mistaken for a real row id, and using it to index any of these
		/// collections directly would throw ArgumentOutOfRangeException.
		/// </summary>
		public const int UMACOIN_ITEM_ID = 100;                                  //UMAコイン用アイテムID
		public const int DIALOG_PAGE_ONEITEM = 9;                                //表示アイテム設定数
		public const int DIALOG_PAGE_MOTIMONO = 4;                               //表示持ち物設定数

		public const string DIALOG_HIDDEN_WORD = "HIDDEN";						 //広告非表示ワード

		public const int PRESENT_RANDOM          = 50;                           //広告：プレゼントランダム
		public const int PRESENT_RANDOM_KOUKOKU  = 100;                          //広告：チケットランダム

		/// <summary>
		/// A two-element float pair read by position, [0] = 700 and [1] = 900. Array.AsReadOnly
		/// means these values cannot be replaced through this field.
		/// </summary>
		public static  readonly ReadOnlyCollection<float> DIALOG_SIZE = //ダイアログサイズ
			Array.AsReadOnly( new float[] {700f,900f});

		/// <summary>
		/// Same shape as DIALOG_SIZE with the same first value, 700. Only the second value differs:
		/// 300 here against 900.
		/// </summary>
		public static readonly ReadOnlyCollection<float> MESSAGEDIALOG_SIZE =     //メッセージダイアログサイズ
			Array.AsReadOnly( new float[] {700f,300f});

		/// <summary>
		/// Cast to int to index ItemData.value in ITEM_DATA rows, each of which holds four ints:
		/// PRICE 0, TYPE 1, VALUE1 2, VALUE2 3. Row 14, UMA発見レーダー, holds {120, 2, 1, 20}, which
		/// reads as price 120, type 2, VALUE1 1 and VALUE2 20.
		/// </summary>
		public enum ITEM_DATA_VALUE{                                             //テーブルが持っている値の添字
			PRICE,                                                               //価格
			TYPE ,                                                               //入手場所
			VALUE1,                                                              //表示アイテムの値：1 
			/// <summary>
			/// Last index, 3. No ITEM_DATA row holds more than four values, so no member follows
			/// it.
			/// </summary>
			VALUE2,
		};

		/// <summary>
		/// One table row. In every table here, row n is built with id n, so id and list index agree
		/// as long as rows stay in order and none are skipped.
		/// </summary>
		public class ItemData{                                                   //アイテムテーブル形式

			public int    id;                                                    //ID                
			public string name;                                                  //アイテム名
			public string text;                                                  //アイテム説明文
			/// <summary>
			/// Its length and meaning depend on the table. UMA_DATA rows hold five ints,
			/// OMIYAGE_DATA rows three, ITEM_DATA rows four, and every TAKARAMONO_DATA row passes
			/// null. Code reading a treasure row's value must therefore not index it.
			/// </summary>
			public int[]  value;                                                 //価格：入手場所

			/// <summary>
			/// Stores the given array reference without copying it, so each row keeps the array
			/// literal written in its table entry.
			/// </summary>
			public ItemData(int setId,string setName,string setText,int[] setValue){
				id    = setId;
				name  = setName;
				text  = setText;
				value = setValue;
			}
		};

		/// <summary>
		/// Indexed by UMA_DATA_VALUE. Rows 0–4 are all zeros. From row 5 onward, the fourth and
		/// fifth values both equal the row number minus 4: row 5 points at souvenir 1 and treasure
		/// 1, and row 40 at souvenir 36 and treasure 36. These match the OMIYAGE_DATA and
		/// TAKARAMONO_DATA ids 1–36. The third value is 1 for rows 5–12, 2 for rows 13–24 and 3 for
		/// rows 25–40.
		/// </summary>
		public static readonly ReadOnlyCollection<ItemData> UMA_DATA = //UMA入手場所、効果値テーブル
			Array.AsReadOnly( new ItemData[] {

			//               番号             名前            テキスト                    値                 ポジション 方向 距離    お土産１ お土産２  宝物  ************追加する場合は、rank.added.sceneも追加する必要アリ
			new ItemData(0,"なし",               string.Empty,           new int[]{   0,                                        0,       0,      0,      0}),       //0

			new ItemData(1,"ジャージーデビル",     "探索好きなジャージーデビルのこども",   new int[]{   0,                                        0,       0,      0,      0}),       //1
			new ItemData(2,"ジャッカローブ",       "愛くるしい姿だが突進されると痛い",      new int[]{   0,                                        0,       0,      0,      0}),       //2
			new ItemData(3,"フロッグマン",         "カエルなのに傘をさす姿は人間の様",      new int[]{   0,                                        0,       0,      0,      0}),       //3
			new ItemData(4,"翼猫",                 "ジャンプ力がおとろえた空飛ぶネコ",      new int[]{   0,                                        0,       0,      0,      0}),       //4

			new ItemData(5,"タキタロウ",           "3mの巨大魚UMA。足がとてもキレイ！",    new int[]{   2,                                        1,       1,      1,      1}),       //5
			new ItemData(6,"クッシー",             "舌が伸びてなんでも食べる",             new int[]{   2,                                        1,       1,      2,      2}),       //6
			new ItemData(7,"ケサランパサラン",     "ハクナマタタ",                        new int[]{   3,                                       10,       1,      3,      3}),       //7
			new ItemData(8,"雷獣" ,                "チャンスの時に雷を落とすと\nいわれている",new int[]{3, 10,1,4,4}),       //8
			new ItemData(9,"ヤマピカリャー",       "このUMAを見たカップルは別れる",        new int[]{   1,                                      100,       1,      5,      5}),       //9
			new ItemData(10,"キジムナー",          "プロレス好き",                        new int[]{   1,                                      100,       1,      6,      6}),       //10
			new ItemData(11,"ツチノコ",            "賞金2億円！\n一度は捕まえたいUMA第１位", new int[]{   1,                                     1000,       1,      7,      7}),       //11
			new ItemData(12,"カッパ",             "「へい！らっしゃい！」と、\n出された逸品", new int[]{  2,                                     1000,       1,      8,      8}),       //12

			new ItemData(13,"エクスプローディングスネーク",  "火薬類取扱保安責任者の資格を所有",     new int[]{  1,                                           1,       2,      9,     9}),       //13
			new ItemData(14,"超能力者",            "超能力者、一歩間違えれば\nただのマジシャン", new int[]{  3, 1, 2, 10,     10}),       //14
			new ItemData(15,"マンモス",            "キスで深い眠りから目覚めたUMA",         new int[]{  1,                                           1,       2,     11,    11}),       //15
			new ItemData(16,"サンダーバード",      "カラフルな友達が11匹いる人気者",        new int[]{  3,                                          10,       2,     12,    12}),       //16
			new ItemData(17,"グレイ",              "「ふわふわUFO」を歌うUMA人気バンド",   new int[]{  3,                                          10,       2,     13,    13}),       //17
			new ItemData(18,"フラットウッズ・モンスター",  "遠くまで街が見渡せる展望塔UMA",  new int[]{  3, 10, 2, 14, 14}),       //18
			new ItemData(19,"イエティ",            "つぶらな瞳をした山を守る仙人",          new int[]{  1,                                         100,      2,     15,    15}),       //19
			new ItemData(20,"アスワング",          "吸血美女。コウモリが好き",             new int[]{  3,                                         100,      2,     16,    16}),       //20
			new ItemData(21,"シーサーペント",      "守護する宝を手にすると\n七つの海の王となる", new int[]{ 2,                                  100,      2,     17,    17}),       //21
			new ItemData(22,"モンゴリアンデスワーム", "戦闘を行うときは穴に注意！",          new int[]{   1,           1000,       2,     18,    18}),      //22
			new ItemData(23,"テンシー",           "少し短気で怒ったら火を噴く",           new int[]{   2,                                        1000,      2,     19,    19}),       //23
			new ItemData(24,"巨人",               "駆逐することが難しい人類の敵",         new int[]{   1,                                        1000,      2,     20,    20}),       //24

			new ItemData(25,"ヒトガタ",            "温泉めぐりを楽しむことが趣味",         new int[]{  2,                                           1,       3,     21,    21}),       //25
			new ItemData(26,"地底人",              "地層を突破するごとに\n地震を起こす力を発揮",  new int[]{  1,                        1,       3,     22,    22}),       //26
			new ItemData(27,"オゴポゴ",            "いつも冷静でうれしいと空を飛ぶ",        new int[]{  2,                                          11,       3,     23,    23}),       //27
			new ItemData(28,"ビックフット",        "オーダーメイドの靴しかはけない",        new int[]{  1,                                          11,       3,     24,    24}),       //28
			new ItemData(29,"モスマン",            "Losers with Women'\ndeclare lonely war" ,new int[]{   3,                   10,       3,     25,    25}),       //29
			new ItemData(30,"ミシガンドックマン",  "希望がないらしい",                      new int[]{    1,                                     10,       3,     26,    26}),       //30
			new ItemData(31,"チュパカブラ",        "チュパパ王国の観光大使をしている",      new int[]{  3,                                         110,       3,     27,    27}),       //31
			new ItemData(32,"フライングヒューマノイド", "最高時速800万kmで空を飛ぶ",       new int[]{   3,                                       110,       3,     28,    28}),       //32
			new ItemData(33,"ヨーウィー",          "ヨーウィー皮で作った防具は\nミスリルに匹敵",  new int[]{  1,                       100,       3,     29,    29}),       //33
			new ItemData(34,"南極ゴジラ",          "背中のチャックからはおじさんが見える",  new int[]{   2,                                       100,       3,     30,    30}),       //34
			new ItemData(35,"モケーレムベンベ",    "「にじ」を出す程度の能力",             new int[]{  2,                                       1100,       3,     31,    31}),       //35
			new ItemData(36,"ジーナフォイロ",      "出逢うと「なぜか不意に胸が\n熱くなる」らしい",  new int[]{  3,               1100,       3,     32,    32}),       //36
			new ItemData(37,"ネッシー",           "かなり臆病ではずかしくなると重くなる",  new int[]{   2,                                       1000,       3,     33,    33}),       //37
			new ItemData(38,"エイリアンビッグキャット", "懐っこいらしいが\n真実を知るものはいない", new int[]{ 3,      1000,       3,     34,    34}),       //38
			new ItemData(39,"スクリムスル",        "最強の武器を守る守護者",               new int[]{  2,                                         1001,       3,     35,    35}),       //39
			new ItemData(40,"クラーケン",          "タコ",                                new int[]{   2,                                        1001,       3,     36,    36}),       //40
		}); 

		/// <summary>
		/// Rows 1–36 each set exactly one of their three values to 1 and the others to 0, while row
		/// 0 is all zeros. As with every table here, the read-only wrapper stops rows from being
		/// replaced. It does not stop an ItemData's public fields or its value array from being
		/// edited in place, and such an edit is seen by every reader.
		/// </summary>
		public static readonly ReadOnlyCollection<ItemData> OMIYAGE_DATA =     //お土産入手場所、効果値テーブル //***********追加する場合はrank.added.sceneにも追加
			Array.AsReadOnly( new ItemData[] {	
				
				//     番号             名前                           テキスト                      値                               ポジション　方　距離    試　ぽ　宝                            
				new ItemData(0, "なし", string.Empty,                             new int[]{0,0,0}),       //0
				new ItemData(1, "サクランボ",          "あまくておいしい、赤い宝石",             new int[]{   1,                             0, 0}),       //1
				new ItemData(2, "木彫りのクマ",        "クマをかたどった木製の民芸品\n（サケ付き）", new int[]{   0,                        1, 0}),       //2
				new ItemData(3, "タンポポのわたげ",    "遠くへ旅をしてやがて\nキレイな花を咲かせる",     new int[]{   0,                       1, 0}),        //3
				new ItemData(4, "着物",               "日本における民族服とされる衣服",        new int[]{   0,                             1, 0}),       //4
				new ItemData(5, "イラブチャー",        "色彩豊かでいかにも南国！\nっという感じの魚",  new int[]{0,0,1}),        //5
				new ItemData(6, "シークヮーサー",      "スッパイです",                         new int[]{  1, 0, 0}),        //6
				new ItemData(7, "スルメ",             "こうばしい独特の味わいがクセになる", new int[]{   0,                               0, 1}),       //7
				new ItemData(8, "キュウリ",           "歯ごたえがありおいしい野菜",            new int[]{   0,                             1, 0}),       //8
				new ItemData(9, "マトリョーシカ",      "中から人形がたくさん出てくる民芸品",      new int[]{   0,                              1, 0}),       //9
				new ItemData(10, "キャビア",          "世界三大珍味の1つ",                  new int[]{   0,                                 0, 1}),       //10
				new ItemData(11, "シベリア",          "あんこをカステラに挟み込んだ\n日本のお菓子", new int[]{1, 0, 0}),       //11
				new ItemData(12, "ワイン",           "良質なブドウから作られたワイン",         new int[]{   0,                               1, 0}),        //12
				new ItemData(13, "ライブチケット",     "S席：7,560円のライブチケット",         new int[]{  1, 0, 0}),        //13
				new ItemData(14, "ハンバーガー",      "ファーストフードの代表",               new int[]{  1, 0, 0}),        //14
				new ItemData(15, "ヒマラヤ岩塩",      "食用によし、入浴剤によし！な\n万能ソルト",      new int[]{   0,                         1, 0}),        //15
				new ItemData(16, "マンゴー",           "あまさと酸味のバランスが\n非常によい果実",      new int[]{   1,                           0, 0}),        //16
				new ItemData(17, "航海の地図",          "お宝の匂いがする地図",                   new int[]{   0,                             1, 0}),       //17
				new ItemData(18, "ヒツジ",             "モコモコで温かい羊毛がとれる",            new int[]{   0,                             0, 1}),       //18
				new ItemData(19, "パンダのストラップ",  "オミヤゲでよろこばれること\n間違いなし！",  new int[]{   0,                            0, 1}),       //19
				new ItemData(20, "ピスタチオ",        "栄養価が高い「ナッツの女王」",          new int[]{   1,                              0, 0}),       //20
				new ItemData(21, "アザラシ",          "白くて可愛い姿はこどもの頃だけ",         new int[]{   0,                                  0, 1}),       //21
				new ItemData(22, "ナゾの化石",        "地底から見つかった化石",               new int[]{   0,                                  1, 0}),       //22
				new ItemData(23, "ロブスター",        "西洋料理では高級食材として\n扱われている", new int[]{0, 0, 1}),        //23
				new ItemData(24, "メープルシロップ",    "ホットケーキとワッフルのお供に",        new int[]{   1,                               0, 0}),       //24
				new ItemData(25, "ピーナッツ",         "塩味や砂糖味をつけて食べるとおいしい",    new int[]{   1,                             0, 0}),       //25
				new ItemData(26, "アメリカンドッグ",    "ケチャップ・マスタードは\nお好みでどうぞ",  new int[]{   0,                           1, 0}),       //26
				new ItemData(27, "ラム酒",           "飲むだけでなく、お菓子にも\n使われている",    new int[]{  1,                             0, 0}),       //27
				new ItemData(28, "ソンブレロ",        "刺繍がされた個性的な帽子",               new int[]{   0,                             1, 0}),       //28
				new ItemData(29, "ビーフジャーキー",    "お酒のつまみにぴったりなオミヤゲ",        new int[]{   0,                          0, 1}),       //29
				new ItemData(30, "ペンギンのたまご",    "温めると中から…",                    new int[]{   0,                               0, 1}),       //30
				new ItemData(31, "木彫り面",          "インパクトのあるオミヤゲ",              new int[]{   0,                              1, 0}),       //31
				new ItemData(32, "バオバブの実",      "水やミルクを入れて\n飲むこともできるらしい", new int[]{  0,                               0, 1}),       //32
				new ItemData(33, "ビール",           "カンパーイ！",                         new int[]{   0,                              0, 1}),       //33
				new ItemData(34, "ティーカップ",      "美しい器でいただく紅茶は\nよりいっそうおいしい", new int[]{1, 0, 0}),        //34
				new ItemData(35, "パフィンのぬいぐるみ", "なさけないような顔が愛らしい",      new int[]{   1,                               0, 0}),       //35
				new ItemData(36, "タコ",             "足は何本でしょう？は定番のクイズ",      new int[]{   0,                                0, 1}),       //36
		}); 

		/// <summary>
		/// Rows carry only names and texts. Ids 1–36 are the targets of UMA_DATA's last column,
		/// giving one treasure per creature from UMA_DATA row 5 upward.
		/// </summary>
		public static readonly ReadOnlyCollection<ItemData> TAKARAMONO_DATA =
			Array.AsReadOnly( new ItemData[] { //		      	                                 //***********追加する場合はrank.added.sceneにも追加

				//     番号             名前　            テキスト                         値
				new ItemData(0, "なし", string.Empty, null),       //0
				new ItemData(1, "巨大魚の美脚",          "タキタロウじまんの美脚",				null),        //1
				new ItemData(2, "クッシーのたまご",       "ゴロゴロ転がり移動をするたまご",    null),        //2
				new ItemData(3, "ケセラン×1",           "持ち主に幸せを呼んだりするらしい", null), 		 //3
				new ItemData(4, "獣電の石",             "充電器のかわりになる電気を発する石",  null),        //4
				new ItemData(5, "角砂糖",              "溶ける！…その瞬間こそが存在意義",        null),        //5
				new ItemData(6, "プロテイン",           "キジムナー愛用",                      null),        //6
				new ItemData(7, "2億円",               "ユマコインじゃないので使えないお金", 		null),        //7
				new ItemData(8, "1皿無料クーポン券",     "高くても安くても1皿無料（期限切れ）", 		null),        //8
				new ItemData(9, "サングラス",           "付けると有名人っぽく見られる",         null),        //9
				new ItemData(10, "オカルト本",          "どこまで本当か使用できない本",         null),        //10
				new ItemData(11, "マンガ肉",           "2次元に登場する骨付きのお肉",          null),        //11
				new ItemData(12, "UMAパークのチケット",  "1日楽しむことのできるパーク入場券",      null),        //12	
				new ItemData(13, "活動拠点（UFO）",      "まれに映像に映り込みニュースになる",      null),        //13
				new ItemData(14, "タコ焼き",           "一度は食べたい有名どころのタコ焼き",     null),        //14
				new ItemData(15, "ナスのぬいぐるみ",    "ヘタと実は切り離し可能",               null),        //15
				new ItemData(16, "吸血美少女のキバ",     "高値で取引されているキバ",             null),        //16
				new ItemData(17, "海王の宝",           "手にすると七つの海の王になれる",        null),        //17
				new ItemData(18, "ポーション",          "ポーションに似せたただの飲料水",      null),        //18
				new ItemData(19, "テンシーのたまご",     "投げて何かに当たると爆発するたまご",     null),        //19
				new ItemData(20, "ギブス",             "トレーニング用ギブス\n…やり過ぎには注意", null),        //20
				new ItemData(21, "ニセモノの金",        "人を信用させ、騙すにはぴったりな金",    null),        //21
				new ItemData(22, "大きいドリル",        "手回し式ドリル…疲れる",              null),        //22
				new ItemData(23, "オゴボゴのたまご",    "ピョンピョンと飛び跳ねるたまご",          null),        //23
				new ItemData(24, "デカすぎる靴",        "ビッグフット作",                     null),        //24
				new ItemData(25, "集めたカード",        "大会で使用不可なカードばかり\n揃っている", null),        //25
				new ItemData(26, "玩具のブレスレット",    "付けると何かセリフをいいたくなる",       null),        //26
				new ItemData(27, "チュパカブ饅",        "観光大使がPR活動に配り歩いている饅頭",   null),        //27
				new ItemData(28, "特別なマント",        "空を飛べるようになる",                null),        //28
				new ItemData(29, "ヨーウィー防具",      "貴重な革で作られた\n軽くてとても丈夫な鎧",null),       //29
				new ItemData(30, "UMA映画ポスター",    "南極で公開されていた映画のポスター",      null),        //30
				new ItemData(31, "同人PCソフト",       "弾幕好きが弾幕好きのために\n作ったゲーム",null),        //31
				new ItemData(32, "コウモリの羽",       "ハロウィンに人気が出る商品",           null),        //32
				new ItemData(33, "ネッシーのたまご",   "とても頑丈でずっしりと重いたまご",        null),        //33
				new ItemData(34, "特大ねこじゃらし",   "サイズは大人1人分",                   null),        //34
				new ItemData(35, "アイスソーダ",       "アタリかハズレかわかると効果が変わる",    null),        //35
				new ItemData(36, "タコイカ飯",         "材料：タコ、イカ、コメ…以上！",       null),        //36
		});  

		/// <summary>
		/// Indexed by ITEM_DATA_VALUE. The type column groups the rows: type 1 for rows 1–12, type
		/// 2 for 13–16, type 3 for 17–24, type 4 for 25–30 and type 5 for row 31. Within type 1,
		/// VALUE1 splits the rows into three sets of four, and VALUE2 runs 1–4 alongside prices 20,
		/// 100, 250 and 500, so row 7 reads {250, 1, 2, 3}. Within type 3, VALUE1 runs 1–4 twice,
		/// with VALUE2 50 for rows 17–20 and 100 for rows 21–24. Apart from row 0, rows 13, 21–24
		/// and 28–30 have price 0.
		/// </summary>
		public static readonly ReadOnlyCollection<ItemData> ITEM_DATA =          //アイテムテーブル //***********追加する場合はrank.added.sceneにも追加
			Array.AsReadOnly( new ItemData[] {	


			//                   番号             名前           テキスト                            種    値
			new ItemData(0, "なし",               string.Empty,           new int[]{       0,      0,     0,      0}),       //0
			new ItemData(1, "さんりんしゃ",        "はじめてのノリモノ。\n正直、歩いた方がはやい",  new int[]{20,  1,    1,     1}),       //1
			new ItemData(2, "じてんしゃ",          "じてんしゃ１つで世界が広がった\nあの夏も遠い思い出",    new int[]{100,  1,    1,     2}),       //2
			new ItemData(3, "でんしゃ",            "時間通りに動くノリモノ。\n遅延が起きたら遅延証明書をもらおう",    new int[]{250,  1,    1,     3}),     //3
			new ItemData(4, "ロケットカー",        "マッハで走るくるま。\n遠くの街にも一瞬でつくけど燃費は悪い",  new int[]{500,  1,    1,     4}),       //4
			new ItemData(5, "うきわ",              "空気を入れて使うノリモノ。\nなかなか思う方向には進めない",    new int[]{20,  1,      2,     1}),       //5
			new ItemData(6, "カヌー",              "オールが上手に扱えない人には\nオススメできない。疲れるノリモノ",    new int[]{100,  1,      2,     2}),       //6
			new ItemData(7, "ぎょせん",            "魚釣りを楽しむことのできるノリモノ。\n船酔いには注意",  new int[]{250,  1,      2,     3}),       //7
			new ItemData(8, "クルーザー",          "速度がはやく小回りが利くノリモノ。\n逃走用にもよく使われている",  new int[]{500,  1,      2,     4}),       //8
			new ItemData(9, "ふうせん",            "鳥には注意しなくてはいけない\n危険なノリモノ",    new int[]{20,  1,      3,     1}),       //9
			new ItemData(10, "グライダー",          "軽くて丈夫なノリモノ。乗員数は少なめ",    new int[]{100,  1,      3,     2}),       //10
			new ItemData(11, "ききゅう",            "景色を楽しむことができる。\nふうせんのBIGサイズ版！",  new int[]{250,  1,      3,     3}),       //11
			new ItemData(12, "ひこうき",            "お金はかかるが、遠くまでいける\n便利なノリモノ",  new int[]{500,  1,      3,     4}),       //12
			new ItemData(13, "UMAの化石",          "探索先でUMAと出会う確率がアップする",            new int[]{0,  2,   1,    50}),       //13
			new ItemData(14, "UMA発見レーダー",    "探索先でUMAと出会う確率がアップする",           new int[]{120,  2,   1,    20}),       //14
			new ItemData(15, "財宝の地図",         "探索先でタカラモノを\n手に入れる確率がアップする",  new int[]{120,  2,   2,    20}),       //15
			new ItemData(16, "がまぐち",           "探索先でオミヤゲを\n手に入れる確率がアップする",    new int[]{60,  2,   3,    20}),       //16
			new ItemData(17, "ネズミのおまもり",   "北の匂いがするおまもり。\n北にいく確率がアップする",  new int[]{50,  3,   1,    50}),       //17
			new ItemData(18, "ウサギのおまもり",   "東の匂いがするおまもり。\n東にいく確率がアップする",  new int[]{50,  3,   2,    50}),       //18
			new ItemData(19, "ウマのおまもり",     "南の匂いがするおまもり。\n南にいく確率がアップする",  new int[]{50,  3,   3,    50}),       //19
			new ItemData(20, "チキンのおまもり",   "西の匂いがするおまもり。\n西にいく確率がアップする",  new int[]{50,  3,   4,    50}),       //20
			new ItemData(21, "ブラックタートルの像", "北を守護するおまもり。北に向かう",            new int[]{0,  3,   1,    100}),       //21
			new ItemData(22, "ブルードラゴンの像",   "東を守護するおまもり。東に向かう",            new int[]{0,  3,   2,    100}),       //22
			new ItemData(23, "レッドバードの像",     "南を守護するおまもり。南に向かう",            new int[]{0,  3,   3,    100}),       //23
			new ItemData(24, "ホワイトタイガーの像", "西を守護するおまもり。西に向かう",           new int[]{0,  3,   4,    100}),       //24
			new ItemData(25, "大地の呼び鈴",       "大地に鳴り響く鈴。\n友達と出会える確率がアップする", new int[]{60,  4,  1,    50}),       //25
			new ItemData(26, "海底の呼び鈴",       "海底に鳴り響く鈴。\n友達と出会える確率がアップする",new int[]{60,  4,  2,    50}),        //26
			new ItemData(27, "大空の呼び鈴",       "大空に鳴り響く鈴。\n友達と出会える確率がアップする",new int[]{60,  4,  3,    50}),        //27
			new ItemData(28, "ムーンロッド",       "月の魔力が宿った可愛い杖。\n友達と出会える確率がアップする",new int[]{0,  4,  1,    100}),      //28
			new ItemData(29, "聖なる剣",          "勇者のための伝説の剣。\n友達と出会える確率がアップする", new int[]{0,  4,  2,    100}),        //29
			new ItemData(30, "男爵のステッキ",     "高貴な人が持っていたステッキ。\n友達と出会える確率がアップする",new int[]{0,  4,  3,    100}),     //30
			new ItemData(31, "Bボタン",            "探索の移動速度がはやくなる",               new int[]{200,  5,   2,     0}),        //31
		}); 

		/// <summary>
		/// Four names at indexes 0–3. Index 0 is the same ジャー君 that the JYA_* MESSAGE texts are
		/// written about.
		/// </summary>
		public static readonly ReadOnlyCollection<string> FRIEND_NAME = //フレンド名前テーブル
			Array.AsReadOnly( new string[] { 
				"ジャー君",
				"ローブちゃん",
				"フロッグ氏",
				"ツバサ君"
		});

		/// <summary>
		/// Cast to int to index MESSAGE. The 29 values 0–28 follow MESSAGE's order, so
		/// MESSAGE[(int)MESSAGE_ID.SHOP_PURCHASE] is entry 20, マイドアリ. Adding, removing or moving an
		/// entry in one list without the other shifts every later pairing.
		/// </summary>
		public enum MESSAGE_ID{                                         //メッセージID
			JYA_TANSAKU,//0
			JYA_RETURN,//1
			JYA_TOUCH,//2
			JYA_TOUCH2,//3
			JYA_TOUCH3,//4
			JYA_TOUCH4,//5
			JYA_TOUCH5,//6
			JYA_TOUCH6,//7
			JYA_TOUCH7,//8
			JYA_TOUCH8,//9
			JYA_TOUCH9,//10
			JYA_TOUCH10,//11
			/// <summary>
			/// JYA_TOUCH (2) through JYA_TOUCH_END (12) form one consecutive run of eleven values.
			/// A range bounded by those two ids therefore covers every touch line and nothing else.
			/// </summary>
			JYA_TOUCH_END,//12
			FRIEND_TOUCH,//13
			FRIEND_KOUKOKU,//14
			FRIEND_PRESENT,//15
			FRIEND_ADDENPA,//16
			FRIEND_DENPA,//17
			SHOP_NOT_COIN,//18
			SHOP_NOT_ITEM,//19
			SHOP_PURCHASE,//20
			SYSTEM_ADDENPA,//21
			SYSTEM_DENPA,//22
			SYSTEM_KOUKOKU,//23
			FIRST_TANSAKU,//24
			FIRST_DENPA,//25
			RESULT_TEXT,//26
			GET_NOT_ITEM,//27
			GET_NOT_COIN,//28
		};

		/// <summary>
		/// Entries 13–17 begin with a particle and read as the tail of a sentence, so they only
		/// read correctly with a name placed in front of them. Entries 23 and 26 contain &lt;A&gt;,
		/// &lt;B&gt; and &lt;C&gt; tokens that nothing in this class replaces.
		/// </summary>
		public static readonly ReadOnlyCollection<string> MESSAGE =              //メッセージテーブル
			Array.AsReadOnly( new string[] { 
				"ジャー君は探索にいったみたいだね",                                //0
				"ジャー君がかえってきてるね",                                      //1
				"ジャー君はうれしそうだよ",                                        //2
				"ジャー君は鼻歌を歌っているよ",                                    //3
				"ジャー君は今日も\nごきげんのようだね",                            //4
				"ジャー君はとてもヒマそうだね",                                    //5
				"ジャー君はうっとうしく\n感じているみたい",                       //6
				"ジャー君はぼーっとしているみたい",                                //7
				"ジャー君は落ち着かないみたい",                                    //8
				"ジャー君は探索に\n行きたがっているみたい",                        //9
				"ジャー君は何か\n考えごとをしているようだね",                      //10
				"ジャー君は不敵な笑みを\n浮かべているよ",                          //11
				"ジャー君は死んだ魚のような目を\nしているよ",                      //12
				"があそびにきているよ",                                          //13
				"からの\nお礼をもらったよ",                                     //14
				"に\nプレゼントしたんだね",                                       //15
				"から広告デンパが\nビビッて来てるよ",                               //16
				"からデンパが\nビビッて来てるよ",                                   //17
				"ユマコイン　ガ　タリナイネ",                                     //18
				"コレイジョウ　モテナイヨ",                                        //19
				"マイドアリ",                                                     //20
				"ナゾの広告デンパが\nビビッて来てるよ",                              //21
				"ナゾのデンパが\nビビッて来てるよ",                                  //22
				"<A>を<B>コ手に入れたよ",                                         //23
				"探索にいったジャー君は\n時間がたてばかえってくるよ",                 //24
				"ナゾのデンパがビビッて来たよ。\nデンパをカクニンするとハッピーなことがあるかも", //25
				"<A><C>\n<B>へ行ってきたよ",                        //26
				"モチモノがいっぱいだよ",                             //27
				"ユマコインがいっぱいだよ",                           //28
		}); 

		/// <summary>
		/// Holds a single row of three ints in the header's column order, 100, 20 and 40. Any index
		/// other than 0 is out of range.
		/// </summary>
		public static readonly ReadOnlyCollection<int[]> PRESENT =               //ジャーくんプレゼントテーブル
			Array.AsReadOnly( new int[][] {
				//割合　コイン　ポイント
				new int[]{100,   20,    40},               //0
		}); 

		/// <summary>
		/// Six rows of three values each. Row 0 holds the largest numbers (100, 50, 100). Rows 1–5
		/// all hold 1 and 2 in the last two columns and differ only in the first, which ranges over
		/// 21–28.
		/// </summary>
		public static readonly ReadOnlyCollection<int[]> PRESENT_KOUKOKU =       //ジャーくんプレゼント広告テーブル
			Array.AsReadOnly( new int[][] {
				//割合　コイン　ポイント
				new int[]{100,        50,   100},         //0
				new int[]{ 28,         1,     2},         //1
				new int[]{ 21,         1,     2},         //2
				new int[]{ 22,         1,     2},         //3
				new int[]{ 23,         1,     2},         //4
				new int[]{ 24,         1,     2},         //5
		}); 
		/// <summary>
		/// A plain static readonly int[], unlike the wrapped tables. readonly fixes the reference,
		/// but each of its four elements can still be assigned.
		/// </summary>
		public static readonly int[] PRESENT_RATE_KOUKOKU_ITEM =                //ジャーくんプレゼント広告アイテム入手割合
			new int[] {100,100,70,50};                                                //はじめ2つは、UMAコインとポイントなので別で

		/// <summary>
		/// NOT is 0, so a field of this type that is never assigned starts as NOT.
		/// </summary>
		public enum RESULT_STATE{                                               //探索結果ステート
			NOT,
			DEPARTURE,
			HOMERETURN,
		};

		/// <summary>
		/// Has 37 entries, the same count as OMIYAGE_DATA rows 0–36. Entry 3 speaks of わたげ and
		/// entry 4 of 着物, matching souvenirs 3 and 4, so each index pairs with the souvenir of that
		/// id.
		/// </summary>
		public static readonly ReadOnlyCollection<string> MESSAGE_PRESENT =      //プレゼントメッセージテーブル
			Array.AsReadOnly( new string[] { 
			"オミヤゲをもらって\nうれしそうだよ",                                //0
			"おいしそうに\n口いっぱいほおばっているよ",                         //1
			"満足そうに\nながめているよ",                                       //2
			"わたげを飛ばして\n遊んでいるよ",                                   //3
			"嬉しそうに着物を着て\n化粧をしはじめたよ",                         //4
			"オミヤゲをくわえて\nよろこんでいるよ",                              //5
			"すっぱそうな\nリアクションをしているよ",                            //6
			"じっくりと味わって\n食べているみたいだね",                          //7
			"塩やみそをつけて\n食べはじめたよ",                                 //8
			"オミヤゲを見て\nとても驚いているようだね",                         //9
			"一粒一粒味わって\n食べているよ",                                   //10
			"このお菓子が\n気に入ったようだね",                                 //11
			"グラスに注いで\nうれしそうに味わっているよ",                       //12
			"目をキラキラさせて\nよろこんでいるよ",                             //13
			"ピョンピョン跳ねて\nすごくうれしそうだね",                          //14
			"どう使おうか\n悩んでいるみたい",                                  //15
			"おいしそうに\n食べているよ",                                       //16
			"お宝の場所を探そうと\n必死になっているよ",                         //17
			"羊の毛が\n気に入ったようだね",                                     //18
			"このストラップが\n気に入ったようだね",                              //19
			"またこのオミヤゲを\n買ってきてほしそうだよ",                        //20
			"楽しそうに\n追いかけっこをしているよ",                              //21
			"珍しそうに\nながめているよ",                                       //22
			"幸せそうな顔を\nしているよ",                                       //23
			"おいしくて\n全部飲み干してしまったみたい",                          //24
			"やみつきに\nなってしまったようだね",                               //25
			"ケチャップをかけて\nおいしそうに食べているよ",                      //26
			"オミヤゲを使って、\nお菓子作りをはじめたみたい",                      //27
			"この帽子が\n気に入ったようだね",                                    //28
			"うれしそうに\n羽をパタパタしているよ",                              //29
			"たまごを温めはじめたよ",                                           //30
			"じーっとお面を\n見つめているよ",                                    //31
			"しっぽを振って\nよろこんでいるよ",                                  //32
			"疲れを吹き飛ばす\nかのように飲みはじめたよ",                        //33
			"うれしそうに\nティータイムの準備をはじめたよ",                       //34
			"オミヤゲをぎゅっと\n抱きかかえているよ",                            //35
			"タコの足に\nじゃれているよ"});                                     //36		
		


		/// <summary>
		/// Each row is {code, name}, with the code held as a string. The four base codes 1, 10, 100
		/// and 1000 are 北, 東, 南 and 西. Each combined direction adds two of them digit by digit: 11
		/// = 1 + 10 is 北東, 110 = 10 + 100 is 東南, 1100 is 南西 and 1001 is 北西. UMA_DATA's second
		/// column uses these same codes, stored as ints, so comparing the two needs a conversion on
		/// one side.
		/// </summary>
		public static readonly ReadOnlyCollection<string[]> ACTION_DIRECT =       //探索方向テーブル  
			Array.AsReadOnly( new string[][] {
				new string[]{"1",   "北"}, //0
				new string[]{"11",  "北東"}, //1
				new string[]{"10",  "東"}, //2
				new string[]{"100", "南"}, //3
				new string[]{"110", "東南"}, //4
				new string[]{"1000","西"}, //5
				new string[]{"1001","北西"}, //6
				new string[]{"1100","南西"}, //7
			}); 

		/// <summary>
		/// Cast to int to index an UMA_DATA row's five values: POSTION 0, DIRECT 1, DISTNCE 2,
		/// OMIYAGE1 and OMIYAGE2 both 3, and TAKARAMONO 4. Because OMIYAGE2 takes OMIYAGE1's value,
		/// TAKARAMONO continues numbering from 3 and gets 4 rather than 5, which lands it on the
		/// last slot. For row 6, {2, 1, 1, 2, 2}, both souvenir names read 2 and TAKARAMONO reads
		/// 2.
		/// </summary>
		public enum UMA_DATA_VALUE{
			POSTION,                                                      //ポジション                        
			DIRECT,                                                       //北から時計回りに
			DISTNCE,                                                      //距離 
			OMIYAGE1,                                                     //お土産入手場所１                                                
			OMIYAGE2 = OMIYAGE1,                                          //お土産入手場所２（行は値を５つ持ち、お土産１と同じ値）
			TAKARAMONO                                                      //宝物
		};
		
		/// <summary>
		/// UMA, ITEM, OMIYAGE and TAKARAMONO share their names with tables in this class. SYASIN,
		/// value 1, has no table here, only its count SYASIN_MAX.
		/// </summary>
		public enum ITEM_TYPE{                                                     //アイテム
			UMA,                                                                  //0
			SYASIN,                                                               //1  
			ITEM,                                                                 //2
			OMIYAGE,                                                              //3
			TAKARAMONO,                                                           //4
		};

		/// <summary>
		/// Eighteen values, 0–17, with no matching table in this class. The seven OMOIDE_* values
		/// are consecutive, running from 2 to 8.
		/// </summary>
		public enum DIALOG_TYPE{                                               //ダイアログタイプ
			MESSAGE,//0
			ONE_SNAP,//1
			OMOIDE_TOP,//2
			OMOIDE_SNAP,//3
			OMOIDE_UMA,//4
			OMOIDE_OMIYAGE,//5
			OMOIDE_TAKARAMONO,//6
			OMOIDE_MOTIMONO,//7
			OMOIDE_SYOUSAI,//8
			TANSAKU_PORCH,//9
			ITEM_SELECT,//10
			DENPA,//11
			HELP,//12
			BUYITEM,//13
			TUTORIAL,//14
			PRESENT,//15
			GET_OMIYAGE,//16
			OPTION,//17
		};
		
		
		/// <summary>
		/// JAR = 1 selects UMA_DATA row 1, ジャージーデビル, whose value array is all zeros like the other
		/// rows 0–4.
		/// </summary>
		public enum CHARA_ID{                                                       //キャラクターID（UMA_DATAの行）
			JAR = 1,                                                              //ジャーくん
		};

		public enum MOV_STATUS{                                                     //キャラクター移動方向
			COL_WALK_B_RIGHT,                                                     //右へ歩く
			COL_WALK_B_LEFT,                                                      //左へ歩く
		};

		/// <summary>
		/// HOME is 0, so an unassigned field of this type reads as HOME.
		/// </summary>
		public enum ACTION_STATE{                                                   //ジャーくんの状態
			HOME,                                                                 //ホームにいる
			TANSAKU_RETUREN,                                                      //探索中
		};

		/// <summary>
		/// NONE is 0 and is therefore the default. The per-value numbers noted beside each member
		/// match the implicit enum numbering, so casting a stored 0–3 back to this type gives these
		/// states.
		/// </summary>
		public enum DENPA_STATE{                                                    //デンパ状態
			NONE,                                                                 //0 デンパ受信なし
			WAIT,                                                                 //1 通常デンパ送信待機状態
			AD_DENPA,                                                             //2 広告デンパ送信可能
			NORMAL_DENPA,                                                         //3 通常デンパ送信可能
		};

	}
}
