/*
 * Builds the shop's item list from Const.UMA_CONST.ITEM_DATA and shows it nine items per page.
 * Start picks the item set by the hundreds digit of gameState: while it is 0, only items priced 20
 * with type 1 are listed; otherwise every item priced 1 or more is listed. Their ITEM_DATA indexes
 * go into pageList. SetBuyPage fills the icon slots for pageNum through SetBuyDrawIcon, the page
 * buttons wrap around, and OpenBuyDialog maps a tapped slot back to its item for the DialogManager
 * purchase dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using UmaConst = Const.UMA_CONST;

/// <summary>
/// ショップ画面
/// </summary>
public class ShopMain : BaseMain
{

    public Text nowCoinNumber;               //需要コイン／所持コインTEXT格納
    public Text shopPageNumber;             //ｓｈｏｐページの表示用TEXT格納
    public GameObject[] buyIconList;       //ジャーくんプレゼントリスト素材格納用
    public GameObject dialogManager;		//ダイアログ処理クラス格納用

    /// <summary>
    /// ITEM_DATA indexes of the listed items, in ITEM_DATA order.
    /// </summary>
    private int[] pageList;                    //ページリスト
    private int pageNum;                //現在のページ
    /// <summary>
    /// Index of the last page, not the page count; the page label adds 1.
    /// </summary>
    private int pageAllNum;             //全ページ
    private int pageDataNum;            //データ数

    private SoundManager soundManager;		//効果音管理

    /// <summary>
    /// 初期化処理
    /// </summary>
    void Start()
    {
        //---------------------------
        //描画用の処理
        //---------------------------

        SetCoinNumber();//所有コイン数確認

        //＜＜購入可能商品数＞＞
        //購入リスト素材格納（装飾品）
        if (UmaManager.saveData.gameState / 100 % 10 == 0)
        {
            // Two passes over ITEM_DATA use the same filter: the first counts matches to size
            // pageList, the second fills it, which leaves pageDataNum equal to the count.
            pageDataNum = 0;
            for (int i = 0; i < Const.UMA_CONST.ITEM_DATA.Count; i++)
            {
                if(Const.UMA_CONST.ITEM_DATA[i].value[(int)UmaConst.ITEM_DATA_VALUE.PRICE] == 20 &&
                    Const.UMA_CONST.ITEM_DATA[i].value[(int)UmaConst.ITEM_DATA_VALUE.TYPE] == 1)
                {
                    pageDataNum++;
                }
            }

            //リストに格納
            pageList = new int[pageDataNum];
            pageDataNum = 0;
            for (int j = 0; j < Const.UMA_CONST.ITEM_DATA.Count; j++)
            {
                if (Const.UMA_CONST.ITEM_DATA[j].value[(int)UmaConst.ITEM_DATA_VALUE.PRICE] == 20 &&
                    Const.UMA_CONST.ITEM_DATA[j].value[(int)UmaConst.ITEM_DATA_VALUE.TYPE] == 1)
                {
                    pageList[pageDataNum] = j;
                    pageDataNum++;
                }
            }

        }
        else
        {
            //購入リスト素材格納（おみやげ）
            pageDataNum = 0;
            for (int i = 0; i < Const.UMA_CONST.ITEM_DATA.Count; i++)
            {
                if (Const.UMA_CONST.ITEM_DATA[i].value[(int)UmaConst.ITEM_DATA_VALUE.PRICE] >= 1)
                {
                    pageDataNum++;
                }
            }

            //リストに格納
            pageList = new int[pageDataNum];
            pageDataNum = 0;
            for (int j = 0; j < Const.UMA_CONST.ITEM_DATA.Count; j++)
            {
                if (Const.UMA_CONST.ITEM_DATA[j].value[(int)UmaConst.ITEM_DATA_VALUE.PRICE] >= 1)
                {
                    pageList[pageDataNum] = j;
                    pageDataNum++;
                }
            }
        }

        //1ページ９枚
        pageNum = 0;
        // Integer division gives the last page index: 9 items give 0, 10 give 1, 19 give 2. With 0
        // items, C# truncates -1 / 9 to 0, so a single empty page is shown.
        pageAllNum = (pageDataNum - 1) / 9;
        GameObject mainCanvas = gameObject.transform.Find("MainCanvas").gameObject;

        // With a single page, the next and previous button images are hidden.
        if (pageAllNum == 0)
        {
            mainCanvas.transform.Find("NextButton").GetComponent<Image>().enabled = false;
            mainCanvas.transform.Find("PrevButton").GetComponent<Image>().enabled = false;
        }
        else
        {
            mainCanvas.transform.Find("NextButton").GetComponent<Image>().enabled = true;
            mainCanvas.transform.Find("PrevButton").GetComponent<Image>().enabled = true;
        }

        //Shop表示ボタン描画
        SetBuyPage();

        // Only the button handlers read soundManager, so looking it up after SetBuyPage is enough.
        soundManager = SingletonMonoBehaviour<SoundManager>.Instance;
    }

    /// <summary>
    /// 更新処理
    /// </summary>
    void Update()
    {

        if (nowCoinNumber.text != UmaManager.saveData.umaCoin.ToString())
        {
            SetCoinNumber();
        }

    }


    public void SetCoinNumber() {
        nowCoinNumber.text = UmaManager.saveData.umaCoin.ToString();
    }


    //--------------------------------
    //＊＊背景クリック処理場 Start＊＊
    //--------------------------------

    //■■■商品描画用
    public void SetBuyPage()
    {
        string basePath = "Item/item_";
        
        for (int i = 0; i < buyIconList.Length; i++)
        {
            // Slot i of the current page shows list entry pageNum * 9 + i; for example, page 1,
            // slot 4 shows entry 13. Slots past the end of the list are hidden.
            int itemIndex = pageNum * 9 + i;
            Debug.Log("itemIndex " + itemIndex + " " +pageDataNum);

            if (itemIndex < pageDataNum)
            {
                //リスト指定箇所のアイコン描画
                SetBuyDrawIcon(i, basePath,pageList[itemIndex]);
            }
            else
            {
                //リスト指定箇所のアイコン除外
                SetBuyDrawIcon(i, null, 0);
            }
        }

        //ページ表示描画
        shopPageNumber.text = (pageNum + 1) + " / " + (pageAllNum + 1);
    }

    //■■■商品描画用 ※上の関数から呼び出されるので個別で呼ばない
    public void SetBuyDrawIcon(int index, string itemPath, int itemId)
    {

        // A null path hides the slot. Otherwise the slot is shown with the sprite loaded from
        // Resources and the item's price.
        if (itemPath == null)
        {
            buyIconList[index].SetActive(false);
        }
        else
        {
            buyIconList[index].SetActive(true);

            //アイコン表示
            Image sImg = buyIconList[index].transform.Find("Icon").GetComponent<Image>();
            if (sImg.sprite != null)
            {
                sImg.sprite = null;
            }

            // Resets the tint to opaque white before the new sprite is set.
            sImg.color = new Color(1, 1, 1, 1);
            sImg.sprite = Resources.Load<Sprite>(itemPath + GameManager.ZeroNumber(itemId, 3));

            //交換コイン数表示
            Text dText = buyIconList[index].transform.Find("CoinNumber").GetComponent<Text>();
            dText.text = Const.UMA_CONST.ITEM_DATA[itemId].value[(int)UmaConst.ITEM_DATA_VALUE.PRICE].ToString();
        }
    }

    //■■■ページ戻り
    public void PrevBuyPage()
    {

        //効果音再生
        soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));

        // Stepping back from page 0 wraps to the last page.
        pageNum--;
        if (pageNum < 0)
        {
            pageNum = pageAllNum;
        }
        SetBuyPage();
    }

    //■■■ページ進み
    public void NextBuyPage()
    {
        //効果音再生
        soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));

        // Stepping past the last page wraps to page 0.
        pageNum++;
        if (pageNum > pageAllNum)
        {
            pageNum = 0;
        }
        SetBuyPage();
    }

    //■■■ホーム画面へ戻る
    public void HomeClick()
    {
        //効果音再生
        soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));

        SceneManager.LoadScene("Home");
    }

    //■■■アイテムダイアログ表示
    public void OpenBuyDialog(int itemNumber)
    {
        // itemNumber is a 1-based slot number: page 1, slot 3 gives list index 9 + 2 = 11.
        int listNo = pageNum * 9 + (itemNumber - 1);
        dialogManager.GetComponent<DialogManager>().buyItemId = pageList[listNo];
        dialogManager.GetComponent<DialogManager>().OpenDialog(UmaConst.DIALOG_TYPE.BUYITEM);
    }


}
