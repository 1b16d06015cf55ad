/*
 * Drives the game through GameTest's Run commands and checks the denpa slots in Save.denpaData. It
 * covers the tutorial's first ad denpa, listing and collecting rewards, refusing a reward that
 * would pass a limit, opening an ad denpa only after a finished ad, the timed arrival of a new
 * mystery denpa, and a friend's visit that trades a present for a denpa. Each test starts with
 * ToHome. It then writes slot arrays directly through Arrive before opening the dialog, so the
 * dialog shows whatever state the test planted.
 */
using System;
using System.Linq;
using Const;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>Denpa, friends and presents, and the ads that open rewards.</summary>
public class DenpaTests : GameTest
{
    /// <summary>
    /// Path prefix shared by the denpa dialog's list rows and its empty-list text.
    /// </summary>
    const string List = "DialogManager/DialogCanvas/Denpa/";

    /// <summary>
    /// Read through Save on every use, so it follows the new save object after a Restart.
    /// </summary>
    static UmaManager.DenpaData Denpa { get { return Save.denpaData; } }

    /// <summary>
    /// Plants a denpa in slot index as if it had arrived: item is an item id, or UMACOIN_ITEM_ID
    /// for coins, and count is how many. The three arrays are written together because the list
    /// text, number and icon and the collect step each read a different one of them.
    /// </summary>
    static void Arrive(int index, UMA_CONST.DENPA_STATE state, int item, int count)
    {
        Denpa.denpaState[index] = (int)state;
        Denpa.getItem[index] = item;
        Denpa.getItemNum[index] = count;
    }

    [Fact]
    public void TheFirstDenpaFollowsTheTutorial()
    {
        ToHome();
        // A fresh game after the tutorial holds an ad denpa in slot 0 worth 5 of item 13, and
        // gameState is 3.
        Assert.Equal((int)UMA_CONST.DENPA_STATE.AD_DENPA, Denpa.denpaState[0]);
        Assert.Equal((13, 5, 3), (Denpa.getItem[0], Denpa.getItemNum[0], Save.gameState));
        // The tens and hundreds digits are the mining and shop steps, which SaveDataTests shows
        // being set. With both at 1, CheckDenpaMark is expected to move the home mark to Denpa.
        Save.SetGameState(10, 1);
        Save.SetGameState(100, 1);
        Run("HomeMain.CheckDenpaMark");
        Assert.Equal("Denpa", Find("HomeMain/MainCanvas").GetComponent<Animator>().state);
    }

    [Fact]
    public void TheDialogListsEachRewardAndCollectsANormalOne()
    {
        ToHome();
        // Slot 0 holds 20 coins and slot 2 a gift of two item 14s. Slot 3 is only WAIT, so the
        // list must leave it out.
        Arrive(0, UMA_CONST.DENPA_STATE.NORMAL_DENPA, UMA_CONST.UMACOIN_ITEM_ID, 20);
        Arrive(2, UMA_CONST.DENPA_STATE.NORMAL_DENPA, 14, 2);
        Arrive(3, UMA_CONST.DENPA_STATE.WAIT, 0, 0);
        Run("HomeMain.OpenDialog DENPA");
        // The row text depends on the slot: slot 0 gets the mystery-sender line, while slot 2
        // names its friend.
        Assert.Equal("ナゾのデンパが\nビビッて来てるよ", TextAt(List + "Denpa1/Text"));
        Assert.Equal("20", TextAt(List + "Denpa1/ItemNumber"));
        Assert.Equal("フロッグ氏からデンパが\nビビッて来てるよ", TextAt(List + "Denpa2/Text"));
        Assert.Equal("Item/item_014", Find(List + "Denpa2/Icon").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.False(Active(List + "Denpa3"));

        // Closing with 2 collects that row: item 14 goes from 0 to 2 and slot 2 falls back to
        // state 0.
        Run("DialogManager.CloseDialog 2");
        Assert.Equal("フロッグ氏からの\nお礼をもらったよ", Message);
        Assert.Equal((2, 0), (Save.itemNum[14], Denpa.denpaState[2]));
        // The dialog is reopened so the list is rebuilt before row 1 is collected; the 20 coins
        // land in an empty purse.
        Run("HomeMain.OpenDialog DENPA", "DialogManager.CloseDialog 1");
        Assert.Equal("ユマコインを20コ手に入れたよ", Message);
        Assert.Equal(20, Save.umaCoin);
        Run("HomeMain.OpenDialog DENPA");
        // With every shown slot collected, the dialog shows its NotItem text instead of rows.
        Assert.Equal("デンパは届いていないみたいだね", TextAt(List + "NotItem"));
    }

    [Fact]
    public void AFullPurseOrBagRefusesTheReward()
    {
        ToHome();
        // The purse is left 19 short of HAVING_UMACOIN_MAX, so a 20-coin reward would overflow by
        // one; it is refused and the denpa stays NORMAL_DENPA.
        Save.AddUmaCoin(UMA_CONST.HAVING_UMACOIN_MAX - 19);
        Arrive(0, UMA_CONST.DENPA_STATE.NORMAL_DENPA, UMA_CONST.UMACOIN_ITEM_ID, 20);
        Run("HomeMain.OpenDialog DENPA", "DialogManager.CloseDialog 1");
        Assert.Equal("ユマコインがいっぱいだよ", Message);
        Assert.Equal((int)UMA_CONST.DENPA_STATE.NORMAL_DENPA, Denpa.denpaState[0]);

        // At 4 below HAVING_ITEM_MAX, a reward of 5 also overflows by one. The check comes before
        // any ad, since no Ad line is printed, and the slot stays AD_DENPA.
        Save.itemNum[13] = UMA_CONST.HAVING_ITEM_MAX - 4;
        Arrive(0, UMA_CONST.DENPA_STATE.AD_DENPA, 13, 5);
        Assert.DoesNotContain("Ad (", Run("HomeMain.OpenDialog DENPA", "DialogManager.CloseDialog 1"));
        Assert.Equal("モチモノがいっぱいだよ", Message);
        Assert.Equal((int)UMA_CONST.DENPA_STATE.AD_DENPA, Denpa.denpaState[0]);
    }

    [Fact]
    public void AnAdDenpaOpensOnlyWhenTheAdIsWatched()
    {
        ToHome();
        try
        {
            // Advertisement.result sets how the next ad ends. Skipped and Failed each give their
            // own message and leave the slot unopened.
            foreach (var (result, line) in new[] { (ShowResult.Skipped, "スキップきいた"), (ShowResult.Failed, "コウコクのサイセイにシッパイした…") })
            {
                Advertisement.result = result;
                Run("HomeMain.OpenDialog DENPA", "DialogManager.CloseDialog 1");
                Assert.Equal(line, Message);
                Assert.Equal((int)UMA_CONST.DENPA_STATE.AD_DENPA, Denpa.denpaState[0]);
            }
        }
        finally
        {
            // Restored in finally because the setting is static: a failing assertion would
            // otherwise leave later tests' ads skipped or failed.
            Advertisement.result = ShowResult.Finished;
        }
        // Only a finished rewarded video gives the 5 item 13s and clears slot 0.
        string printed = Run("HomeMain.OpenDialog DENPA", "DialogManager.CloseDialog 1");
        Assert.Contains("Ad (rewardedVideo): Finished", printed);
        Assert.Equal("UMAの化石を5コ手に入れたよ", Message);
        Assert.Equal((5, 0), (Save.itemNum[13], Denpa.denpaState[0]));
    }

    [Fact]
    public void ANewMysteryDenpaComesHalfAnHourAfterTheLastCheck()
    {
        ToHome();
        // Slot 0 is emptied and the last check is 29 minutes old, one minute short of the half
        // hour, so CheckDenpaData adds nothing and returns 0.
        Arrive(0, UMA_CONST.DENPA_STATE.NONE, 0, 0);
        Denpa.denpaCheckTime = DateTime.Now.AddMinutes(-29).ToString();
        Assert.Equal(0, Save.CheckDenpaData());
        Assert.Equal(0, Denpa.denpaState[0]);

        // After DebugAd and a start from the title, slot 0 must hold coins, 50 in state 2 or 20 in
        // state 3, and the check time moves to within 5 seconds of now.
        Run("HomeMain.DebugAd", "TitleMain.StartClick");
        Assert.Contains(Denpa.denpaState[0], new[] { 2, 3 });
        Assert.Equal(UMA_CONST.UMACOIN_ITEM_ID, Denpa.getItem[0]);
        Assert.Equal(Denpa.denpaState[0] == 2 ? 50 : 20, Denpa.getItemNum[0]);
        Assert.True((DateTime.Now - DateTime.Parse(Denpa.denpaCheckTime)).TotalSeconds < 5);

        // Nothing new comes while one is waiting, however long ago the check was.
        Arrive(0, UMA_CONST.DENPA_STATE.NORMAL_DENPA, 13, 1);
        // A day-old check would be due, but slot 0 is occupied, so its one item 13 must survive.
        Denpa.denpaCheckTime = DateTime.Now.AddDays(-1).ToString();
        Save.CheckDenpaData();
        Assert.Equal((13, 1), (Denpa.getItem[0], Denpa.getItemNum[0]));
    }

    [Fact]
    public void AVisitingFriendTakesAPresentAndSendsADenpa()
    {
        ToHome();
        // Slot 2 waits for a friend. Two of each of five souvenir kinds fill two pages of the
        // present list.
        Arrive(2, UMA_CONST.DENPA_STATE.WAIT, 0, 0);
        foreach (int souvenir in new[] { 3, 5, 7, 9, 11 })
        {
            Save.omiyageNum[souvenir] = 2;
        }
        // Going to the shop and back reloads Home, which shows only Friend2, the friend of the
        // waiting slot 2.
        Run("HomeMain.ShopClick", "ShopMain.HomeClick");
        Assert.Equal(new[] { false, true, false }, Enumerable.Range(1, 3).Select(i => Active("HomeMain/MainCanvas/HomeBack/Friend" + i)));

        Run("HomeMain.ClickFriend 2");
        Assert.Equal("フロッグ氏があそびにきているよ", Message);
        Assert.True(Active("DialogManager/DialogCanvas/MessageText/PresentButton"));
        Run("DialogManager.PresentClick");
        Assert.Equal("1 / 2", TextAt("DialogManager/DialogCanvas/Present/PageNumber"));
        // The second page starts with souvenir 11; closing with 1 gives the first entry on that
        // page.
        Run("DialogManager.NextOmiyagePage");
        Assert.StartsWith("【シベリア】", TextAt("DialogManager/DialogCanvas/Present/Item1/Text"));
        Run("DialogManager.CloseDialog 1");
        Assert.Equal("フロッグ氏に\nプレゼントしたんだね", Message);
        // One of the two souvenir 11s is used, presentType[2] records 11, and slot 2 now carries a
        // denpa in state 2 or 3.
        Assert.Equal((1, 11), (Save.omiyageNum[11], Save.presentType[2]));
        Assert.Contains(Denpa.denpaState[2], new[] { 2, 3 });

        // A second visit after the present has another line and no present button. CheckDenpaData
        // returns a bit per slot, here 1 << 2 = 4 for slot 2.
        Run("DialogManager.CloseDialog 0", "HomeMain.ClickFriend 2");
        Assert.Equal("フロッグ氏はこのお菓子が\n気に入ったようだね", Message);
        Assert.False(Active("DialogManager/DialogCanvas/MessageText/PresentButton"));
        Assert.Equal(1 << 2, Save.CheckDenpaData());
    }
}
