/*
 * Tests that drive the game with command strings passed to Run, such as a method to call, "wait"
 * seconds, "set" a control's value, "pause" or "show". The text Run returns is searched for
 * printed lines, such as "♪ Sound/…" entries. The tests then check the scene name, active objects,
 * label texts and component state through Find, TextAt and Active. Most tests call ToHome before
 * working from the Home scene.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Title, Home, the tutorial, options, help, the Load scene, the shop and image loading.</summary>
public class StartTests : GameTest
{
    [Fact]
    public void TitleStartPlaysOkAndOpensHome()
    {
        string printed = Run("TitleMain.StartClick");
        Assert.Contains("♪ Sound/se_ok", printed);
        Assert.Equal("Home", Engine.SceneName);
    }

    [Fact]
    public void TitleWalkersCrossAndAreGone()
    {
        Run("TitleMain.TitleAClick", "TitleMain.TitleAClick", "TitleMain.TitleAClick");
        // Each of the three clicks adds one walker under Asobi, so three children exist until the
        // six-second wait has let every walker cross.
        Assert.Equal(3, Find("TitleCanvas/Asobi").transform.childCount);
        Run("wait 6");
        Assert.Equal(0, Find("TitleCanvas/Asobi").transform.childCount);
    }

    [Fact]
    public void TitleFlashLightsBrieflyAndRepeatsWhileHeld()
    {
        Run("TitleMain.FlashClick");
        Image[] panels = { Find("TitleCanvas/FlashPanel").GetComponent<Image>(), Find("TitleCanvas/Flash2Panel").GetComponent<Image>() };
        // One click lights exactly one of the two flash panels, and after 0.1 seconds neither is
        // lit.
        Assert.Single(panels, p => p.enabled);
        Run("wait 0.1");
        Assert.DoesNotContain(panels, p => p.enabled);

        string held = Run("TitleMain.FlashPressDown", "wait 1");
        // Holding for one second repeats the shutter sound, and a range of 4 to 5 allows for where
        // the last repeat falls at the one-second edge; after release the next second has none.
        Assert.InRange(Count(held, "se_shutter"), 4, 5);
        Assert.Equal(0, Count(Run("TitleMain.FlashPressUp", "wait 1"), "se_shutter"));
    }

    [Fact]
    public void NewGameHomeOpensTheTutorialThatPagesAndCloses()
    {
        string printed = Run("TitleMain.StartClick");
        Assert.Contains("♪ Sound/bgm_home (loop)", printed);
        Assert.True(Active("DialogManager/DialogCanvas/Tutorial/Page1"));
        Assert.Equal("1 / 3", TextAt("DialogManager/DialogCanvas/Tutorial/PageNumber"));
        // Paging wraps both ways: Prev from page 1 shows page 3, and Next from page 3 returns to
        // page 1.
        Run("DialogManager.PrevTutorialPage");
        Assert.True(Active("DialogManager/DialogCanvas/Tutorial/Page3"));
        Run("DialogManager.NextTutorialPage");
        Assert.True(Active("DialogManager/DialogCanvas/Tutorial/Page1"));
        Run("DialogManager.CloseDialog 0");
        Assert.False(DialogOpen);
        // A new game starts Home with zero coins.
        Assert.Equal("0", TextAt("HomeMain/MainCanvas/CoinNumber"));
    }

    [Fact]
    public void OptionsChangeTheSoundAndCloseIntoHelp()
    {
        ToHome();
        Run("DialogManager.OptionClick",
            "set DialogManager/DialogCanvas/Option/BgmVolume 0.25",
            "set DialogManager/DialogCanvas/Option/SeVolume 0.5",
            "set DialogManager/DialogCanvas/Option/BgmMute true",
            "set DialogManager/DialogCanvas/Option/SeMute true");
        SoundManager sound = SoundManager.Instance;
        // One tuple comparison checks both volumes and both mute flags at once.
        Assert.Equal((0.25f, 0.5f, true, true), (sound.BgmVolume, sound.SeVolume, sound.BgmMuteFlag, sound.SeMuteFlag));
        // With SE muted, closing the options prints no sound line, and the help dialog is then
        // shown.
        Assert.Equal(0, Count(Run("DialogManager.CloseDialog 0"), "♪"));
        Assert.True(Active("DialogManager/DialogCanvas/Help"));
    }

    [Fact]
    public void HelpShowsTheWebPageAndReturnsHome()
    {
        ToHome();
        string printed = Run("DialogManager.WebHelpClick");
        WebViewObject web = Find("WebViewObject").GetComponent<WebViewObject>();
        Assert.EndsWith("Web/help.html", web.url);
        Assert.Contains("あそびかた", printed);
        // The web view keeps a bottom margin of 231 so that the page leaves that strip of the
        // screen free.
        Assert.Equal(new[] { 0, 0, 0, 231 }, web.margins);
        Run("WebMain.EndClick");
        Assert.Equal("Home", Engine.SceneName);

        // WebMain's Start may come first on the object: the web view is there before it.
        GameObject other = new GameObject("Web");
        other.AddComponent<WebMain>();
        other.AddComponent<WebviewManager>();
        Run("show");
        Assert.Equal(new[] { 0, 0, 0, 231 }, Find("WebViewObject").GetComponent<WebViewObject>().margins);
    }

    [Fact]
    public void PauseOnHomeLoadsAndJarKunWalksBack()
    {
        ToHome();
        Run("pause");
        Assert.Equal("Load", Engine.SceneName);
        Transform jar = Find("JarKun").transform;
        // The first pause shows JarKun just inside the left edge, walking to near the centre
        // within two seconds and returning Home two seconds later.
        Assert.InRange(jar.localPosition.x, -600, -590);
        Run("wait 2");
        Assert.InRange(jar.localPosition.x, -30, 30);
        Run("wait 2");
        Assert.Equal("Home", Engine.SceneName);

        Run("pause");
        jar = Find("JarKun").transform;
        // The second pause starts JarKun on the right edge instead, and TitleA has moved left of
        // 600 by three seconds.
        Assert.InRange(jar.localPosition.x, 590, 600);
        Run("wait 3");
        Assert.True(Find("TitleA").transform.localPosition.x < 600);
        Run("wait 2.1");
        Assert.Equal("Home", Engine.SceneName);
    }

    [Fact]
    public void ShopListsPagesAndShowsAnItem()
    {
        ToHome();
        Save.SetGameState(100, 1);
        Run("HomeMain.ShopClick");
        Assert.Equal("1 / 3", TextAt("ShopMain/MainCanvas/PageNumber"));
        Assert.Equal("20", TextAt("ShopMain/MainCanvas/BuyIcon1/CoinNumber"));
        // Prev from page 1 wraps to page 3 of 3, which holds fewer than six items.
        Run("ShopMain.PrevBuyPage");
        Assert.Equal("3 / 3", TextAt("ShopMain/MainCanvas/PageNumber"));
        Assert.False(Active("ShopMain/MainCanvas/BuyIcon6"));
        // Next wraps back to page 1 before item 2's dialog opens with its text and price.
        Run("ShopMain.NextBuyPage", "ShopMain.OpenBuyDialog 2");
        Assert.Equal("【じてんしゃ】\nじてんしゃ１つで世界が広がった\nあの夏も遠い思い出", TextAt("DialogManager/DialogCanvas/ShopItem/TextFlame/Text"));
        Assert.Equal("100", TextAt("DialogManager/DialogCanvas/ShopItem/BuyIcon/CoinNumber"));
        Run("ShopMain.HomeClick");
        Assert.Equal("Home", Engine.SceneName);
    }

    [Fact]
    public void FileManagerLoadsPngSprites()
    {
        byte[] png = new Texture2D(64, 32).EncodeToPNG();
        string file = Path.Combine(dir, "a.png");
        File.WriteAllBytes(file, png);
        Sprite sprite = FileManager.SpriteFromFile(file);
        Assert.Equal((64f, 32f), (sprite.rect.width, sprite.rect.height));
        // A missing file yields null rather than a sprite.
        Assert.Null(FileManager.SpriteFromFile(Path.Combine(dir, "none.png")));

        File.WriteAllBytes(Path.Combine(Application.streamingAssetsPath, "test_a.png"), png);
        Assert.Equal(64, FileManager.LoadSpriteStrimingAssets("test_a.png").texture.width);

        // Loading a streaming image copies it into the temporary cache and sizes the panel to the
        // image, so its height becomes 32.
        Run("FileManager.LoadStreamingImage test_a.png TitleCanvas/FlashPanel", "wait 0.1");
        Assert.True(File.Exists(Path.Combine(Application.temporaryCachePath, "test_a.png")));
        Assert.Equal(32, ((RectTransform)Find("TitleCanvas/FlashPanel").transform).sizeDelta.y);
    }
}
