/*
 * Covers the save and the home systems built on it: mining stones for coins, stones coming back
 * over time, shop purchases with coin and room checks, sound settings and progress kept across a
 * restart, the debug panel, coin and item limits, the digits of gameState, and message filling.
 * Stones and Mark read the scene so a test sees what the home screen shows. Restart boots again on
 * the same save folder, so anything checked after it was read back from disk.
 */
using System;
using System.Linq;
using Const;
using UnityEngine;
using Xunit;

/// <summary>Save data, coins, items, mining, shop purchase, game state, messages, sound settings, debug panel.</summary>
public class SaveDataTests : GameTest
{
    /// <summary>
    /// Counts how many of the MINING_MAX stone objects are shown.
    /// </summary>
    static int Stones { get { return Enumerable.Range(1, UMA_CONST.MINING_MAX).Count(i => Active("HomeMain/MainCanvas/HomeBack/Stones/Stone" + i)); } }

    /// <summary>
    /// The home animator's state, naming the mark that points at the next tutorial step.
    /// </summary>
    static string Mark { get { return Find("HomeMain/MainCanvas").GetComponent<Animator>().state; } }

    [Fact]
    public void MiningGivesCoinsTakesStonesAndMovesTheTutorialOn()
    {
        ToHome();
        // A new game points at the stones. One mining gives 1 to 6 coins and removes one stone.
        Assert.Equal("Stone", Mark);
        string printed = Run("HomeMain.StartMining");
        Assert.Contains("♪ Sound/se_mining", printed);
        Assert.InRange(Save.umaCoin, 1, 6);
        Assert.Equal(UMA_CONST.MINING_MAX - 1, Stones);
        Assert.Equal(Save.umaCoin.ToString(), TextAt("HomeMain/MainCanvas/CoinNumber"));

        // Mining until 20 coins sets the tens digit of gameState to 1 and moves the mark to the
        // shop.
        while (Save.umaCoin < 20)
        {
            Run("HomeMain.StartMining");
        }
        Assert.Equal(1, Save.gameState / 10 % 10);
        Assert.Equal("Shop", Mark);

        // With miningFlag 0 no stone is left, so mining plays no sound and gives nothing.
        Save.miningFlag = 0;
        int coins = Save.umaCoin;
        Assert.DoesNotContain("se_mining", Run("HomeMain.StartMining"));
        Assert.Equal(coins, Save.umaCoin);
    }

    [Fact]
    public void MiningSometimesFindsAFossil()
    {
        ToHome();
        int found = 0;
        // Each call starts with five stones. Over 1000 calls, fossils are expected 1 to 60 times,
        // and each one goes to the bag.
        for (int i = 0; i < 1000; i++)
        {
            Save.miningFlag = 5;
            found += UmaManager.Mining();
        }
        Assert.InRange(found, 1, 60);
        Assert.Equal(found, Save.itemNum[UMA_CONST.MINING_ITEM_ID]);
        // A full bag turns every find into 0, and with no stones Mining returns -1.
        Save.itemNum[UMA_CONST.MINING_ITEM_ID] = UMA_CONST.HAVING_ITEM_MAX;
        for (int i = 0; i < 300; i++)
        {
            Save.miningFlag = 5;
            Assert.Equal(0, UmaManager.Mining());
        }
        Save.miningFlag = 0;
        Assert.Equal(-1, UmaManager.Mining());
    }

    [Fact]
    public void StonesComeBackOnePerFiveMinutes()
    {
        ToHome();
        DateTime now = DateTime.Now;
        // Three stones and 12 minutes: two stones come back for 10 minutes, and the 2 minutes left
        // carry toward the next one.
        Save.miningFlag = 3;
        Save.miningTime = now.AddMinutes(-12);
        UmaManager.CheckMiningState();
        Assert.Equal(5, Save.miningFlag);
        Assert.InRange((now - Save.miningTime).TotalMinutes, 1.9, 2.1);

        // One short of full after five hours only refills to MINING_MAX; the extra time is dropped
        // and the clock restarts at now.
        Save.miningFlag = UMA_CONST.MINING_MAX - 1;
        Save.miningTime = now.AddHours(-5);
        UmaManager.CheckMiningState();
        Assert.Equal(UMA_CONST.MINING_MAX, Save.miningFlag);
        Assert.True((DateTime.Now - Save.miningTime).TotalSeconds < 5);

        // The clock starts again when a full set is mined.
        Save.miningTime = now.AddHours(-5);
        // Mining one stone from a full set resets the time, so after a restart one stone is still
        // missing.
        UmaManager.Mining();
        Assert.True((DateTime.Now - Save.miningTime).TotalSeconds < 5);
        Restart();
        Run("TitleMain.StartClick");
        Assert.Equal(UMA_CONST.MINING_MAX - 1, Stones);
    }

    [Fact]
    public void BuyingChecksCoinsAndRoomThenSells()
    {
        ToHome();
        Run("HomeMain.ShopClick");
        // The shop fits on one page with no fourth item; with no coins the purchase is refused.
        Assert.Equal("1 / 1", TextAt("ShopMain/MainCanvas/PageNumber"));
        Assert.False(Active("ShopMain/MainCanvas/BuyIcon4"));
        Run("ShopMain.OpenBuyDialog 1", "DialogManager.CloseDialog 1");
        Assert.Equal("ユマコイン　ガ　タリナイネ", Message);

        // With 30 coins but item 1 already at HAVING_ITEM_MAX, the purchase is refused for lack of
        // room.
        Save.AddUmaCoin(30);
        Save.itemNum[1] = UMA_CONST.HAVING_ITEM_MAX;
        Run("ShopMain.OpenBuyDialog 1", "DialogManager.CloseDialog 1");
        Assert.Equal("コレイジョウ　モテナイヨ", Message);

        Save.itemNum[1] = 0;
        Run("ShopMain.OpenBuyDialog 1", "DialogManager.CloseDialog 1");
        Assert.Equal("マイドアリ", Message);
        // The sale costs 20 (30 to 10) and sets the hundreds digit of gameState to 1.
        Assert.Equal((10, 1, 1), (Save.umaCoin, Save.itemNum[1], Save.gameState / 100 % 10));

        // Closing with 0 cancels, and no coins are taken.
        Run("ShopMain.OpenBuyDialog 1", "DialogManager.CloseDialog 0");
        Assert.False(DialogOpen);
        Assert.Equal(10, Save.umaCoin);
    }

    [Fact]
    public void SoundSettingsSurviveARestart()
    {
        ToHome();
        // The option controls are set by scene command. After a restart the BGM plays at 0.4 and
        // the muted OK sound is not printed.
        Run("DialogManager.OptionClick",
            "set DialogManager/DialogCanvas/Option/BgmVolume 0.4",
            "set DialogManager/DialogCanvas/Option/SeMute true");
        Restart();
        string printed = Run("TitleMain.StartClick");
        Assert.Contains("♪ Sound/bgm_home (loop) volume 0.4", printed);
        Assert.DoesNotContain("se_ok", printed);
        Run("DialogManager.OptionClick");
        Assert.True(Find("DialogManager/DialogCanvas/Option/SeMute").GetComponent<UnityEngine.UI.Toggle>().isOn);
        Assert.Equal(0.4f, Find("DialogManager/DialogCanvas/Option/BgmVolume").GetComponent<UnityEngine.UI.Scrollbar>().value);
    }

    [Fact]
    public void ProgressSurvivesARestart()
    {
        ToHome();
        Save.AddUmaCoin(500);
        Save.AddItem(2, 3);
        Save.AddItem(5, 1);
        Save.setReserveItem(2, 0, 1);
        Run("HomeMain.DebugData");
        Save.SetGameState(100, 1);
        Restart();
        UmaManager.Init();
        // Adding 100 to the tutorial's gameState of 3 gives 103. Item 2 keeps 2 of its 3 because
        // one is reserved in set 1, slot 0, at reserveItem[1 * 3 + 0] = 3. DebugData's flags must
        // all read back as 1.
        Assert.Equal((500, 2, 0, 103), (Save.umaCoin, Save.itemNum[2], Save.itemNum[5] - 1, Save.gameState));
        Assert.Equal(2, Save.umaAction.reserveItem[3]);
        Assert.All(new[] { Save.syasinFlag, Save.umaFlag, Save.omiyageFlag, Save.takaramonoFlag }, flags => Assert.All(flags, f => Assert.Equal(1, f)));
    }

    [Fact]
    public void DebugPanelWorks()
    {
        ToHome();
        // DebugDrawStart toggles the debug canvas; DebugAddUmaCoin gives 10000 coins.
        Run("HomeMain.DebugDrawStart");
        Assert.True(Find("HomeMain/DebugCanvas").GetComponent<Canvas>().enabled);
        Run("HomeMain.DebugAddUmaCoin", "HomeMain.DebugDrawText");
        Assert.Equal("10000", TextAt("HomeMain/MainCanvas/CoinNumber"));
        Assert.Equal("ジャー：0\n", TextAt("HomeMain/DebugCanvas/DebugText"));
        Run("HomeMain.DebugDrawStart");
        Assert.False(Find("HomeMain/DebugCanvas").GetComponent<Canvas>().enabled);

        // DebugAddItem adds one of each item: item 0 gets none, and item 3, already full, stays at
        // the cap.
        Save.itemNum[3] = UMA_CONST.HAVING_ITEM_MAX;
        Run("HomeMain.DebugAddItem");
        Assert.Equal(UMA_CONST.HAVING_ITEM_MAX, Save.itemNum[3]);
        Assert.Equal(new[] { 0, 1, 1, 99, 1 }, Save.itemNum.Take(5));
        Assert.Equal(1, Save.itemNum[31]);

        Run("HomeMain.DebugData");
        Assert.Equal(1, Save.takaramonoFlag[UMA_CONST.TAKARAMONO_MAX - 1]);

        // Deleting data goes to the title with gameState 1, no coins and no flags, and this holds
        // after a restart too.
        Run("HomeMain.DebugDeleteData");
        Assert.Equal("Title", Engine.SceneName);
        Assert.Equal((1, 0, 0), (Save.gameState, Save.umaCoin, Save.takaramonoFlag.Sum()));
        Restart();
        UmaManager.Init();
        Assert.Equal((1, 0), (Save.gameState, Save.umaCoin));
    }

    [Fact]
    public void TheLampSaysOneOfTenLines()
    {
        ToHome();
        // Touching friend 0 gives one of the ten lines from JYA_TOUCH to JYA_TOUCH10.
        Run("HomeMain.ClickFriend 0");
        int line = UMA_CONST.MESSAGE.ToList().IndexOf(Message);
        Assert.InRange(line, (int)UMA_CONST.MESSAGE_ID.JYA_TOUCH, (int)UMA_CONST.MESSAGE_ID.JYA_TOUCH10);
    }

    [Fact]
    public void LimitsAndGameStateDigits()
    {
        UmaManager.Init();
        // Holding exactly HAVING_ITEM_MAX is allowed and one more is not; coins stop at
        // HAVING_UMACOIN_MAX.
        Assert.True(Save.CheckItemNum(4, UMA_CONST.HAVING_ITEM_MAX));
        Assert.False(Save.CheckItemNum(4, UMA_CONST.HAVING_ITEM_MAX + 1));
        Save.AddUmaCoin(UMA_CONST.HAVING_UMACOIN_MAX - 1);
        Save.AddUmaCoin(5);
        Assert.Equal(UMA_CONST.HAVING_UMACOIN_MAX, Save.umaCoin);

        // Each call replaces one decimal digit: 2413 to 2013, then 2073, then 1073.
        Save.gameState = 2413;
        Save.SetGameState(100, 0);
        Save.SetGameState(10, 7);
        Save.SetGameState(1000, 1);
        Assert.Equal(1073, Save.gameState);
    }

    [Fact]
    public void MessagesAreFilledIn()
    {
        UmaManager.Init();
        // GetMessage puts friend 2's name into templates that have a place for it and ignores it
        // otherwise. Denpa messages read the item and count from the slot.
        Assert.Equal("マイドアリ", UmaManager.GetMessage(UMA_CONST.MESSAGE_ID.SHOP_PURCHASE, 2));
        Assert.Equal("フロッグ氏があそびにきているよ", UmaManager.GetMessage(UMA_CONST.MESSAGE_ID.FRIEND_TOUCH, 2));
        Assert.Equal("ローブちゃんからデンパが\nビビッて来てるよ", UmaManager.GetMessage(UMA_CONST.MESSAGE_ID.FRIEND_DENPA, 1));
        Assert.Equal("ツバサ君は" + UMA_CONST.MESSAGE_PRESENT[36], UmaManager.GetMessagePresent(3, 36));
        Save.denpaData.getItem[0] = UMA_CONST.UMACOIN_ITEM_ID;
        Save.denpaData.getItemNum[0] = 50;
        Save.denpaData.getItem[2] = 13;
        Save.denpaData.getItemNum[2] = 5;
        Assert.Equal("ユマコインを50コ手に入れたよ", UmaManager.GetSystemDenpaMessage(0));
        Assert.Equal("UMAの化石を5コ手に入れたよ", UmaManager.GetSystemDenpaMessage(2));
    }
}
