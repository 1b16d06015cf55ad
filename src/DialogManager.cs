/*
 * Drives one shared dialog canvas whose panels are child objects held in baseDailog. Each open
 * call first deactivates every panel, resizes the DialoFlame frame, records the kind in dialogType
 * and fills the chosen panel from the UMA_CONST tables and UmaManager.saveData. The paged lists
 * (memories, carried items, souvenirs, tutorial) share pageNum, pageAllNum and pageDataNum, so
 * opening one resets them. UI buttons call CloseDialog with a button number, and it branches on
 * dialogType to buy, equip, gift or collect, then closes, returns to a parent panel or chains into
 * a message. Rewarded ads and the sound option widgets are also routed through this component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using Const;
using UnityEngine.Advertisements;

//ダイアログの生成、操作をつかさどる
//設定するだけで設定可能なダイアログ
public class DialogManager : MonoBehaviour
{
    /// <summary>
    /// Whether this canvas is enabled is the one open/closed state shared by all dialogs;
    /// CheckOpenDialog reads it and the close paths clear it.
    /// </summary>
    public Canvas dialogCanvas;

    /// <summary>
    /// Filled from the SoundManager singleton in Start if the Inspector left it empty; every button
    /// handler plays a sound through it, so they need Start to have run first.
    /// </summary>
    private SoundManager soundManager;

    //MESSAGE
    public GameObject messageText;


    //OMOIDE_TOP
    public GameObject[] baseDailog;

    /// <summary>
    /// Cells of the memory list page. SetOmoidePage walks this array's length but computes ids with
    /// DIALOG_PAGE_ONEITEM as the page size, as does OpenOmoideOneDialog.
    /// </summary>
    public GameObject[] omoideIconList;

    //ページ表示
    public Text omoidePageNum;

    //MOTIMONO_LIST
    public GameObject[] motimonoIconList;
    /// <summary>
    /// Shows the current page and the total, both one-based, for the carried-item list.
    /// </summary>
    public Text motimonoPageNum;

    //PRESENT
    public GameObject[] omiyageIconList;
    /// <summary>
    /// Page label for the souvenir list; that list steps four entries per page in OpenDialog,
    /// SetOmiyagePage and CloseDialog, so those three places have to agree.
    /// </summary>
    public Text omiyagePageNum;

    //DEMPA
    public GameObject[] denpaIconList;

    //GET_OMIYAGE
    public GameObject[] getOmiyageList;
    /// <summary>
    /// Its Image is enabled or disabled from omiyageStampFlag each time the GET_OMIYAGE panel
    /// opens.
    /// </summary>
    public GameObject getOmiyageStamp;

    //TUTORIAL
    public GameObject[] tutoriallist;
    /// <summary>
    /// Page label for the tutorial, which has one page per entry in tutoriallist.
    /// </summary>
    public Text tutorialPageNum;


    // Option
    public GameObject[] optionList;

    /// <summary>
    /// Cleared by SetOptionList while it copies sound settings into the option widgets, so
    /// OptionChangeSound ignores the change events those assignments raise and does not rewrite the
    /// save data.
    /// </summary>
    private bool ChangeFlag = true;

    //定義
    private enum BASE_DIALOG
    {
        /// <summary>
        /// Each value is the index of its panel in baseDailog, so that array needs at least
        /// thirteen entries in this order; several DIALOG_TYPE values share one panel, e.g. all
        /// five memory lists use OMOIDE_LIST.
        /// </summary>
        OMOIDE_TOP,
        OMOIDE_LIST,
        OMOIDE_ONE,
        SHOP_ITEM,
        TANSAKU_PORCH,
        MOTIMONO_LIST,
        ONE_SNAP,
        TUTORIAL,
        HELP,
        DENPA,
        PRESENT,
        GET_OMIYAGE,
        OPTION
    };

    //オープン中フラグ
    private UMA_CONST.DIALOG_TYPE dialogType;

    //表示ページ
    private int pageNum;
    /// <summary>
    /// pageNum is the zero-based page shown, pageAllNum the last valid page index and pageDataNum
    /// the record count; all paged dialogs share them, and the Prev/Next handlers wrap pageNum
    /// between 0 and pageAllNum.
    /// </summary>
    private int pageAllNum;
    private int pageDataNum;

    //思い出ダイアログパラメータ
    private int omoideType;
    /// <summary>
    /// omoideType is 1 to 5 for snap, uma, omiyage, takaramono and motimono; omoideItemId is the
    /// one-based record id picked; omoidePrevPageNum is the list page to restore when the detail
    /// view closes.
    /// </summary>
    private int omoideItemId;
    private int omoidePrevPageNum;

    //デンパ
    public int omiyageUmaType;

    //持ちものパラメータ
    private int setItemId;
    /// <summary>
    /// setItemId and setReserveId locate the porch slot being edited and are decoded from one
    /// number by SettMotimonoIndex; motimonoListIndex holds the ITEM_DATA indices offered, and only
    /// its first motimonoListSize entries are valid.
    /// </summary>
    private int setReserveId;
    private int[] motimonoListIndex;
    private int motimonoListSize;

    //みやげパラメータ
    private int[] omiyageListIndex;
    /// <summary>
    /// Same layout as the carried-item list: only the first omiyageListSize entries of
    /// omiyageListIndex are valid, each an OMIYAGE_DATA index whose saved count is positive.
    /// </summary>
    private int omiyageListSize;

    //SHOPパラメータ
    public int buyItemId;

    //ツイートパラメータ
    private int tweetSnapId;

    //賞品GET
    public int oneSnapItemId;

    /// <summary>
    /// Read by the GET_OMIYAGE panel: element 0 is a takaramono id and elements 1 to 3 are omiyage
    /// ids, so callers fill at least four entries before opening it.
    /// </summary>
    public int[] oneOmiyageItemId;

    public bool omiyageStampFlag;

    /// <summary>
    /// Copied into the ONE_SNAP panel's Text child when that panel opens.
    /// </summary>
    public string oneSnapText;

    private bool helpFlag;

    /// <summary>
    /// True from the moment a rewarded ad starts until one of its result callbacks runs;
    /// CheckReloadAvoidance reports true while it is set.
    /// </summary>
    private bool adMovieFlag;

    /// <summary>
    /// Denpa slot whose ad is playing, stored by ShowUnityAds so FinishUnityAds knows which reward
    /// to collect; -1 before any ad has started.
    /// </summary>
    private int koukokuUmaType = -1;

    //optionの定義
    private const int BgmVol = 0;
    /// <summary>
    /// Indices into optionList: 0 and 1 hold the volume Scrollbars, 2 and 3 the mute Toggles; the
    /// type argument of OptionChangeSound uses the same numbers.
    /// </summary>
    private const int SeVol = 1;
    private const int BgmMute = 2;
    private const int SeMute = 3;


    void Start()
    {
        // The singleton is looked up only when no SoundManager was assigned in the Inspector.
        if (soundManager == null)
        {
            soundManager = SingletonMonoBehaviour<SoundManager>.Instance;
        }

        // Starts with no ad in progress, so CheckReloadAvoidance is not held true by this flag.
        adMovieFlag = false;
    }



    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Open means the shared canvas is enabled, whichever panel is active.
    /// </summary>
    public bool CheckOpenDialog()
    {
        return dialogCanvas.enabled;
    }

    //ダイアログを開くメソッド
    //ほぼ、上に置かれているダイアログをアクティブに
    //表示内容は設定するものになる

    //-------------------------------
    //開く

    //つげ口メッセージ表示
    public void OpenMessageDialog(string message)
    {
        // Closing every panel first leaves only the message child visible on the canvas.
        CloaseAllDialog();
        dialogCanvas.enabled = true;
        messageText.SetActive(true);
        Text text = messageText.GetComponent<Text>();
        text.text = message;

        //メッセージはサイズ変更
        GameObject child = dialogCanvas.transform.Find("DialoFlame").gameObject;
        // The frame takes MESSAGEDIALOG_SIZE here; OpenDialog sets DIALOG_SIZE back, so any later
        // panel restores the full size.
        RectTransform rectTransform = child.GetComponent<RectTransform>();
        Vector2 addSizeDelta = rectTransform.sizeDelta;
        addSizeDelta.x = UMA_CONST.MESSAGEDIALOG_SIZE[0];
        addSizeDelta.y = UMA_CONST.MESSAGEDIALOG_SIZE[1];

        //空メッセージは非表示
        if (message == UMA_CONST.DIALOG_HIDDEN_WORD)
        {
            // The hidden word collapses the frame to zero height and hides the text, leaving an
            // invisible dialog that still holds the canvas open; the ad path in CloseDialog uses
            // this while a video plays.
            messageText.SetActive(false);
            addSizeDelta.y = 0;
        }
        rectTransform.sizeDelta = addSizeDelta;

        // Recorded as MESSAGE so the default branch of CloseDialog sets denpaCheckFlag when this
        // message is dismissed.
        dialogType = UMA_CONST.DIALOG_TYPE.MESSAGE;

        // The friend portrait and the present button start hidden; OpenMessageDialogFriend turns
        // them back on after calling this method.
        dialogCanvas.transform.Find("Friend").gameObject.SetActive(false);
        messageText.transform.Find("PresentButton").gameObject.SetActive(false);

        if (message == UMA_CONST.DIALOG_HIDDEN_WORD)
        {
            messageText.SetActive(false);
        }

    }

    // つげ口メッセージ表示　タイプ
    public void OpenMessageDialogFriend(string message, int friendId, bool omiyageFlag)
    {
        // Builds the plain message first and adds the portrait afterwards; the order matters
        // because OpenMessageDialog hides Friend and PresentButton.
        OpenMessageDialog(message);

        // Four portraits, so friendId has to be 0 to 3 or the array index throws.
        string[] friendPath =
        {
            "friend_01", "friend_04","friend_07", "friend_10",
        };

        // Remembered as the recipient for a later PRESENT dialog, whose confirm branch in
        // CloseDialog sends the gift to this id.
        omiyageUmaType = friendId;
        GameObject child = dialogCanvas.transform.Find("Friend").gameObject;
        child.SetActive(true);
        Image image = child.GetComponent<Image>();
        image.sprite = Resources.Load<Sprite>("Friends/" + friendPath[friendId]);
        image.preserveAspect = true;

        // The present button appears only when the caller passes omiyageFlag as true.
        if (omiyageFlag)
        {
            messageText.transform.Find("PresentButton").gameObject.SetActive(true);
        }
    }

    //思いでダイアログ
    //引数は0がスナップ,１がうま、２がおみやげ
    public void OpenOmoideDialog(int addIndex)
    {
        //SE鳴らす
        soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));

        // A fresh visit starts at the first page; only the path back from the detail view keeps
        // the old page.
        omoidePrevPageNum = 0;
        // Relies on the five OMOIDE_ DIALOG_TYPE values being consecutive from OMOIDE_SNAP, so
        // addIndex 0 to 4 selects snap, uma, omiyage, takaramono or motimono.
        OpenDialog(UMA_CONST.DIALOG_TYPE.OMOIDE_SNAP + addIndex);
    }

    //思いでダイアログ　1個
    //引数だけ受け取る
    public void OpenOmoideOneDialog(int clickIndex)
    {
        // clickIndex is one-based like the ids drawn by SetOmoidePage, so slot i on page p gives p
        // * DIALOG_PAGE_ONEITEM + clickIndex with clickIndex = i + 1.
        int omoideId = pageNum * UMA_CONST.DIALOG_PAGE_ONEITEM + clickIndex;
        bool havingFlag = false;

        // Records open a detail only when their save flag is 1, while carried items
        // (OMOIDE_MOTIMONO) always do; any other dialogType leaves havingFlag false and nothing
        // opens.
        switch (dialogType)
        {
            case UMA_CONST.DIALOG_TYPE.OMOIDE_SNAP:
                if (UmaManager.saveData.syasinFlag[omoideId] == 1)
                {
                    havingFlag = true;
                }
                break;
            case UMA_CONST.DIALOG_TYPE.OMOIDE_UMA:
                if (UmaManager.saveData.umaFlag[omoideId] == 1)
                {
                    havingFlag = true;
                }
                break;
            case UMA_CONST.DIALOG_TYPE.OMOIDE_OMIYAGE:
                if (UmaManager.saveData.omiyageFlag[omoideId] == 1)
                {
                    havingFlag = true;
                }
                break;
            case UMA_CONST.DIALOG_TYPE.OMOIDE_TAKARAMONO:
                if (UmaManager.saveData.takaramonoFlag[omoideId] == 1)
                {
                    havingFlag = true;
                }
                break;
            case UMA_CONST.DIALOG_TYPE.OMOIDE_MOTIMONO:
                havingFlag = true;
                break;
        }

        if (havingFlag)
        {
            // Maps the list type to 1 to 5, e.g. OMOIDE_OMIYAGE is OMOIDE_SNAP + 2 and gives 3;
            // the same numbers pick the title image and the detail branch in OpenDialog.
            omoideType = 1 + (dialogType - UMA_CONST.DIALOG_TYPE.OMOIDE_SNAP);
            omoideItemId = pageNum * UMA_CONST.DIALOG_PAGE_ONEITEM + clickIndex;
            // Saved so closing the detail returns to this page of the list.
            omoidePrevPageNum = pageNum;
            OpenDialog(UMA_CONST.DIALOG_TYPE.OMOIDE_SYOUSAI);
        }
    }



    //■○■○■○■
    //　ここから下はダイアログ操作処理
    //■○■○■○■
    //開いているのを全部とじる
    public void CloaseAllDialog()
    {
        // Turns off the message and each of the thirteen panels; the canvas itself is left as it
        // is.
        messageText.SetActive(false);
        baseDailog[(int)BASE_DIALOG.OMOIDE_TOP].SetActive(false);
        baseDailog[(int)BASE_DIALOG.OMOIDE_LIST].SetActive(false);
        baseDailog[(int)BASE_DIALOG.OMOIDE_ONE].SetActive(false);
        baseDailog[(int)BASE_DIALOG.SHOP_ITEM].SetActive(false);
        baseDailog[(int)BASE_DIALOG.TANSAKU_PORCH].SetActive(false);
        baseDailog[(int)BASE_DIALOG.MOTIMONO_LIST].SetActive(false);
        baseDailog[(int)BASE_DIALOG.ONE_SNAP].SetActive(false);
        baseDailog[(int)BASE_DIALOG.TUTORIAL].SetActive(false);
        baseDailog[(int)BASE_DIALOG.HELP].SetActive(false);
        baseDailog[(int)BASE_DIALOG.DENPA].SetActive(false);
        baseDailog[(int)BASE_DIALOG.PRESENT].SetActive(false);
        baseDailog[(int)BASE_DIALOG.GET_OMIYAGE].SetActive(false);
        baseDailog[(int)BASE_DIALOG.OPTION].SetActive(false);
    }

    //ダイアログを開くやーつー
    public void OpenDialog(UMA_CONST.DIALOG_TYPE setDialogType)
    {
        // Every open starts from a blank canvas and the full DIALOG_SIZE frame, undoing any resize
        // made by a message dialog.
        CloaseAllDialog();

        //メッセージはサイズ変更
        GameObject child = dialogCanvas.transform.Find("DialoFlame").gameObject;
        RectTransform rectTransform = child.GetComponent<RectTransform>();
        Vector2 addSizeDelta = rectTransform.sizeDelta;
        addSizeDelta.x = UMA_CONST.DIALOG_SIZE[0];
        addSizeDelta.y = UMA_CONST.DIALOG_SIZE[1];
        rectTransform.sizeDelta = addSizeDelta;

        dialogCanvas.enabled = true;
        // Stored before the switch because the page-drawing methods called below branch on
        // dialogType.
        dialogType = setDialogType;

        switch (dialogType)
        {

            case UMA_CONST.DIALOG_TYPE.OPTION:
                baseDailog[(int)BASE_DIALOG.OPTION].SetActive(true);
                // Fills the widgets from SoundManager without triggering saves.
                SetOptionList();
                break;

            case UMA_CONST.DIALOG_TYPE.GET_OMIYAGE:
                baseDailog[(int)BASE_DIALOG.GET_OMIYAGE].SetActive(true);

                string itemPath = "Takaramono/treasure_";
                // Slot 0 shows a treasure icon and slots 1 to 3 souvenir icons; an id of 0 shows
                // the question-mark placeholder through SetIcon.
                SetIcon(getOmiyageList[0], "Icon", itemPath, oneOmiyageItemId[0]);
                getOmiyageStamp.GetComponent<Image>().enabled = omiyageStampFlag;

                itemPath = "Omiyage/souvenir_";
                SetIcon(getOmiyageList[1], "Icon", itemPath, oneOmiyageItemId[1]);
                SetIcon(getOmiyageList[2], "Icon", itemPath, oneOmiyageItemId[2]);
                SetIcon(getOmiyageList[3], "Icon", itemPath, oneOmiyageItemId[3]);
                break;

            case UMA_CONST.DIALOG_TYPE.HELP:
                baseDailog[(int)BASE_DIALOG.HELP].SetActive(true);
                break;

            case UMA_CONST.DIALOG_TYPE.TUTORIAL:
                baseDailog[(int)BASE_DIALOG.TUTORIAL].SetActive(true);
                // One page per tutorial object, so pageAllNum is the last index; opening starts at
                // page 0.
                pageDataNum = tutoriallist.Length;
                pageNum = 0;
                pageAllNum = pageDataNum - 1;
                SetTutoprialPage();

                break;

            case UMA_CONST.DIALOG_TYPE.TANSAKU_PORCH://たんさくラウンジ
                baseDailog[(int)BASE_DIALOG.TANSAKU_PORCH].SetActive(true);
                string itemIconPath = "Item/item_";
                // Walks every reserve set i and item slot j; the save array is flat, so slot (i,
                // j) is reserveItem[i * ACTION_ITEM_MAX + j], and the child path uses one-based
                // numbers, e.g. i=1, j=2 reads TansakuSet2/Item3Button/Icon.
                for (int i = 0; i < UMA_CONST.ACTION_RESERVE_MAX; i++)
                {
                    for (int j = 0; j < UMA_CONST.ACTION_ITEM_MAX; j++)
                    {
                        Image image = baseDailog[(int)BASE_DIALOG.TANSAKU_PORCH].transform.Find("TansakuSet" + (i + 1) + "/Item" + (j + 1) + "Button/Icon").GetComponent<Image>();
                        if (image.sprite != null)
                        {
                            image.sprite = null;
                        }
                        //    /Resources/Item/item_***.png
                        if (UmaManager.saveData.umaAction.reserveItem[i * UMA_CONST.ACTION_ITEM_MAX + j] != 0)//i=ｘ行目　j=ｙ列目
                        {
                            // A nonzero id loads its item sprite; 0 disables the image so the slot
                            // shows as empty.
                            image.enabled = true;
                            image.sprite = Resources.Load<Sprite>(itemIconPath + GameManager.ZeroNumber(UmaManager.saveData.umaAction.reserveItem[i * UMA_CONST.ACTION_ITEM_MAX + j], 3));
                        }
                        else
                        {
                            image.enabled = false;
                        }
                    }
                }
                break;

            case UMA_CONST.DIALOG_TYPE.ITEM_SELECT://お持ちもののセレクト
                // SettMotimonoIndex opens this panel without a sound of its own, so the OK sound
                // is played here.
                baseDailog[(int)BASE_DIALOG.MOTIMONO_LIST].SetActive(true);
                soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));

                // Uses the list built by SettMotimonoIndex, which has to run first; pageAllNum =
                // (n - 1) / DIALOG_PAGE_MOTIMONO, and an empty list counts as one page.
                pageDataNum = motimonoListSize;
                pageNum = 0;
                if (motimonoListSize == 0)
                {
                    pageAllNum = 0;
                }
                else
                {
                    pageAllNum = (pageDataNum - 1) / UMA_CONST.DIALOG_PAGE_MOTIMONO;
                }
                SetMotimonoPage();
                break;

            case UMA_CONST.DIALOG_TYPE.PRESENT://プレゼント
                // The souvenir list is rebuilt on each open and paged four to a page: 9 entries
                // give (9 - 1) / 4 = 2, shown as pages 1 / 3 to 3 / 3, while 0 entries give one
                // empty page.
                SettOmiyageIndex();
                baseDailog[(int)BASE_DIALOG.PRESENT].SetActive(true);
                pageDataNum = omiyageListSize;
                pageNum = 0;
                if (omiyageListSize == 0)
                {
                    pageAllNum = 0;
                }
                else
                {
                    pageAllNum = (pageDataNum - 1) / 4;
                }
                SetOmiyagePage();
                break;

            case UMA_CONST.DIALOG_TYPE.DENPA://お知らせ
                baseDailog[(int)BASE_DIALOG.DENPA].SetActive(true);
                // setFlag records whether any slot was shown; setDenpaIndex packs the shown slots
                // into consecutive cells, so cell k is the k-th active slot, the same count
                // CloseDialog uses to map a button back to a slot.
                bool setFlag = false;
                int setDenpaIndex = 0;

                //表示を一度全部消す
                for (int i = 0; i < omiyageIconList.Length; i++)
                {
                    denpaIconList[i].SetActive(false);
                }

                //状態を見て文字列とアイテムをアクセス
                for (int j = 0; j < UMA_CONST.DENPA_MAX; j++)
                {
                    string displayMeseege = string.Empty;
                    bool presentFlag = false;
                    // Slot 0 uses the system messages and other slots the friend messages; the ad
                    // and normal states are both shown, and any other state is skipped.
                    if (UmaManager.saveData.denpaData.denpaState[j] == (int)UMA_CONST.DENPA_STATE.AD_DENPA)
                    {
                        if (j == 0)
                        {
                            displayMeseege = UmaManager.GetMessage(UMA_CONST.MESSAGE_ID.SYSTEM_ADDENPA, j);
                        }
                        else
                        {
                            displayMeseege = UmaManager.GetMessage(UMA_CONST.MESSAGE_ID.FRIEND_ADDENPA, j);

                        }
                        presentFlag = true;
                    }

                    else if (UmaManager.saveData.denpaData.denpaState[j] == (int)UMA_CONST.DENPA_STATE.NORMAL_DENPA)
                    {
                        if (j == 0)
                        {
                            displayMeseege = UmaManager.GetMessage(UMA_CONST.MESSAGE_ID.SYSTEM_DENPA, j);
                        }
                        else
                        {
                            displayMeseege = UmaManager.GetMessage(UMA_CONST.MESSAGE_ID.FRIEND_DENPA, j);
                        }
                        presentFlag = true;
                    }

                    if (presentFlag)
                    {
                        denpaIconList[setDenpaIndex].SetActive(true);

                        setFlag = true;

                        // The cell shows the item icon, the message and getItemNum for this slot.
                        int addItemId = UmaManager.saveData.denpaData.getItem[j];
                        denpaIconList[setDenpaIndex].SetActive(true);
                        string denpaItemPath = "Item/item_";
                        SetIcon(denpaIconList[setDenpaIndex], "Icon", denpaItemPath, addItemId);

                        //とりあえず着弾メッセージ
                        Text text = denpaIconList[setDenpaIndex].transform.Find("Text").GetComponent<Text>();
                        text.text = displayMeseege;
                        Text itemNumber = denpaIconList[setDenpaIndex].transform.Find("ItemNumber").GetComponent<Text>();
                        itemNumber.text = UmaManager.saveData.denpaData.getItemNum[j].ToString();

                        setDenpaIndex++;
                    }

                }

                // With nothing shown, the NotItem text gets a fixed notice; otherwise it is
                // cleared.
                if (!setFlag)
                {
                    Text text2 = baseDailog[(int)BASE_DIALOG.DENPA].transform.Find("NotItem").GetComponent<Text>();
                    text2.text = "デンパは届いていないみたいだね";
                }
                else
                {
                    Text text2 = baseDailog[(int)BASE_DIALOG.DENPA].transform.Find("NotItem").GetComponent<Text>();
                    text2.text = string.Empty;
                }

                break;

            case UMA_CONST.DIALOG_TYPE.BUYITEM://お店で買う
                // buyItemId has to be set before opening, since it indexes ITEM_DATA for the name,
                // text, icon and price.
                soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
                baseDailog[(int)BASE_DIALOG.SHOP_ITEM].SetActive(true);
                string itemMessage = "【" + UMA_CONST.ITEM_DATA[buyItemId].name + "】\n"
                    + UMA_CONST.ITEM_DATA[buyItemId].text;
                Text itemText = baseDailog[(int)BASE_DIALOG.SHOP_ITEM].transform.Find("TextFlame/Text").GetComponent<Text>();
                itemText.text = itemMessage;
                itemPath = "Item/item_";
                Image icon = baseDailog[(int)BASE_DIALOG.SHOP_ITEM].transform.Find("BuyIcon/Icon").GetComponent<Image>();
                if (icon.sprite != null)
                {
                    icon.sprite = null;
                }
                // Forces the icon fully opaque, since other paths fade icons to alpha 0.
                icon.color = new Color(1, 1, 1, 1);
                icon.sprite = Resources.Load<Sprite>(itemPath + GameManager.ZeroNumber(buyItemId, 3));
                Text itemCoin = baseDailog[(int)BASE_DIALOG.SHOP_ITEM].transform.Find("BuyIcon/CoinNumber").GetComponent<Text>();
                itemCoin.text = UMA_CONST.ITEM_DATA[buyItemId].value[(int)UMA_CONST.ITEM_DATA_VALUE.PRICE].ToString();
                break;

            case UMA_CONST.DIALOG_TYPE.OMOIDE_TOP://おもいでベース
                baseDailog[(int)BASE_DIALOG.OMOIDE_TOP].SetActive(true);
                break;

            case UMA_CONST.DIALOG_TYPE.OMOIDE_SNAP://おもいでのしゃしん
                baseDailog[(int)BASE_DIALOG.OMOIDE_LIST].SetActive(true);
                SetDialogTitle(baseDailog[(int)BASE_DIALOG.OMOIDE_LIST], 1);
                // Three snaps per uma after leaving out five UMA_DATA entries, e.g. 30 entries
                // give (30 - 5) * 3 = 75 snaps, with ids running from 1 to pageDataNum.
                pageDataNum = (UMA_CONST.UMA_DATA.Count - 5) * 3;
                // Reopens at omoidePrevPageNum, which is 0 from OpenOmoideDialog or the detail's
                // page when returning from it.
                pageNum = omoidePrevPageNum;
                pageAllNum = (pageDataNum - 1) / UMA_CONST.DIALOG_PAGE_ONEITEM;
                SetOmoidePage();
                break;

            case UMA_CONST.DIALOG_TYPE.OMOIDE_UMA://おもいでのうま
                baseDailog[(int)BASE_DIALOG.OMOIDE_LIST].SetActive(true);
                SetDialogTitle(baseDailog[(int)BASE_DIALOG.OMOIDE_LIST], 2);
                // The -1 leaves out table entry 0, because drawn ids start at 1 and run up to
                // Count - 1.
                pageDataNum = UMA_CONST.UMA_DATA.Count - 1;//表示死する＠うま
                pageNum = omoidePrevPageNum;
                pageAllNum = (pageDataNum - 1) / UMA_CONST.DIALOG_PAGE_ONEITEM;
                SetOmoidePage();
                break;

            case UMA_CONST.DIALOG_TYPE.OMOIDE_OMIYAGE://おもいでのおみやげ
                baseDailog[(int)BASE_DIALOG.OMOIDE_LIST].SetActive(true);
                SetDialogTitle(baseDailog[(int)BASE_DIALOG.OMOIDE_LIST], 3);
                pageDataNum = UMA_CONST.OMIYAGE_DATA.Count - 1;//おみやげの数
                pageNum = omoidePrevPageNum;
                pageAllNum = (pageDataNum - 1) / UMA_CONST.DIALOG_PAGE_ONEITEM;
                SetOmoidePage();
                break;

            case UMA_CONST.DIALOG_TYPE.OMOIDE_TAKARAMONO://おもいでのめずらしいもの
                baseDailog[(int)BASE_DIALOG.OMOIDE_LIST].SetActive(true);
                SetDialogTitle(baseDailog[(int)BASE_DIALOG.OMOIDE_LIST], 4);
                pageDataNum = UMA_CONST.TAKARAMONO_DATA.Count - 1;//めずらしいもの
                pageNum = omoidePrevPageNum;
                pageAllNum = (pageDataNum - 1) / UMA_CONST.DIALOG_PAGE_ONEITEM;
                SetOmoidePage();
                break;

            case UMA_CONST.DIALOG_TYPE.OMOIDE_MOTIMONO://おもいでのもちもの
                baseDailog[(int)BASE_DIALOG.OMOIDE_LIST].SetActive(true);
                SetDialogTitle(baseDailog[(int)BASE_DIALOG.OMOIDE_LIST], 5);
                pageDataNum = UMA_CONST.ITEM_DATA.Count - 1;//持ち物の数
                pageNum = omoidePrevPageNum;
                pageAllNum = (pageDataNum - 1) / UMA_CONST.DIALOG_PAGE_ONEITEM;
                SetOmoidePage();
                break;

            case UMA_CONST.DIALOG_TYPE.OMOIDE_SYOUSAI://おもいで詳細
                // Detail view of one memory: omoideType chooses the folder and the text source,
                // and useDataId is the record id, remapped for snaps.
                soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
                baseDailog[(int)BASE_DIALOG.OMOIDE_ONE].SetActive(true);
                SetDialogTitle(baseDailog[(int)BASE_DIALOG.OMOIDE_ONE], omoideType);
                bool sanpFlag = false;
                string itemPath2 = null;
                string omomoideString = string.Empty;

                int useDataId = omoideItemId;
                switch (omoideType)
                {
                    // Snap list ids are converted to row * 10 + column with three per row: id 1
                    // becomes 11, id 3 becomes 13, id 4 becomes 21 and id 70 becomes 241.
                    case 1:
                        //プリファブでスナップは行数、コマ数指定になっている
                        useDataId = (1 + (useDataId - 1) / 3) * 10 + (1 + (useDataId - 1) % 3);
                        itemPath2 = "Snap/snap_";
                        // Remembered so TweetSnap shares this snap.
                        tweetSnapId = useDataId;
                        sanpFlag = true;
                        break;
                    case 2://うま
                        itemPath2 = "Uma/UMA_";
                        omomoideString = "【" + UMA_CONST.UMA_DATA[useDataId].name + "】\n" +
                            UMA_CONST.UMA_DATA[useDataId].text;
                        break;

                    case 3://おみやげ
                        itemPath2 = "Omiyage/souvenir_";
                        omomoideString = "【" + UMA_CONST.OMIYAGE_DATA[useDataId].name + "】\n" +
                            UMA_CONST.OMIYAGE_DATA[useDataId].text;
                        break;

                    case 4://たからもの
                        itemPath2 = "Takaramono/treasure_";
                        omomoideString = "【" + UMA_CONST.TAKARAMONO_DATA[useDataId].name + "】\n" +
                            UMA_CONST.TAKARAMONO_DATA[useDataId].text;
                        break;

                    case 5://持ち物
                        itemPath2 = "Item/item_";
                        omomoideString = "【" + UMA_CONST.ITEM_DATA[useDataId].name + "】\n" +
                            UMA_CONST.ITEM_DATA[useDataId].text;
                        break;

                    default:
                        break;
                }
                // Snap details hide the Icon child and show the Snap child; other types do the
                // reverse.
                SetOmoideOneDrawIcon(baseDailog[(int)BASE_DIALOG.OMOIDE_ONE]
                    , itemPath2, useDataId, sanpFlag);

                //ズームしかめん用
                SetScrollSnap(baseDailog[(int)BASE_DIALOG.OMOIDE_ONE],
                    itemPath2 + GameManager.ZeroNumber(useDataId, 4),
                    useDataId, sanpFlag);

                // Snaps leave omomoideString empty, so their text box stays blank.
                Text omomoideText = baseDailog[(int)BASE_DIALOG.OMOIDE_ONE].transform.Find("TextFlame/Text").GetComponent<Text>();
                omomoideText.text = omomoideString;

                // For snaps the text frame is faded out and the tweet button made visible; other
                // types show the frame and fade the button. Only the alpha changes, so the button
                // object stays active.
                if (omoideType == 1)//スナップならツイートボタン表示
                {
                    Image textFrame = baseDailog[(int)BASE_DIALOG.OMOIDE_ONE].transform.Find("TextFlame").GetComponent<Image>();
                    textFrame.color = new Color(1, 1, 1, 0);

                    Image tweetButton = baseDailog[(int)BASE_DIALOG.OMOIDE_ONE].transform.Find("TweetButton").GetComponent<Image>();
                    tweetButton.color = new Color(1, 1, 1, 1);
                }
                else
                {
                    Image textFrame = baseDailog[(int)BASE_DIALOG.OMOIDE_ONE].transform.Find("TextFlame").GetComponent<Image>();
                    textFrame.color = new Color(1, 1, 1, 1);

                    Image tweetButton = baseDailog[(int)BASE_DIALOG.OMOIDE_ONE].transform.Find("TweetButton").GetComponent<Image>();
                    tweetButton.color = new Color(1, 1, 1, 0);
                }

                break;

            case UMA_CONST.DIALOG_TYPE.ONE_SNAP://ひとつだけのおもいで
                // Shows the single snap given by oneSnapItemId, or an empty-result title when that
                // id is 0.
                baseDailog[(int)BASE_DIALOG.ONE_SNAP].SetActive(true);
                string itemPath3 = null;

                int snapDrawId = 0;
                // Same row/column conversion as the detail view, e.g. oneSnapItemId 5 gives 22.
                snapDrawId = (1 + (oneSnapItemId - 1) / 3) * 10 + (1 + (oneSnapItemId - 1) % 3);
                itemPath3 = "Snap/snap_" + GameManager.ZeroNumber(snapDrawId, 4);
                tweetSnapId = snapDrawId;

                GameObject ScollSnap = baseDailog[(int)BASE_DIALOG.ONE_SNAP];

                GameObject titleImage = ScollSnap.transform.Find("TitleImage").gameObject;

                Image icon_s = ScollSnap.transform.Find("Snap").GetComponent<Image>();
                if (icon_s.sprite != null)
                {
                    icon_s.sprite = null;
                }

                if (oneSnapItemId == 0)//スナップがなかった
                {
                    // Reset to 0 so SetScrollSnap below does not treat it as a scrolling snap.
                    snapDrawId = 0;
                    icon_s.enabled = false;
                    ScollSnap.transform.Find("TweetButton").gameObject.SetActive(false);
                    titleImage.transform.Find("Image").gameObject.SetActive(false);
                    titleImage.transform.Find("Image02").gameObject.SetActive(true);
                }

                else//スナップがあった
                {
                    icon_s.enabled = true;
                    icon_s.color = new Color(1, 1, 1, 1);
                    icon_s.sprite = Resources.Load<Sprite>(itemPath3);

                    ScollSnap.transform.Find("TweetButton").gameObject.SetActive(true);
                    titleImage.transform.Find("Image").gameObject.SetActive(true);
                    titleImage.transform.Find("Image02").gameObject.SetActive(false);
                }

                // oneSnapText here is the child object, while this.oneSnapText is the string
                // field.
                GameObject oneSnapText = ScollSnap.transform.Find("Text").gameObject;
                if (oneSnapText != null)
                {
                    oneSnapText.GetComponent<Text>().text = this.oneSnapText;
                }

                //ズームしかめん用
                SetScrollSnap(baseDailog[(int)BASE_DIALOG.ONE_SNAP],
                    itemPath3,
                    snapDrawId, true);

                break;

            default:
                break;
        }
    }

    //ダイアログのタイトル部分の設定
    public void SetDialogTitle(GameObject title, int id)
    {
        // Titles are loaded by number from Dialog/Title/Title_ followed by ZeroNumber(id, 3).
        Image titleImage = title.transform.Find("TitleImage").GetComponent<Image>();
        if (titleImage.sprite != null)
        {
            titleImage.sprite = null;
        }
        titleImage.sprite = Resources.Load<Sprite>("Dialog/Title/Title_" + GameManager.ZeroNumber(id, 3));
    }

    //お持ちもの用
    //指定のIconを取得して表示
    //iconNameがnullなら非表示
    public void SetIcon(GameObject gameObj, string iconName, string itemPath, int itemId)
    {
        // The child is looked up by iconName first, so iconName has to name an existing child.
        Image icon = gameObj.transform.Find(iconName).GetComponent<Image>();
        if (icon.sprite != null)
        {
            icon.sprite = null;
        }

        if (iconName == null)
        {
            icon.color = new Color(1, 1, 1, 0);
        }
        else
        {
            icon.color = new Color(1, 1, 1, 1);

            // Id 0 shows Other/Item_hatena instead of an item sprite.
            if (itemId == 0)
            {
                icon.sprite = Resources.Load<Sprite>("Other/Item_hatena");
            }
            else
            {
                icon.sprite = Resources.Load<Sprite>(itemPath + GameManager.ZeroNumber(itemId, 3));
            }
        }
    }

    /// <summary>
    /// Draws one memory-list cell: itemNum -1 hides the count and its Kakeru mark; an unowned
    /// record shows the placeholder and hides Snap; an owned one shows either Icon (name built with
    /// ZeroNumber(id, 3)) or Snap (ZeroNumber(id, 4) through SetSnapThumbPath), depending on
    /// sanpFlag.
    /// </summary>
    public void SetOmoideDrawIcon(int index, string itemPath, int itemId, int itemNum, bool havingFlag, bool sanpFlag = false)
    {
        //アクティブに
        omoideIconList[index].SetActive(true);

        Text itemNumber = omoideIconList[index].transform.Find("ItemNumber").GetComponent<Text>();
        Image kakeru = omoideIconList[index].transform.Find("ItemNumber/Kakeru").GetComponent<Image>();
        if (itemNum != -1)
        {
            itemNumber.text = itemNum.ToString();
            kakeru.color = new Color(1, 1, 1, 1);
        }
        else
        {
            itemNumber.text = string.Empty;
            kakeru.color = new Color(1, 1, 1, 0);
        }

        if (!havingFlag)//もってない
        {
            Image icon = omoideIconList[index].transform.Find("Icon").GetComponent<Image>();
            if (icon.sprite != null)
            {
                icon.sprite = null;
            }
            icon.color = new Color(1, 1, 1, 1);
            icon.sprite = Resources.Load<Sprite>("Other/Item_hatena");

            Image icon_s = omoideIconList[index].transform.Find("Snap").GetComponent<Image>();
            if (icon_s.sprite != null)
            {
                icon_s.sprite = null;
            }
            icon_s.color = new Color(1, 1, 1, 0);
        }
        else//もってる
        {
            Image icon = omoideIconList[index].transform.Find("Icon").GetComponent<Image>();
            if (icon.sprite != null)
            {
                icon.sprite = null;
            }

            //nullがきたらアイテムは非表示
            if (sanpFlag || (itemPath == null))
            {
                // Snaps and null paths leave Icon transparent; its sprite was already cleared
                // above.
                icon.color = new Color(1, 1, 1, 0);
            }
            else
            {
                icon.color = new Color(1, 1, 1, 1);
                icon.sprite = Resources.Load<Sprite>(itemPath + GameManager.ZeroNumber(itemId, 3));
            }

            Image icon_s = omoideIconList[index].transform.Find("Snap").GetComponent<Image>();
            if (icon_s.sprite != null)
            {
                icon_s.sprite = null;
            }

            if (!sanpFlag || (itemPath == null))
            {
                icon_s.color = new Color(1, 1, 1, 0);
            }
            else
            {
                icon_s.color = new Color(1, 1, 1, 1);
                string setPath = itemPath + GameManager.ZeroNumber(itemId, 4);
                // For ids 241 to 243 this loads the _02 variant as the thumbnail.
                icon_s.sprite = Resources.Load<Sprite>(SetSnapThumbPath(setPath, itemId));
            }
        }

        //★非表示処理は１番最後に
        if (itemId == -1)
        {
            // Done last because the branches above still write to the cell's children; itemId -1
            // comes from SetOmoidePage for slots past the last record.
            omoideIconList[index].SetActive(false);
        }
    }

    //一覧表示用のアイテム設定
    public void SetOmoideOneDrawIcon(GameObject iconBase, string itemPath, int itemId, bool sanpFlag = false)
    {
        // Same Icon/Snap choice as SetOmoideDrawIcon, without ownership or count, for the
        // single-detail panel.
        Image icon = iconBase.transform.Find("Icon").GetComponent<Image>();
        if (icon.sprite != null)
        {
            icon.sprite = null;
        }

        if (sanpFlag || (itemPath == null))
        {
            icon.color = new Color(1, 1, 1, 0);
        }
        else
        {
            icon.color = new Color(1, 1, 1, 1);
            icon.sprite = Resources.Load<Sprite>(itemPath + GameManager.ZeroNumber(itemId, 3));
        }

        Image icon_s = iconBase.transform.Find("Snap").GetComponent<Image>();
        if (icon_s.sprite != null)
        {
            icon_s.sprite = null;
        }

        if (!sanpFlag || (itemPath == null))
        {
            icon_s.color = new Color(1, 1, 1, 0);
        }
        else
        {
            icon_s.color = new Color(1, 1, 1, 1);
            string setPath = itemPath + GameManager.ZeroNumber(itemId, 4);
            icon_s.sprite = Resources.Load<Sprite>(SetSnapThumbPath(setPath, itemId));
        }
    }

    //-------------------------------------
    //おもいで
    //現在のページの表示データを指定する
    public void SetOmoidePage()
    {
        for (int i = 0; i < omoideIconList.Length; i++)
        {
            // drawId is one-based: slot i on page p gets p * DIALOG_PAGE_ONEITEM + i + 1, and ids
            // above pageDataNum blank the slot.
            int drawId = pageNum * UMA_CONST.DIALOG_PAGE_ONEITEM + (i + 1);

            //有効レコード以上のときはアイコンを非表示にするため。
            if (drawId <= pageDataNum)
            {
                bool sanpFlag = false;
                bool havingFlag = false;
                string itemPath = string.Empty;
                int itemNum = -1;

                switch (dialogType)
                {
                    case UMA_CONST.DIALOG_TYPE.OMOIDE_SNAP:
                        itemPath = "Snap/snap_";
                        sanpFlag = true;
                        // Ownership is checked with the list id before that id is rewritten to the
                        // row/column form used in asset names.
                        if (UmaManager.saveData.syasinFlag[drawId] == 1)
                        {
                            havingFlag = true;
                        }
                        //内部データ補正
                        drawId = (1 + (drawId - 1) / 3) * 10 + (1 + (drawId - 1) % 3);
                        break;
                    case UMA_CONST.DIALOG_TYPE.OMOIDE_UMA:
                        itemPath = "Uma/UMA_";
                        if (UmaManager.saveData.umaFlag[drawId] == 1)
                        {
                            havingFlag = true;
                        }
                        break;
                    case UMA_CONST.DIALOG_TYPE.OMOIDE_OMIYAGE:
                        itemPath = "Omiyage/souvenir_";
                        if (UmaManager.saveData.omiyageFlag[drawId] == 1)
                        {
                            havingFlag = true;
                        }
                        // Only souvenirs and carried items show a count; other types keep -1,
                        // which hides it.
                        itemNum = UmaManager.saveData.omiyageNum[drawId];
                        break;
                    case UMA_CONST.DIALOG_TYPE.OMOIDE_TAKARAMONO:
                        itemPath = "Takaramono/treasure_";
                        if (UmaManager.saveData.takaramonoFlag[drawId] == 1)
                        {
                            havingFlag = true;
                        }
                        break;
                    case UMA_CONST.DIALOG_TYPE.OMOIDE_MOTIMONO:
                        itemPath = "Item/item_";
                        // Carried items are treated as owned even with a count of 0.
                        havingFlag = true;
                        itemNum = UmaManager.saveData.itemNum[drawId];
                        break;
                    default:
                        break;
                }

                SetOmoideDrawIcon(i, itemPath, drawId, itemNum, havingFlag, sanpFlag);
            }
            else
            {
                SetOmoideDrawIcon(i, null, -1, -1, false);
            }
        }

        // Both numbers are shown one-based.
        omoidePageNum.text = (pageNum + 1) + " / " + (pageAllNum + 1);
    }

    //前のボタン
    public void PrevOmoidePage()
    {
        soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
        // Prev and Next wrap around: stepping back from page 0 goes to pageAllNum, and stepping
        // past pageAllNum goes back to 0.
        pageNum--;

        if (pageNum < 0)
        {
            pageNum = pageAllNum;
        }
        SetOmoidePage();
    }

    //次のボタン
    public void NextOmoidePage()
    {
        soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
        pageNum++;
        if (pageNum > pageAllNum)
        {
            pageNum = 0;
        }
        SetOmoidePage();
    }


    //--------------------------------------------
    //持っている物のリストの表示
    public void SetMotimonoPage()
    {
        // With a single page the arrow images are disabled.
        if (pageAllNum == 0)
        {
            baseDailog[(int)BASE_DIALOG.MOTIMONO_LIST].transform.Find("NextButton").GetComponent<Image>().enabled = false;
            baseDailog[(int)BASE_DIALOG.MOTIMONO_LIST].transform.Find("PrevButton").GetComponent<Image>().enabled = false;
        }
        else
        {
            baseDailog[(int)BASE_DIALOG.MOTIMONO_LIST].transform.Find("NextButton").GetComponent<Image>().enabled = true;
            baseDailog[(int)BASE_DIALOG.MOTIMONO_LIST].transform.Find("PrevButton").GetComponent<Image>().enabled = true;
        }

        //備え付け以外をセットする時だけ消す処理を追加
        GameObject closeButton = baseDailog[(int)BASE_DIALOG.MOTIMONO_LIST].transform.Find("CloseButton").gameObject;
        GameObject removeButton = baseDailog[(int)BASE_DIALOG.MOTIMONO_LIST].transform.Find("RemoveButton").gameObject;
        // A nonzero item in the slot being edited shows RemoveButton and places it and CloseButton
        // side by side at x -180 and 180; otherwise CloseButton is centred and RemoveButton
        // hidden.
        if (UmaManager.saveData.umaAction.reserveItem[setReserveId * UMA_CONST.ACTION_ITEM_MAX + setItemId] > 0)
        {
            removeButton.SetActive(true);

            Vector3 itemButtonPosition = new Vector3(-180, -516, 0);
            removeButton.transform.localPosition = itemButtonPosition;
            Vector3 closeButtonPosition = new Vector3(180, -516, 0);
            closeButton.transform.localPosition = closeButtonPosition;
        }
        else
        {
            removeButton.SetActive(false);

            Vector3 itemButtonPosition = new Vector3(0, -516, 0);
            closeButton.transform.localPosition = itemButtonPosition;
        }

        string itemPath = "Item/item_";

        if (pageDataNum == 0)
        {
            Text want = baseDailog[(int)BASE_DIALOG.MOTIMONO_LIST].transform.Find("NotItem").GetComponent<Text>();
            want.text = "アイテムをもっていないみたい";

            //表示をぜんぶ消す
            for (int i = 0; i < motimonoIconList.Length; i++)
            {
                motimonoIconList[i].SetActive(false);
            }
        }
        else
        {
            Text want = baseDailog[(int)BASE_DIALOG.MOTIMONO_LIST].transform.Find("NotItem").GetComponent<Text>();
            want.text = string.Empty;

            //データから表示値を取る
            for (int i = 0; i < motimonoIconList.Length; i++)
            {
                // Zero-based index into motimonoListIndex; entries at or past pageDataNum hide the
                // cell.
                int nowItemIndex = pageNum * UMA_CONST.DIALOG_PAGE_MOTIMONO + i;

                if (nowItemIndex < pageDataNum)
                {
                    int itemId = motimonoListIndex[nowItemIndex];
                    motimonoIconList[i].SetActive(true);
                    SetIcon(motimonoIconList[i], "Icon", itemPath, itemId);

                    // Line breaks are stripped from the description so it follows the bracketed
                    // name on one line.
                    string itemText = UMA_CONST.ITEM_DATA[itemId].text.Replace("\n", string.Empty);

                    Text itemTextView = motimonoIconList[i].transform.Find("Text").GetComponent<Text>();
                    itemTextView.text = "【" + UMA_CONST.ITEM_DATA[itemId].name + "】\n" + itemText;
                    Text itemNumber = motimonoIconList[i].transform.Find("ItemNumber").GetComponent<Text>();
                    // The count is read from the save data by ITEM_DATA index.
                    itemNumber.text = UmaManager.saveData.itemNum[itemId].ToString();
                }
                else
                {
                    SetIcon(motimonoIconList[i], "Icon", null, i);
                    motimonoIconList[i].SetActive(false);
                }
            }
        }
        motimonoPageNum.text = (pageNum + 1) + " / " + (pageAllNum + 1);
    }

    //持ちものリストを作成して配置
    public void SettMotimonoIndex(int itemId)
    {
        // One number encodes the slot: the last digit is the item position and the rest is the
        // reserve set, e.g. 23 gives setItemId 3 and setReserveId 2.
        setItemId = itemId % 10;
        setReserveId = itemId / 10;

        //リストのサイズがちがなかったら初期化
        if (motimonoListIndex == null || motimonoListIndex.Length != UMA_CONST.ITEM_DATA.Count)
        {
            // Reallocated only when the table size changed; old contents past motimonoListSize are
            // ignored.
            motimonoListIndex = new int[UMA_CONST.ITEM_DATA.Count];
        }

        motimonoListSize = 0;

        for (int i = 0; i < UMA_CONST.ITEM_DATA.Count; i++)
        {
            bool itemFlag = false;

            // Position 0 offers items whose TYPE value is 1, and other positions offer TYPE 2 or
            // higher; in both cases the saved count has to be at least 1.
            if (setItemId == 0)//備え付け以外の持ち物なら
            {
                if (UMA_CONST.ITEM_DATA[i].value[(int)UMA_CONST.ITEM_DATA_VALUE.TYPE] == 1)
                {
                    itemFlag = true;
                }
            }
            else//備え付けのもちものなら
            {
                if (UMA_CONST.ITEM_DATA[i].value[(int)UMA_CONST.ITEM_DATA_VALUE.TYPE] >= 2)
                {
                    itemFlag = true;
                }
            }

            if (itemFlag)
            {
                if (UmaManager.saveData.itemNum[i] >= 1)
                {
                    motimonoListIndex[motimonoListSize] = i;
                    motimonoListSize++;
                }
            }
        }

        // Opened only after the list is built, since OpenDialog sizes its pages from
        // motimonoListSize.
        OpenDialog(UMA_CONST.DIALOG_TYPE.ITEM_SELECT);
    }

    //前のボタン
    public void PrevMotimonoPage()
    {
        soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
        pageNum--;

        if (pageNum < 0)
        {
            pageNum = pageAllNum;
        }
        SetMotimonoPage();
    }

    //次のボタン
    public void NextMotimonoPage()
    {
        soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
        pageNum++;
        if (pageNum > pageAllNum)
        {
            pageNum = 0;
        }
        SetMotimonoPage();
    }

    //----------------------------------------
    //お土産
    //持っている物のリストの表示
    //みやげの場合、方が０ならセットしない
    public void SettOmiyageIndex()
    {
        //リストのサイズがちがなかったら初期化
        if (omiyageListIndex == null || omiyageListIndex.Length != UMA_CONST.OMIYAGE_DATA.Count)
        {
            // Same reuse rule as the carried-item list.
            omiyageListIndex = new int[UMA_CONST.OMIYAGE_DATA.Count];
        }

        omiyageListSize = 0;

        for (int i = 0; i < UMA_CONST.OMIYAGE_DATA.Count; i++)
        {
            // Listed when the count is positive, in OMIYAGE_DATA order.
            if (UmaManager.saveData.omiyageNum[i] >= 1)
            {
                Debug.Log("itemNum" + i + " " + UmaManager.saveData.omiyageNum[i]);
                omiyageListIndex[omiyageListSize] = i;
                omiyageListSize++;
            }
        }
    }

    public void SetOmiyagePage()
    {
        if (pageAllNum == 0)
        {
            baseDailog[(int)BASE_DIALOG.PRESENT].transform.Find("NextButton").GetComponent<Image>().enabled = false;
            baseDailog[(int)BASE_DIALOG.PRESENT].transform.Find("PrevButton").GetComponent<Image>().enabled = false;
        }
        else
        {
            baseDailog[(int)BASE_DIALOG.PRESENT].transform.Find("NextButton").GetComponent<Image>().enabled = true;
            baseDailog[(int)BASE_DIALOG.PRESENT].transform.Find("PrevButton").GetComponent<Image>().enabled = true;
        }

        string itemPath = "Omiyage/souvenir_";

        if (pageDataNum == 0)
        {
            Text want = baseDailog[(int)BASE_DIALOG.PRESENT].transform.Find("NotItem").GetComponent<Text>();
            want.text = "アイテムをもっていないみたい";

            //表示をぜんぶ消す
            for (int i = 0; i < omiyageIconList.Length; i++)
            {
                omiyageIconList[i].SetActive(false);
            }
        }
        else
        {
            Text want = baseDailog[(int)BASE_DIALOG.PRESENT].transform.Find("NotItem").GetComponent<Text>();
            want.text = string.Empty;

            for (int i = 0; i < omiyageIconList.Length; i++)
            {
                // Four per page, matching the page count set for PRESENT in OpenDialog and the
                // selection arithmetic in CloseDialog.
                int nowItemIndex = pageNum * 4 + i;

                if (nowItemIndex < pageDataNum)
                {
                    int itemId = omiyageListIndex[nowItemIndex];
                    omiyageIconList[i].SetActive(true);
                    SetIcon(omiyageIconList[i], "Icon", itemPath, itemId);

                    string itemText = UMA_CONST.OMIYAGE_DATA[itemId].text.Replace("\n", string.Empty);

                    Text itemTextView = omiyageIconList[i].transform.Find("Text").GetComponent<Text>();
                    itemTextView.text = "【" + UMA_CONST.OMIYAGE_DATA[itemId].name + "】\n" + itemText;
                    Text itemNumber = omiyageIconList[i].transform.Find("ItemNumber").GetComponent<Text>();
                    itemNumber.text = UmaManager.saveData.omiyageNum[itemId].ToString();
                }
                else
                {
                    SetIcon(omiyageIconList[i], "Icon", null, i);
                    omiyageIconList[i].SetActive(false);
                }
            }
        }

        omiyagePageNum.text = (pageNum + 1) + " / " + (pageAllNum + 1);
    }

    //前のボタン
    public void PrevOmiyagePage()
    {
        soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
        pageNum--;

        if (pageNum < 0)
        {
            pageNum = pageAllNum;
        }
        SetOmiyagePage();
    }

    //次のボタン
    public void NextOmiyagePage()
    {
        soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
        pageNum++;
        if (pageNum > pageAllNum)
        {
            pageNum = 0;
        }
        SetOmiyagePage();
    }

    //チュートリアル
    //-----------------
    private void SetTutoprialPage()
    {
        // Only the tutorial object at pageNum stays active.
        for (int i = 0; i < tutoriallist.Length; i++)
        {
            if (i == pageNum)
            {
                tutoriallist[i].SetActive(true);
            }
            else
            {
                tutoriallist[i].SetActive(false);
            }
        }
        tutorialPageNum.text = (pageNum + 1) + " / " + (pageAllNum + 1);
    }

    //前のボタン
    public void PrevTutorialPage()
    {
        soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
        pageNum--;

        if (pageNum < 0)
        {
            pageNum = pageAllNum;
        }
        SetTutoprialPage();
    }

    //次のボタン
    public void NextTutorialPage()
    {
        soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
        pageNum++;
        if (pageNum > pageAllNum)
        {
            pageNum = 0;
        }
        SetTutoprialPage();
    }

    public void OptionClick()
    {
        soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
        OpenDialog(UMA_CONST.DIALOG_TYPE.OPTION);
    }

    public void WebHelpClick()
    {
        soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
        // Leaves this scene for the scene named Web.
        SceneManager.LoadScene("Web");
    }

    public void TutorialClick()
    {
        soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
        // helpFlag is set here and cleared when the tutorial closes.
        helpFlag = true;
        OpenDialog(UMA_CONST.DIALOG_TYPE.TUTORIAL);
    }

    //プレゼント
    public void PresentClick()
    {
        soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
        // Reopens with the omiyageUmaType stored by OpenMessageDialogFriend.
        OpenDialog(UMA_CONST.DIALOG_TYPE.PRESENT);

    }




    //ダイアログをとじる

    /// <summary>
    /// とじるときの処理
    /// </summary>
    /// <param name="flag">押されたボタンの番号　１番から</param>
    public void CloseDialog(int flag)
    {
        // flag is the pressed button: 1 and up pick an entry or confirm, 0 cancels, and the item
        // picker treats negative numbers as removal.
        switch (dialogType)
        {
            case UMA_CONST.DIALOG_TYPE.OMOIDE_SYOUSAI:
                Debug.Log("CANSEL03");
                soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.CANSEL));
                // Returns to the list the detail came from, using omoideType - 1 as the offset,
                // and reopens it at omoidePrevPageNum.
                OpenDialog(UMA_CONST.DIALOG_TYPE.OMOIDE_SNAP + (omoideType - 1));
                break;
            case UMA_CONST.DIALOG_TYPE.OMOIDE_SNAP:
            case UMA_CONST.DIALOG_TYPE.OMOIDE_UMA:
            case UMA_CONST.DIALOG_TYPE.OMOIDE_OMIYAGE:
            case UMA_CONST.DIALOG_TYPE.OMOIDE_TAKARAMONO:
            case UMA_CONST.DIALOG_TYPE.OMOIDE_MOTIMONO:
                Debug.Log("CANSEL04");
                soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.CANSEL));
                // Any memory list goes back to the top menu.
                OpenDialog(UMA_CONST.DIALOG_TYPE.OMOIDE_TOP);
                break;

            case UMA_CONST.DIALOG_TYPE.BUYITEM:
                if (flag == 1)
                {
                    soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));

                    //コインが足りるか？
                    if (UmaManager.saveData.umaCoin < UMA_CONST.ITEM_DATA[buyItemId].value[(int)UMA_CONST.ITEM_DATA_VALUE.PRICE])
                    {
                        // Coins are checked against PRICE first, then CheckItemNum for one unit;
                        // either failure replaces the shop panel with a message.
                        OpenMessageDialog(UmaManager.GetMessage(UMA_CONST.MESSAGE_ID.SHOP_NOT_COIN, 0));
                    }
                    //所持数以下か？
                    else if (!UmaManager.saveData.CheckItemNum(buyItemId, 1))
                    {
                        OpenMessageDialog(UmaManager.GetMessage(UMA_CONST.MESSAGE_ID.SHOP_NOT_ITEM, 0));
                    }
                    else
                    {
                        //コインをへらす
                        UmaManager.saveData.BuyItem(buyItemId
                            , 1, UMA_CONST.ITEM_DATA[buyItemId].value[(int)UMA_CONST.ITEM_DATA_VALUE.PRICE]);
                        // The canvas is closed here, then OpenMessageDialog below enables it again
                        // for the purchase message.
                        dialogCanvas.enabled = false;

                        //チュートリアル
                        if ((UmaManager.saveData.gameState / 100 % 10 == 0) && (UMA_CONST.ITEM_DATA[buyItemId].value[(int)UMA_CONST.ITEM_DATA_VALUE.TYPE] == 1))
                        {
                            // When the hundreds digit of gameState is 0 and a TYPE-1 item was
                            // bought, SetGameState(100, 1) is called; e.g. 1023 / 100 % 10 is 0.
                            UmaManager.saveData.SetGameState(100, 1);
                        }

                        OpenMessageDialog(UmaManager.GetMessage(UMA_CONST.MESSAGE_ID.SHOP_PURCHASE, 0));
                    }
                }
                else
                {
                    soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.CANSEL));
                    dialogCanvas.enabled = false;
                }
                break;

            case UMA_CONST.DIALOG_TYPE.ITEM_SELECT:
                if (flag >= 1)
                {//アイテムを持って行っている
                    // Button numbers are one-based within the page, so button 2 on page 1 picks
                    // entry DIALOG_PAGE_MOTIMONO + 1.
                    int sortIndex = pageNum * UMA_CONST.DIALOG_PAGE_MOTIMONO + (flag - 1);

                    UmaManager.saveData.setReserveItem(motimonoListIndex[sortIndex]
                        , setItemId, setReserveId);

                    soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));

                }
                else if (flag <= -1)//アイテムを外した
                {
                    soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.CANSEL));
                    // Writing 0 empties the slot, which TANSAKU_PORCH draws as a disabled image.
                    UmaManager.saveData.setReserveItem(0, setItemId, setReserveId);
                }
                else//何も持って行っていない
                {
                    soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.CANSEL));
                }
                // Every outcome returns to the porch, which redraws the slots from the save data.
                OpenDialog(UMA_CONST.DIALOG_TYPE.TANSAKU_PORCH);
                break;

            case UMA_CONST.DIALOG_TYPE.PRESENT:
                if (flag >= 1)
                {
                    soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.OK));
                    // Button k on page p picks entry p * 4 + k - 1 of the souvenir list built when
                    // PRESENT opened.
                    int sortIndex = pageNum * 4 + (flag - 1);
                    UmaManager.saveData.SetDenpaData(omiyageUmaType, omiyageListIndex[sortIndex]);

                    // The gift goes to omiyageUmaType, the friend from the last
                    // OpenMessageDialogFriend call.
                    OpenMessageDialog(UmaManager.GetMessage(UMA_CONST.MESSAGE_ID.FRIEND_PRESENT, omiyageUmaType));

                    UmaManager.saveData.presentType[omiyageUmaType] = omiyageListIndex[sortIndex];


                }
                else
                {
                    soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.CANSEL));
                    dialogCanvas.enabled = false;
                }
                break;

            case UMA_CONST.DIALOG_TYPE.DENPA://お知らせ

                if (flag >= 1)
                {
                    // j counts shown slots in the same order as the DENPA panel, so button flag
                    // maps to the slot at which j equals flag - 1.
                    int j = 0;

                    //状態を見て文字列とアイテムをアクセス
                    for (int i = 0; i < UMA_CONST.DENPA_MAX; i++)
                    {
                        bool getFlag = false;
                        bool adFlag = false;

                        if (UmaManager.saveData.denpaData.denpaState[i] == (int)UMA_CONST.DENPA_STATE.AD_DENPA)
                        {
                            getFlag = true;
                            adFlag = true;
                        }

                        else if (UmaManager.saveData.denpaData.denpaState[i] == (int)UMA_CONST.DENPA_STATE.NORMAL_DENPA)
                        {
                            getFlag = true;
                        }
                        // Set on every pass, whatever the slot's state.
                        UmaManager.saveData.denpaCheckFlag = true;

                        if (getFlag)
                        {
                            if (j == flag - 1)
                            {
                                bool changeFlag = true;
                                int getItemId = UmaManager.saveData.denpaData.getItem[i];
                                // Coins are refused when the sum would exceed HAVING_UMACOIN_MAX,
                                // while reaching the cap exactly is allowed; other items defer to
                                // CheckItemNum with the received count, and id 0 is accepted
                                // unchecked.
                                if (getItemId == UMA_CONST.UMACOIN_ITEM_ID)
                                {
                                    //999,999こえたら取得をやめる

                                    if ((UmaManager.saveData.umaCoin + UmaManager.saveData.denpaData.getItemNum[i])
                                        > UMA_CONST.HAVING_UMACOIN_MAX)
                                    {
                                        changeFlag = false;
                                    }
                                }
                                else if(getItemId > 0)//持ち物を獲得めっせ
                                {
                                    changeFlag = UmaManager.saveData.CheckItemNum(getItemId, UmaManager.saveData.denpaData.getItemNum[i]);
                                }

                                if (changeFlag)
                                {
                                    //ここに入るのはデンパに反応しただけのとき
                                    if (!adFlag)
                                    {
                                        // Normal slots are collected at once; slot 0 uses the
                                        // system denpa message.
                                        UmaManager.saveData.GetDenpaData(i);

                                        if (i == 0)
                                        {
                                            OpenMessageDialog(UmaManager.GetSystemDenpaMessage(i));
                                        }
                                        else
                                        {
                                            OpenMessageDialog(UmaManager.GetMessage(UMA_CONST.MESSAGE_ID.FRIEND_KOUKOKU, i));
                                        }
                                    }
                                    else//ここに入るのは広告の時だけ
                                    {
                                        // Ad slots are not collected here: a zero-height message
                                        // holds the canvas while the ad plays, and FinishUnityAds
                                        // collects the slot.
                                        OpenMessageDialog(UMA_CONST.DIALOG_HIDDEN_WORD);

                                        ShowUnityAds(UnityAdsZoneId.RewardVideo, i);

                                    }
                                }
                                else
                                {
                                    if (getItemId == UMA_CONST.UMACOIN_ITEM_ID)
                                    {
                                        OpenMessageDialog(UmaManager.GetMessage(UMA_CONST.MESSAGE_ID.GET_NOT_COIN, 0));
                                    }
                                    else
                                    {
                                        OpenMessageDialog(UmaManager.GetMessage(UMA_CONST.MESSAGE_ID.GET_NOT_ITEM, 0));
                                    }
                                }

                                // Stops after the matching slot so that one slot is handled per
                                // press.
                                break;
                            }
                            else
                            {
                                j++;
                            }
                        }
                    }
                }
                else
                {
                    soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.CANSEL));
                    dialogCanvas.enabled = false;
                }
                break;

                case UMA_CONST.DIALOG_TYPE.OPTION:

                    // Closing the option panel opens the HELP panel rather than closing the
                    // canvas.
                    soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.CANSEL));
                    OpenDialog(UMA_CONST.DIALOG_TYPE.HELP);
                    break;

            case UMA_CONST.DIALOG_TYPE.TUTORIAL:
                soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.CANSEL));
                dialogCanvas.enabled = false;
                // Clears the flag set by TutorialClick.
                helpFlag = false;
                break;

            default:
                Debug.Log("default");
                soundManager.PlaySE(SoundConst.SOUND_CONST.GetSoundName(SoundConst.SOUND_CONST.SOUND_ID.CANSEL));
                // Plain panels just close; the MESSAGE and TANSAKU_PORCH types also update state
                // below.
                dialogCanvas.enabled = false;

                if (dialogType == UMA_CONST.DIALOG_TYPE.MESSAGE)
                {
                    UmaManager.saveData.denpaCheckFlag = true;
                }

                //遊び方が最初に表示されたので、次をセットしに行く。
                else if (dialogType == UMA_CONST.DIALOG_TYPE.TANSAKU_PORCH)
                {
                    // When the thousands digit of gameState is 0 and any of reserveItem 0, 3 or 6
                    // is set, SetGameState(1000, 1) is called, the check time is updated,
                    // debugTravelFlag is raised and the Load scene starts.
                    if (UmaManager.saveData.gameState / 1000 % 10 == 0)
                    {
                        if (UmaManager.saveData.umaAction.reserveItem[0] != 0
                            || UmaManager.saveData.umaAction.reserveItem[3] != 0
                            || UmaManager.saveData.umaAction.reserveItem[6] != 0)
                        {
                            UmaManager.saveData.SetGameState(1000, 1);
                            UmaManager.saveData.UpdateUmaCheckTime();

                            //ロードに行くのを示すフラグ
                            UmaManager.debugTravelFlag = true;

                            SceneManager.LoadScene("Load");
                        }
                    }
                }
                break;
        }
    }

    //ズームダイアログ
    //-----------------
    //アイテムをGetする

    //必要なものを渡して処理をするだけ
    public void SetScrollSnap(GameObject iconBase, string itemPath, int itemId, bool sanpFlag = false)
    {
        // The scroll view's Image is faded out first, so it shows only for the scrolling snaps
        // below.
        GameObject scrollSnap = iconBase.transform.Find("ScrollSnap").gameObject;

        Image scrollSnapImage = scrollSnap.GetComponent<Image>();
        scrollSnapImage.color = new Color(1, 1, 1, 0);

        if (sanpFlag)
        {
            //縦長のスナップだけスクロール表示にする
            if (241 <= itemId && itemId <= 243)
            {
                // Snap ids 241 to 243 swap the fixed Snap image for the scrollable copy inside
                // ScrollSnap/Content.
                Image icon = iconBase.transform.Find("Snap").GetComponent<Image>();
                icon.color = new Color(1, 1, 1, 0);

                if (itemPath != null)
                {
                    scrollSnapImage.color = new Color(1, 1, 1, 1);
                    GameObject content = scrollSnap.transform.Find("Content").gameObject;

                    Image icon_s = content.transform.Find("Snap").GetComponent<Image>();
                    if (icon_s.sprite != null)
                    {
                        icon_s.sprite = null;
                    }
                    icon_s.color = new Color(1, 1, 1, 1);
                    icon_s.sprite = Resources.Load<Sprite>(itemPath);
                }

                ScrollRect scrollRect = scrollSnap.GetComponent<ScrollRect>();
                // 0 puts a ScrollRect at the bottom of its content; id 243 instead opens at a
                // fixed intermediate position.
                scrollRect.verticalNormalizedPosition = 0.0f;

                if (itemId == 243)
                {
                    scrollRect.verticalNormalizedPosition = 0.5873f;
                }
            }
        }
    }

    //ズームするサムネのパスを取得
    public string SetSnapThumbPath(string itemPath, int itemId)
    {
        // Ids 241 to 243 get _02 appended to the path; other ids return it unchanged.
        string retString = itemPath;
        if (241 <= itemId && itemId <= 243)
        {
            retString = itemPath + "_02";
        }

        return retString;
    }

    //-----------
    //リロード防止処理
    public bool CheckReloadAvoidance()
    {
        Debug.Log("■CheckReloadAvoidance()" + dialogType + "," + baseDailog[(int)BASE_DIALOG.OMOIDE_ONE].activeSelf);
        // True when a snap detail or the single-snap panel is showing, or when an ad is playing.
        bool retFlag = false;

        if (CheckOpenDialog())
        {
            if (omoideType == 1 && dialogType == UMA_CONST.DIALOG_TYPE.OMOIDE_SYOUSAI &&
                baseDailog[(int)BASE_DIALOG.OMOIDE_ONE].activeSelf)
            {
                retFlag = true;
            }

            if (baseDailog[(int)BASE_DIALOG.ONE_SNAP].activeSelf)
            {
                retFlag = true;
            }
        }

        if (adMovieFlag)
        {
            retFlag = true;
        }
        return retFlag;
    }



    //オプション
    //初期設定
    public void SetOptionList()
    {
        // Held false while the widgets are assigned below and set back to true afterwards.
        ChangeFlag = false;
        Debug.Log("Dialog.SetOptionList() " +
            soundManager.BgmMuteFlag + "," +
            soundManager.SeMuteFlag + "," +
            soundManager.BgmVolume + "," +
            soundManager.SeVolume);

        // Reads all four values from SoundManager so the panel matches the current settings.
        Toggle bgmMute = optionList[BgmMute].GetComponent<Toggle>();
        bgmMute.isOn = soundManager.BgmMuteFlag;
        Toggle seMute = optionList[SeMute].GetComponent<Toggle>();
        seMute.isOn = soundManager.SeMuteFlag;
        Scrollbar bgmVol = optionList[BgmVol].GetComponent<Scrollbar>();
        bgmVol.value = soundManager.BgmVolume;
        Scrollbar seVol = optionList[SeVol].GetComponent<Scrollbar>();
        seVol.value = soundManager.SeVolume;

        ChangeFlag = true;
    }

    //入力処理
    public void OptionChangeSound(int type = -1)
    {
        // type selects the widget as in optionList; each change goes straight to SoundManager and
        // is saved under its own field, and other numbers do nothing.
        if (ChangeFlag)
        {
            Debug.Log("OptionChangeSound() " + type);
            switch (type)
            {
                case 0://BGM音量

                    Scrollbar bgmVol = optionList[BgmVol].GetComponent<Scrollbar>();
                    soundManager.BgmVolume = bgmVol.value;
                    UmaManager.saveData.UpdateSaveData(UmaManager.SaveData.SAVE_DATA_NAME.BGM_VOLUME);
                    break;

                case 1://SE音量
                    Scrollbar seVol = optionList[SeVol].GetComponent<Scrollbar>();
                    soundManager.SeVolume = seVol.value;
                    UmaManager.saveData.UpdateSaveData(UmaManager.SaveData.SAVE_DATA_NAME.SE_VOLUME);
                    break;

                case 2://BGMミュート
                    Toggle bgmMute = optionList[BgmMute].GetComponent<Toggle>();
                    soundManager.BgmMuteFlag = bgmMute.isOn;
                    UmaManager.saveData.UpdateSaveData(UmaManager.SaveData.SAVE_DATA_NAME.BGM_MUTE_FLAG);
                    break;

                case 3://SEミュート
                    Toggle seMute = optionList[SeMute].GetComponent<Toggle>();
                    soundManager.SeMuteFlag = seMute.isOn;
                    UmaManager.saveData.UpdateSaveData(UmaManager.SaveData.SAVE_DATA_NAME.SE_MUTE_FLAG);
                    break;
            }
        }
    }


    private void ShowUnityAds(UnityAdsZoneId zone, int umaType)
    {
        // Only slots still in AD_DENPA can play an ad; otherwise a fixed message appears and the
        // flag is cleared.
        if (UmaManager.saveData.denpaData.denpaState[umaType] == (int)UMA_CONST.DENPA_STATE.AD_DENPA)
        {
            UnityAdsManager unityAdsManager = SingletonMonoBehaviour<UnityAdsManager>.Instance;
            if (!unityAdsManager.IsUnityAdsStatus(UnityAdsZoneId.DefaultZone))
            {
                OpenMessageDialog("コウコクをみられないみたい2");
                adMovieFlag = false;
            }
            else
            {
                // The slot and adMovieFlag are set before ShowAd, so the callbacks and
                // CheckReloadAvoidance see them.
                koukokuUmaType = umaType;
                adMovieFlag = true;
                // Registers this class's finish, skip and failed handlers, each of which clears
                // adMovieFlag.
                unityAdsManager.SetResultAds(FinishUnityAds, SkipUnityAds, FailedUnityAds);
                unityAdsManager.ShowAd(zone);
            }
        }
        else
        {
            OpenMessageDialog("コウコクをみられないみたい");
            adMovieFlag = false;
        }
    }

    private void SkipUnityAds()
    {
        // A skipped ad grants nothing, so the slot stays uncollected.
        OpenMessageDialog("スキップきいた");
        adMovieFlag = false;
    }

    private void FinishUnityAds()
    {
        Debug.Log("★DialogManager 広告再生終了");
        string message = string.Empty;

        // Slot 0 uses the system denpa message and other slots the friend message.
        if (koukokuUmaType == 0)
        {
            message = UmaManager.GetSystemDenpaMessage(koukokuUmaType);
        }
        else
        {
            message = UmaManager.GetMessage(UMA_CONST.MESSAGE_ID.FRIEND_KOUKOKU, koukokuUmaType);
        }
        // The reward is collected only here, after the ad finishes.
        UmaManager.saveData.GetDenpaData(koukokuUmaType);
        OpenMessageDialog(message);

        UmaManager.saveData.denpaCheckFlag = true;
        adMovieFlag = false;
    }
    private void FailedUnityAds()
    {
        // Like a skip, a failure leaves the slot uncollected.
        OpenMessageDialog("コウコクのサイセイにシッパイした…");
        adMovieFlag = false;
    }



    public void TweetSnap()
    {
        //Resourcesから直接画像データパスとってくる
        Sprite snapSprite = Resources.Load<Sprite>("Snap/snap_" + GameManager.ZeroNumber(tweetSnapId, 4));
        // Uses tweetSnapId from the last snap detail or ONE_SNAP panel and shares the loaded
        // sprite through a coroutine run on this component.
        StartCoroutine(TwitterManager.SocialImageShare(snapSprite, "#UMAシャッター", string.Empty));
    }
}
