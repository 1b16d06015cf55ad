/*
 * Builds each of the five registered scenes in code: every builder creates its objects and assigns
 * the fields the game scripts read. Node finds or makes an object at a slash path, and Ui finds or
 * adds one component there. List makes numbered items with child parts, and Field sets a field by
 * reflection, private ones included. Every builder starts with a SoundManager object, and Home and
 * Shop share the Dialog builder. Dialog deactivates all its panels last, so Show lists none of
 * them until a script turns one on.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects and gives the scripts their fields, as the scene files would.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These names are the ones given to SceneManager.LoadScene, such as "Title" in Host.Boot.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("Title", Title);
        Engine.RegisterScene("Home", Home);
        Engine.RegisterScene("Shop", Shop);
        Engine.RegisterScene("Load", Load);
        Engine.RegisterScene("Web", Web);
    }

    // A child at an "a/b" path under parent (made where missing), or a root when parent is null.
    static GameObject Node(GameObject parent, string path)
    {
        // Walks the path one part at a time, reusing a child of that name and making one where it
        // is missing. Node(main, "Stones/Stone1") finds or makes Stones, then Stone1 under it.
        // With a null parent there is nothing to search, so the first part is always a new root.
        GameObject node = parent;
        foreach (string part in path.Split('/'))
        {
            Transform found = node?.transform.Find(part);
            if (found == null)
            {
                GameObject made = new GameObject(part);
                // false keeps the new object's local position, rotation and scale rather than its
                // world values.
                made.transform.SetParent(node?.transform, false);
                node = made;
            }
            else
            {
                node = found.gameObject;
            }
        }
        return node;
    }

    static T Ui<T>(GameObject parent, string path) where T : Component, new()
    {
        GameObject node = Node(parent, path);
        // Returns the T already on the node or adds one. Two calls on one path, like ScrollSnap's
        // Image and ScrollRect, therefore put both components on the same object.
        return node.GetComponent<T>() ?? node.AddComponent<T>();
    }

    // Sets a field the scene gives a script, private serialized ones too.
    static void Field(object script, string name, object value)
    {
        // A name the script does not declare makes GetField return null, and SetValue then throws.
        script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
    }

    static void Sound()
    {
        // Each scene adds its own SoundManager. SoundManager.Awake returns early when
        // CheckInstance fails, so only the instance that passes sets up audio and survives scene
        // loads.
        Node(null, "SoundManager").AddComponent<SoundManager>();
    }

    static GameObject[] List(GameObject parent, string name, int count, params string[] parts)
    {
        // Numbers start at 1: List(x, "Friend", 3, "Image") gives Friend1 to Friend3, each with an
        // Image child. Parts ending in Text or Number get a Text and all others an Image, so
        // "ItemNumber/Kakeru" puts an Image under ItemNumber's Text.
        return Enumerable.Range(1, count).Select(i =>
        {
            GameObject item = Node(parent, name + i);
            foreach (string part in parts)
            {
                if (part.EndsWith("Text") || part.EndsWith("Number"))
                {
                    Ui<Text>(item, part);
                }
                else
                {
                    Ui<Image>(item, part);
                }
            }
            return item;
        }).ToArray();
    }

    static void Title()
    {
        Sound();
        GameObject canvas = Node(null, "TitleCanvas");
        GameObject walker = Node(null, "Walker");
        Ui<Image>(walker, "Image");
        walker.SetActive(false);
        Image flash = Ui<Image>(canvas, "FlashPanel");
        Image flash2 = Ui<Image>(canvas, "Flash2Panel");
        flash.enabled = flash2.enabled = false;

        TitleMain title = Node(null, "TitleMain").AddComponent<TitleMain>();
        Field(title, "walkObject", walker);
        Field(title, "parentAsobi", Node(canvas, "Asobi"));
        // Loads nine sprites, Title/walk_000 to Title/walk_008, since ZeroNumber pads i to three
        // digits.
        Field(title, "walkImage", Enumerable.Range(0, 9).Select(i => Resources.Load<Sprite>("Title/walk_" + GameManager.ZeroNumber(i, 3))).ToArray());
        Field(title, "FlashPanel", flash);
        Field(title, "Flash2Panel", flash2);
    }

    static void Home()
    {
        Sound();
        HomeMain home = Node(null, "HomeMain").AddComponent<HomeMain>();
        GameObject main = Node(home.gameObject, "MainCanvas");
        main.AddComponent<Animator>();
        home.nowCoinNumber = Ui<Text>(main, "CoinNumber");
        home.guardImage = Ui<Image>(main, "GuardImage").gameObject;
        // The debug canvas starts disabled, so Show stops at it.
        home.debugCanvas = Ui<Canvas>(home.gameObject, "DebugCanvas");
        home.debugCanvas.enabled = false;
        home.debugText = Ui<Text>(home.debugCanvas.gameObject, "DebugText");

        HomeBackManager back = Ui<HomeBackManager>(main, "HomeBack");
        back.jarKun = Ui<Image>(back.gameObject, "JarKun").gameObject;
        // Friend1 to Friend3 line up with friendList[0] to [2], which InitHomeBack shows by bit.
        back.friendList = List(back.gameObject, "Friend", 3, "Image");
        // Makes MINING_MAX stones under Stones; ViewMiningStone shows the first miningFlag of
        // them.
        back.miningStone = List(back.gameObject, "Stones/Stone", Const.UMA_CONST.MINING_MAX);
        home.backManager = back.gameObject;
        home.dialogManager = Dialog();

        Node(null, "UnityAdsManager").AddComponent<UnityAdsManager>();
    }

    static GameObject Dialog()
    {
        // Each call makes a new DialogManager root, so Home and Shop each build their own.
        DialogManager dialog = Node(null, "DialogManager").AddComponent<DialogManager>();
        Canvas canvas = dialog.dialogCanvas = Ui<Canvas>(dialog.gameObject, "DialogCanvas");
        canvas.enabled = false;
        GameObject c = canvas.gameObject;
        Ui<RectTransform>(c, "DialoFlame");
        Ui<Image>(c, "Friend").gameObject.SetActive(false);
        dialog.messageText = Ui<Text>(c, "MessageText").gameObject;
        Node(dialog.messageText, "PresentButton");

        // This order fixes every panels[n] below: 1 OmoideList, 2 OmoideOne, 3 ShopItem, 4
        // TansakuPorch, 5 MotimonoList, 6 OneSnap, 7 Tutorial, 9 Denpa, 10 Present, 11 GetOmiyage,
        // 12 Option. Inserting a name shifts all of them.
        GameObject[] panels = "OmoideTop OmoideList OmoideOne ShopItem TansakuPorch MotimonoList OneSnap Tutorial Help Denpa Present GetOmiyage Option"
            .Split(' ').Select(name => Node(c, name)).ToArray();
        dialog.baseDailog = panels;

        // OMOIDE_LIST
        Ui<Image>(panels[1], "TitleImage");
        dialog.omoidePageNum = Ui<Text>(panels[1], "PageNumber");
        dialog.omoideIconList = List(panels[1], "Icon", 9, "Icon", "Snap", "ItemNumber", "ItemNumber/Kakeru");
        // OMOIDE_ONE and ONE_SNAP
        foreach (GameObject snap in new[] { panels[2], panels[6] })
        {
            Ui<Image>(snap, "Snap");
            Ui<Image>(snap, "TweetButton");
            Ui<Image>(snap, "ScrollSnap");
            // Ui finds the ScrollSnap node made just above and adds a ScrollRect beside its Image.
            Ui<ScrollRect>(snap, "ScrollSnap");
            Ui<Image>(snap, "ScrollSnap/Content/Snap");
        }
        foreach (string part in new[] { "TitleImage", "Icon", "TextFlame" })
        {
            Ui<Image>(panels[2], part);
        }
        Ui<Text>(panels[2], "TextFlame/Text");
        Ui<Text>(panels[6], "Text");
        Ui<Image>(panels[6], "TitleImage/Image");
        Ui<Image>(panels[6], "TitleImage/Image02");
        // SHOP_ITEM
        Ui<Text>(panels[3], "TextFlame/Text");
        Ui<Image>(panels[3], "BuyIcon/Icon");
        Ui<Text>(panels[3], "BuyIcon/CoinNumber");
        // TANSAKU_PORCH
        for (int i = 1; i <= 3; i++)
        {
            for (int j = 1; j <= 3; j++)
            {
                // Builds a three by three grid: TansakuSet1 to TansakuSet3, each holding
                // Item1Button to Item3Button with an Icon.
                Ui<Image>(panels[4], "TansakuSet" + i + "/Item" + j + "Button/Icon");
            }
        }
        // MOTIMONO_LIST and PRESENT
        foreach (GameObject list in new[] { panels[5], panels[10] })
        {
            Ui<Image>(list, "NextButton");
            Ui<Image>(list, "PrevButton");
            Ui<Text>(list, "NotItem");
        }
        Node(panels[5], "CloseButton");
        Node(panels[5], "RemoveButton");
        dialog.motimonoPageNum = Ui<Text>(panels[5], "PageNumber");
        dialog.motimonoIconList = List(panels[5], "Item", 4, "Icon", "Text", "ItemNumber");
        dialog.omiyagePageNum = Ui<Text>(panels[10], "PageNumber");
        dialog.omiyageIconList = List(panels[10], "Item", 4, "Icon", "Text", "ItemNumber");
        // TUTORIAL
        dialog.tutoriallist = Enumerable.Range(1, 3).Select(i => Ui<Image>(panels[7], "Page" + i).gameObject).ToArray();
        foreach (GameObject page in dialog.tutoriallist)
        {
            // The sprite path follows the page name, so Page1 loads Tutorial/Page1.
            page.GetComponent<Image>().sprite = Resources.Load<Sprite>("Tutorial/" + page.name);
        }
        dialog.tutorialPageNum = Ui<Text>(panels[7], "PageNumber");
        // DENPA
        Ui<Text>(panels[9], "NotItem");
        dialog.denpaIconList = List(panels[9], "Denpa", 4, "Icon", "Text", "ItemNumber");
        // GET_OMIYAGE
        dialog.getOmiyageList = List(panels[11], "Get", 4, "Icon");
        dialog.getOmiyageStamp = Ui<Image>(panels[11], "Stamp").gameObject;
        // OPTION: each bound to OptionChangeSound with its index
        Scrollbar bgm = Ui<Scrollbar>(panels[12], "BgmVolume");
        Scrollbar se = Ui<Scrollbar>(panels[12], "SeVolume");
        Toggle bgmMute = Ui<Toggle>(panels[12], "BgmMute");
        Toggle seMute = Ui<Toggle>(panels[12], "SeMute");
        // Listener indexes 0 to 3 follow the order of optionList below. A Host set on one of these
        // controls fires its listener with that index.
        bgm.onValueChanged.AddListener(v => dialog.OptionChangeSound(0));
        se.onValueChanged.AddListener(v => dialog.OptionChangeSound(1));
        bgmMute.onValueChanged.AddListener(v => dialog.OptionChangeSound(2));
        seMute.onValueChanged.AddListener(v => dialog.OptionChangeSound(3));
        dialog.optionList = new Component[] { bgm, se, bgmMute, seMute }.Select(o => o.gameObject).ToArray();

        foreach (GameObject panel in panels)
        {
            panel.SetActive(false);
        }
        return dialog.gameObject;
    }

    static void Shop()
    {
        Sound();
        ShopMain shop = Node(null, "ShopMain").AddComponent<ShopMain>();
        GameObject main = Node(shop.gameObject, "MainCanvas");
        Ui<Image>(main, "NextButton");
        Ui<Image>(main, "PrevButton");
        shop.nowCoinNumber = Ui<Text>(main, "CoinNumber");
        shop.shopPageNumber = Ui<Text>(main, "PageNumber");
        // Makes nine shop slots, BuyIcon1 to BuyIcon9, each with an Icon image and a CoinNumber
        // text.
        shop.buyIconList = List(main, "BuyIcon", 9, "Icon", "CoinNumber");
        shop.dialogManager = Dialog();
    }

    static void Load()
    {
        Sound();
        LoadMain load = Node(null, "LoadMain").AddComponent<LoadMain>();
        GameObject jar = Node(null, "JarKun");
        // MoveCharaManager on JarKun sets this Image's sprite in InitCharacter2.
        jar.AddComponent<Image>();
        jar.AddComponent<Button>();
        jar.AddComponent<MoveCharaManager>();
        load.jarKun = jar;
        // A null parent makes TitleA a root.
        load.titleA = Ui<Image>(null, "TitleA").gameObject;
        load.titleA.GetComponent<Image>().sprite = Resources.Load<Sprite>("Title/title_a");
    }

    static void Web()
    {
        Sound();
        GameObject web = Node(null, "Web");
        web.AddComponent<WebviewManager>();
        // WebviewManager and WebMain share the Web object, and the Canvas is its child.
        web.AddComponent<WebMain>().canvas = Ui<Canvas>(web, "Canvas");
    }
}
