/*
 * Checks exploration: packing items into the porch's three sets, Jar-kun's timed trips run by
 * UmaManager.CheckUmaAction, what a return shows at home, how packed items shape meetings,
 * directions, souvenirs and friends, and the album. Pack and Trip skip the UI. Pack adds and
 * reserves items in code. Trip clears resultData, sets debugTravelFlag, and checks once to leave
 * and again four hours later to come back. Outcomes are random, so several tests repeat trips and
 * assert a range. Tests that need no scene use only UmaManager.Init.
 */
using System;
using System.Linq;
using Const;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Exploration: the porch, Jar-kun's trips and their results, the album.</summary>
public class ExplorationTests : GameTest
{
    /// <summary>
    /// Scene paths of the porch and of the held-items list that a porch slot opens.
    /// </summary>
    const string Porch = "DialogManager/DialogCanvas/TansakuPorch/";
    const string List = "DialogManager/DialogCanvas/MotimonoList/";

    /// <summary>
    /// The save's trip state: the current set, action state, last check time and nine reserved
    /// items.
    /// </summary>
    static UmaManager.UmaAction Action { get { return Save.umaAction; } }

    /// <summary>
    /// Read through UmaManager on every use, because Trip replaces resultData with a new object.
    /// </summary>
    static UmaManager.ResultData Result { get { return UmaManager.resultData; } }

    /// <summary>Packs a set with these items (vehicle first), taken from newly added ones.</summary>
    static void Pack(int set, params int[] items)
    {
        // Each item is added once and then reserved in slot order at reserveItem[set * 3 + slot],
        // so Pack(2, 11) writes index 6.
        for (int slot = 0; slot < items.Length; slot++)
        {
            Save.AddItem(items[slot], 1);
            Save.setReserveItem(items[slot], slot, set);
        }
    }

    /// <summary>Sends Jar-kun off at once with the packed set and brings him back.</summary>
    static void Trip()
    {
        // A new ResultData keeps results from earlier trips out of this trip's photos, texts and
        // souvenirs.
        UmaManager.resultData = new UmaManager.ResultData();
        // debugTravelFlag lets the first check send him out at once instead of after the usual
        // wait.
        UmaManager.debugTravelFlag = true;
        UmaManager.CheckUmaAction();
        // Moving the check time back four hours makes the second check treat the trip as over.
        Action.actionCheckTime = Action.actionCheckTime.AddHours(-4);
        UmaManager.CheckUmaAction();
    }

    [Fact]
    public void ThePorchSetsAndRemovesItems()
    {
        ToHome();
        // With nothing held, the list for slot 0 shows its NotItem text.
        Run("HomeMain.OpenDialog TANSAKU", "DialogManager.SettMotimonoIndex 0");
        Assert.Equal("アイテムをもっていないみたい", TextAt(List + "NotItem"));
        Run("DialogManager.CloseDialog 0");
        // Five vehicles at four rows per page give pages of 4 and 1. Item 13 is held too, but the
        // vehicle slot never lists it.
        foreach (int vehicle in new[] { 1, 2, 5, 6, 9 })
        {
            Save.AddItem(vehicle, 1);
        }
        Save.AddItem(13, 2);

        Run("DialogManager.SettMotimonoIndex 0");
        Assert.Equal("1 / 2", TextAt(List + "PageNumber"));
        Assert.Contains("【さんりんしゃ】", TextAt(List + "Item1/Text"));
        Run("DialogManager.NextMotimonoPage");
        Assert.Contains("【ふうせん】", TextAt(List + "Item1/Text"));
        Assert.False(Active(List + "Item2"));
        // Next on the last page wraps back to page 1.
        Run("DialogManager.NextMotimonoPage");
        Assert.Equal("1 / 2", TextAt(List + "PageNumber"));
        // Choosing row 1 packs item 1: its icon shows on the porch and it leaves the bag.
        Run("DialogManager.CloseDialog 1");
        Assert.True(Active(Porch + "TansakuSet1/Item1Button/Icon"));
        Assert.Equal("Item/item_001", Find(Porch + "TansakuSet1/Item1Button/Icon").GetComponent<Image>().sprite.name);
        Assert.Equal(0, Save.itemNum[1]);

        // Index 21 is set 2, slot 1, stored at reserveItem[2 * 3 + 1] = 7. That slot lists item
        // 13; one of the two is packed and one stays in the bag.
        Run("DialogManager.SettMotimonoIndex 21");
        Assert.Contains("【UMAの化石】", TextAt(List + "Item1/Text"));
        Run("DialogManager.CloseDialog 1");
        Assert.Equal(13, Action.reserveItem[7]);
        Assert.Equal(1, Save.itemNum[13]);

        // A filled slot offers RemoveButton. Closing with -1 empties the slot and returns item 1
        // to the bag.
        Run("DialogManager.SettMotimonoIndex 0");
        Assert.True(Active(List + "RemoveButton"));
        Run("DialogManager.CloseDialog -1");
        Assert.False(Find(Porch + "TansakuSet1/Item1Button/Icon").GetComponent<Image>().enabled);
        Assert.Equal((0, 1), (Action.reserveItem[0], Save.itemNum[1]));
    }

    [Fact]
    public void TheFirstTripLeavesFromThePorch()
    {
        ToHome();
        Save.AddItem(1, 1);
        Run("HomeMain.OpenDialog TANSAKU", "DialogManager.SettMotimonoIndex 0", "DialogManager.CloseDialog 1", "DialogManager.CloseDialog 0");
        // Closing the porch with a vehicle packed starts the first trip through the Load scene,
        // which hands back to Home about four seconds later.
        Assert.Equal("Load", Engine.SceneName);
        Run("wait 4.2");
        Assert.Equal("Home", Engine.SceneName);
        Assert.Equal("ジャー君は探索にいったみたいだね", Message);
        Assert.False(Active("HomeMain/MainCanvas/HomeBack/JarKun"));
        // After the next close a follow-up line appears, the thousands digit of gameState becomes
        // 2, and the action state is TANSAKU_RETUREN.
        Run("DialogManager.CloseDialog 0", "wait 0.1");
        Assert.Equal("探索にいったジャー君は\n時間がたてばかえってくるよ", Message);
        Assert.Equal(2, Save.gameState / 1000 % 10);
        Assert.Equal((int)UMA_CONST.ACTION_STATE.TANSAKU_RETUREN, Action.actionState);
    }

    [Fact]
    public void HomeShowsTheReturnPhotoAndSouvenirs()
    {
        ToHome();
        // Repeats the sky trip north until a photo is taken, at most 50 times, because a meeting
        // is random.
        for (int tries = 0; Result.syasin[0] == 0 && tries < 50; tries++)
        {
            Pack(0, 12, 13, 21);
            Trip();
        }
        // A visit to the shop and back makes Home play the return: a message, then the photo with
        // a shutter sound, then the souvenirs.
        Run("HomeMain.ShopClick", "ShopMain.HomeClick");
        Assert.Equal("ジャー君がかえってきてるね", Message);
        Assert.True(Active("HomeMain/MainCanvas/HomeBack/JarKun"));
        string printed = Run("DialogManager.CloseDialog 0", "wait 1.1");
        Assert.Contains("se_shutter", printed);
        Assert.Equal("ひこうきで\n北へ行ってきたよ", TextAt("DialogManager/DialogCanvas/OneSnap/Text"));
        Assert.Matches("Snap/snap_010[1-3]", Find("DialogManager/DialogCanvas/OneSnap/Snap").GetComponent<Image>().sprite.name);
        Run("DialogManager.CloseDialog 0", "wait 1.1");
        Assert.True(Active("DialogManager/DialogCanvas/GetOmiyage"));
        Assert.Equal("Omiyage/souvenir_010", Find("DialogManager/DialogCanvas/GetOmiyage/Get2/Icon").GetComponent<Image>().sprite.name);
        // Meeting UMA 14 sets its flag and brings souvenir 10.
        Assert.Equal((1, 1), (Save.umaFlag[14], Save.omiyageFlag[10]));
        Assert.True(Save.omiyageNum[10] >= 1);
        Run("DialogManager.CloseDialog 0", "wait 1.1");
        Assert.False(DialogOpen);
        // Once the last dialog is closed, the photo index is expected back at 0.
        Assert.Equal(0, Result.syasinIndex);
    }

    [Fact]
    public void WithoutAMeetingThePhotoDialogSaysSo()
    {
        ToHome();
        Pack(0, 1, 21);  // land, reach 1, north: no UMA lives there
        Trip();
        // Even without a meeting the photo dialog opens, with the trip text and the other title
        // image.
        Run("HomeMain.ShopClick", "ShopMain.HomeClick", "DialogManager.CloseDialog 0", "wait 1.1");
        Assert.Equal("さんりんしゃで\n北へ行ってきたよ", TextAt("DialogManager/DialogCanvas/OneSnap/Text"));
        Assert.True(Active("DialogManager/DialogCanvas/OneSnap/TitleImage/Image02"));
        Assert.False(Active("DialogManager/DialogCanvas/OneSnap/TitleImage/Image"));
        Run("DialogManager.CloseDialog 0", "wait 1.1");
        Assert.False(DialogOpen);
    }

    [Fact]
    public void DebugGoTravelLeavesAtOnceAndLaterSetsLeaveAfterTenMinutes()
    {
        ToHome();
        // Set 0 holds vehicle 5 and set 1 vehicle 9; DebugGoTravel followed by a title start sends
        // set 0 out at once.
        Pack(0, 5);
        Pack(1, 9);
        Run("HomeMain.DebugGoTravel", "TitleMain.StartClick", "wait 0.1");
        Assert.Equal("ジャー君は探索にいったみたいだね", Message);
        Assert.Equal((0, (int)UMA_CONST.ACTION_STATE.TANSAKU_RETUREN), (Action.actionSet, Action.actionState));

        DateTime now = DateTime.Now;
        Action.actionCheckTime = now.AddMinutes(-65);  // back 5 minutes ago
        // Set 0's trip is over, so he is home and the result is HOMERETURN.
        UmaManager.CheckUmaAction();
        Assert.Equal((int)UMA_CONST.ACTION_STATE.HOME, Action.actionState);
        Assert.Equal(UMA_CONST.RESULT_STATE.HOMERETURN, Result.resultState);

        // resultState is cleared so the next check's result stands alone. Eleven minutes after the
        // return passes the ten-minute rest, so set 1 leaves.
        Result.resultState = UMA_CONST.RESULT_STATE.NOT;
        Action.actionCheckTime = now.AddMinutes(-11);
        UmaManager.CheckUmaAction();
        Assert.Equal((1, (int)UMA_CONST.ACTION_STATE.TANSAKU_RETUREN), (Action.actionSet, Action.actionState));
        Assert.Equal(UMA_CONST.RESULT_STATE.DEPARTURE, Result.resultState);
    }

    [Fact]
    public void WithNoVehiclePackedHeStaysHome()
    {
        UmaManager.Init();
        // Item 0 in the vehicle slot means no vehicle. Even three hours late nothing leaves, the
        // check time just moves to now, and no result is recorded.
        Pack(0, 0, 13);
        Action.actionCheckTime = DateTime.Now.AddHours(-3);
        UmaManager.CheckUmaAction();
        Assert.Equal((int)UMA_CONST.ACTION_STATE.HOME, Action.actionState);
        Assert.True((DateTime.Now - Action.actionCheckTime).TotalSeconds < 5);
        Assert.Equal(UMA_CONST.RESULT_STATE.NOT, Result.resultState);
    }

    [Fact]
    public void TheClockCatchesUpOverSeveralTrips()
    {
        UmaManager.Init();
        Pack(0, 2, 31);  // reach 2, B button: 60 minutes
        Pack(1, 6);      // 120 minutes
        Pack(2, 11);     // 180 minutes
        // Minutes before now: 10 waiting, 60 out, 10 waiting, 120 out, 10 waiting, then 30 into
        // set 2's 180-minute trip, 240 in all.
        DateTime start = DateTime.Now.AddMinutes(-(10 + 60 + 10 + 120 + 10 + 30));
        Action.actionCheckTime = start;
        UmaManager.CheckUmaAction();
        // One check replays every missed step, so set 2 is still out and actionCheckTime is its
        // departure, 210 minutes after start.
        Assert.Equal((2, (int)UMA_CONST.ACTION_STATE.TANSAKU_RETUREN), (Action.actionSet, Action.actionState));
        Assert.Equal(start.AddMinutes(10 + 60 + 10 + 120 + 10), Action.actionCheckTime);
        // Both earlier trips have returned, giving two photos, two souvenir entries and their
        // texts in order. Only set 2's vehicle 11 is still reserved, at index 6.
        Assert.Equal((UMA_CONST.RESULT_STATE.HOMERETURN, 2, 2), (Result.resultState, Result.syasinIndex, Result.omiyageIndex));
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 11, 0, 0 }, Action.reserveItem);
        Assert.StartsWith("じてんしゃで\n", Result.text[0]);
        Assert.StartsWith("カヌーで\n", Result.text[1]);

        // After a restart the saved trip of set 2 is finished by a day-late check, and it is the
        // first entry in resultData.
        Restart();
        UmaManager.Init();
        Assert.Equal(2, Save.umaAction.actionSet);
        Save.umaAction.actionCheckTime = DateTime.Now.AddDays(-1);
        UmaManager.CheckUmaAction();
        Assert.Equal((1, "ききゅうで\n"), (UmaManager.resultData.syasinIndex, UmaManager.resultData.text[0].Substring(0, 6)));
    }

    [Fact]
    public void MeetingsFollowGroupReachAndDirection()
    {
        UmaManager.Init();
        int met = 0;
        // Every meeting on these trips must be UMA 14. Its photos are (14 - 5) * 3 + 1 = 28 to 30,
        // its only souvenir is 10, and its treasure is 10 or none.
        for (int i = 0; i < 40; i++)
        {
            Pack(0, 12, 13, 21);  // sky, reach 3, north: only UMA 14
            Trip();
            if (Result.syasin[0] != 0)
            {
                met++;
                Assert.InRange(Result.syasin[0], (14 - 5) * 3 + 1, (14 - 5) * 3 + 3);
                Assert.Equal(new[] { 10, 0, 0 }, new[] { Result.omiyage[0, 0], Result.omiyage[0, 1], Result.omiyage[0, 2] });
                Assert.Contains(Result.takaramono[0], new[] { 0, 10 });
            }
        }
        // At least 15 meetings in 40 are expected; treasure 10 turned up at least once, and no
        // other UMA flag was set.
        Assert.InRange(met, 15, 40);
        Assert.Equal(1, Save.takaramonoFlag[10]);
        Assert.Equal(1, Save.umaFlag.Sum());

        // A reach of 1 cannot find UMA 14, which lives 2 away.
        for (int i = 0; i < 20; i++)
        {
            Pack(0, 9, 13, 21);
            Trip();
            Assert.Equal(0, Result.syasin[0]);
        }
    }

    [Fact]
    public void StatuesFixTheDirectionCharmsOftenAndWalletsBringMoreSouvenirs()
    {
        UmaManager.Init();
        int east = 0;
        for (int i = 0; i < 60; i++)
        {
            // Item 18 sends 20 to 50 of 60 trips east, while item 24 sends every trip west.
            Pack(0, 5, 18);
            Trip();
            east += Result.text[0].Contains("\n東へ") ? 1 : 0;
            Pack(0, 5, 24);
            Trip();
            Assert.EndsWith("\n西へ行ってきたよ", Result.text[0]);
        }
        Assert.InRange(east, 20, 50);

        int extra = 0;
        for (int i = 0; i < 60; i++)
        {
            Pack(0, 12, 13, 16);  // the wallet: each extra souvenir at 20%
            Trip();
            extra += Result.omiyage[0, 1] + Result.omiyage[0, 2];
        }
        // Across 60 trips, souvenirs in positions 1 or 2 must turn up at least once.
        Assert.True(extra > 0);
    }

    [Fact]
    public void BellsOfTheVehiclesGroundBringFriends()
    {
        UmaManager.Init();
        for (int i = 0; i < 3; i++)
        {
            Pack(0, 9, 30);  // sky vehicle with the sky stick: 115%
            Trip();
        }
        // Three trips at 115% each bring a friend every time, so slots 1 to 3 all end in state 1.
        Assert.Equal(new[] { 1, 1, 1 }, Save.denpaData.denpaState.Skip(1));

        int friends = 0;
        for (int i = 0; i < 30; i++)
        {
            // Slots are cleared each trip so the sum counts only that trip's friends. At 15% over
            // 30 trips about 4.5 are expected, and up to 20 is allowed.
            Array.Clear(Save.denpaData.denpaState);
            Pack(0, 1, 30);  // land vehicle: the sky stick does nothing, 15%
            Trip();
            friends += Save.denpaData.denpaState.Sum();
        }
        Assert.InRange(friends, 0, 20);
    }

    [Fact]
    public void TheAlbumOpensHeldEntriesAndGoesBack()
    {
        ToHome();
        // Photo 12 and UMA 14 are marked held; the first album category has 12 pages that wrap
        // both ways.
        Save.syasinFlag[12] = 1;
        Save.umaFlag[14] = 1;
        Run("HomeMain.OpenDialog OMOIDE");
        Assert.True(Active("DialogManager/DialogCanvas/OmoideTop"));
        Run("DialogManager.OpenOmoideDialog 0");
        Assert.Equal("1 / 12", TextAt("DialogManager/DialogCanvas/OmoideList/PageNumber"));
        Run("DialogManager.PrevOmoidePage");
        Assert.Equal("12 / 12", TextAt("DialogManager/DialogCanvas/OmoideList/PageNumber"));
        // On page 2, entry 2 is not held, so nothing opens; entry 3 is the held photo, shown as
        // snap_0043.
        Run("DialogManager.NextOmoidePage", "DialogManager.NextOmoidePage", "DialogManager.OpenOmoideOneDialog 2");
        Assert.False(Active("DialogManager/DialogCanvas/OmoideOne"));
        Assert.Equal("Snap/snap_0043", Find("DialogManager/DialogCanvas/OmoideList/Icon3/Snap").GetComponent<Image>().sprite.name);
        Run("DialogManager.OpenOmoideOneDialog 3");
        Assert.Equal("Snap/snap_0043", Find("DialogManager/DialogCanvas/OmoideOne/Snap").GetComponent<Image>().sprite.name);

        // TweetSnap prints a share line and writes share.png to the temporary cache folder, and
        // the file must load as an image.
        string printed = Run("DialogManager.TweetSnap", "wait 0.1");
        Assert.Matches("Share: text \"#UMAシャッター\" url \"\" image .*share.png", printed);
        byte[] png = System.IO.File.ReadAllBytes(System.IO.Path.Combine(Application.temporaryCachePath, "share.png"));
        Assert.True(new Texture2D(1, 1).LoadImage(png));

        // Closing the single view returns to the list on the same page.
        Run("DialogManager.CloseDialog 0");
        Assert.Equal("2 / 12", TextAt("DialogManager/DialogCanvas/OmoideList/PageNumber"));
        Run("DialogManager.CloseDialog 0", "DialogManager.OpenOmoideDialog 1", "DialogManager.NextOmoidePage", "DialogManager.OpenOmoideOneDialog 5");
        Assert.Equal("【超能力者】\n超能力者、一歩間違えれば\nただのマジシャン", TextAt("DialogManager/DialogCanvas/OmoideOne/TextFlame/Text"));
        Run("DialogManager.CloseDialog 0", "DialogManager.CloseDialog 0");
        Assert.True(Active("DialogManager/DialogCanvas/OmoideTop"));
        // Category 4 opens item entries; its entry 1 is item 1.
        Run("DialogManager.OpenOmoideDialog 4", "DialogManager.OpenOmoideOneDialog 1");
        Assert.StartsWith("【さんりんしゃ】", TextAt("DialogManager/DialogCanvas/OmoideOne/TextFlame/Text"));
    }
}
