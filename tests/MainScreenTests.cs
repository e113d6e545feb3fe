/*
 * Drives the main screen through console commands and checks what the "show" dump prints, with
 * settings seeded through PlayerPrefs between the base constructor and the first command. Each
 * test inherits Play, so it starts from a rebuilt scene with cleared preferences. Calling Restart
 * inside a test rebuilds the scene but keeps the saved preferences, which is how persistence
 * across starts is checked. Assertions read either the raw lines returned by Do or the single
 * value Shows extracts for one path, where null means the path is absent from the dump.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using Xunit;

public class MainScreenTests : Play
{
    [Fact]
    public void MainScreenShowsGoldDiaAndRecordAndTheNoticeUntilClosed()
    {
        // These are written after the constructor has built the scene and cleared preferences, yet
        // the first show already prints them, so the main screen picks up saved values after
        // construction.
        PlayerPrefs.SetInt("goldMoney", 120);
        PlayerPrefs.SetInt("greenDia", 7);
        PlayerPrefs.SetInt("bestRecord", 3);
        string[] shown = Do("show");
        Assert.Contains("Main/Gold: \"120\"", shown);
        Assert.Contains("Main/Dia: \"7\"", shown);
        Assert.Contains("Main/Leaderboard/Record: \"기록 : 3일\"", shown);
        Assert.Contains("Main/FirstNotice: notice", shown);
        // A seeded record alone does not raise the new-record icon; the run tests show it
        // appearing only after a run sets a record.
        Assert.DoesNotContain(shown, l => l.StartsWith("Main/NewIcon"));
        // Confirming the notice must be saved: after Restart re-reads preferences, FirstNotice no
        // longer appears in the dump.
        Do("click NoticeOK");
        Restart();
        Assert.Null(Shows("Main/FirstNotice"));
    }

    [Fact]
    public void EscapeClosesOneLayerOrTogglesTheExitDialog()
    {
        // Escape closes only the topmost layer: the market opened over the collection closes, and
        // the collection stays open.
        Do("click Collection", "click MarketButton", "key escape");
        Assert.Null(Shows("Main/Market"));
        Assert.NotNull(Shows("Main/MasterCollect"));
        // Each escape here is used up closing a panel (the collection, then the photo frame), so
        // none of them opens the exit dialog.
        Do("key escape", "click Photo", "key escape");
        Assert.Null(Shows("Main/MasterCollect"));
        Assert.Null(Shows("Main/PhotoFrame"));
        Assert.Null(Shows("Main/ExitDialog"));
        // With nothing left open, escape toggles the exit dialog: the first press opens it and the
        // second closes it.
        Do("key escape");
        Assert.NotNull(Shows("Main/ExitDialog"));
        Do("key escape");
        Assert.Null(Shows("Main/ExitDialog"));
        Do("key escape", "click ExitNo");
        Assert.Null(Shows("Main/ExitDialog"));
        // After ExitYes, the show command prints no lines at all.
        Assert.Empty(Do("key escape", "click ExitYes", "show"));
    }

    [Fact]
    public void CollectionUnlocksUpgradesAndHiresChefsAndKeepsThemAcrossStarts()
    {
        // 30000 gold covers the 20000 unlock, which leaves 10000. Hiring and one speed-up then
        // take 5000 more, leaving the 5000 asserted below.
        PlayerPrefs.SetInt("goldMoney", 30000);
        Do("click Collection", "click Entry(Clone) 2", "click BuyGold");
        Assert.Equal("\"치즈\"", Shows("Main/MasterCollect/Name"));
        Assert.Equal("\"10000\"", Shows("Main/Gold"));
        Do("click Tab2", "click Entry(Clone) 2", "click Hire", "click SpeedUp");
        Assert.Equal("chef1", Shows("Main/MasterCollect/Tab2/Face"));
        // A single speed-up reaches the cap, so the cost label switches to MAX, and the speed
        // shows 2 after the restart.
        Assert.Equal("\"MAX\"", Shows("Main/MasterCollect/UpgradePanel/SpeedUp/Cost"));
        Assert.Equal("\"5000\"", Shows("Main/Gold"));
        Do("click Back");
        // The unlock, the speed level and the hired chef's face must all come back from
        // preferences after the rebuild.
        Restart();
        Do("click Collection", "click Entry(Clone) 2");
        Assert.Equal("\"치즈\"", Shows("Main/MasterCollect/Name"));
        Assert.Equal("\"2\"", Shows("Main/MasterCollect/Speed"));
        Assert.Equal("chef1", Shows("Main/MasterCollect/Tab2/Face"));
    }

    [Fact]
    public void UnlockCostsByLevelsAndUpgradesStopAtTwo()
    {
        // 10 dia is exactly entry 2's dia price, so the dia unlock below leaves 0.
        PlayerPrefs.SetInt("greenDia", 10);
        Do("click Collection");
        // Before any entry is chosen, the inventory upgrade is shown off with a MAX cost.
        Assert.Equal("InvenUp button off", Shows("Main/MasterCollect/UpgradePanel/InvenUp"));
        Assert.Equal("\"MAX\"", Shows("Main/MasterCollect/UpgradePanel/InvenUp/Cost"));
        Do("click Entry(Clone) 2");
        Assert.Equal("\"20000\"", Shows("Main/MasterCollect/LockPanel/BuyGold/Price"));
        Assert.Equal("\"10\"", Shows("Main/MasterCollect/LockPanel/BuyDia/Price"));
        // With no gold, BuyGold opens the market instead of unlocking the entry.
        Do("click BuyGold");
        Assert.NotNull(Shows("Main/Market"));
        Do("click MarketClose", "click BuyDia");
        Assert.Equal("\"치즈\"", Shows("Main/MasterCollect/Name"));
        Assert.Equal("\"0\"", Shows("Main/Dia"));
        // Once entry 2 is unlocked, entry 3 is priced at 10000 gold or 5 dia, half of entry 2's
        // 20000 and 10.
        Do("click Entry(Clone) 3");
        Assert.Equal("\"10000\"", Shows("Main/MasterCollect/LockPanel/BuyGold/Price"));
        Assert.Equal("\"5\"", Shows("Main/MasterCollect/LockPanel/BuyDia/Price"));
    }

    [Fact]
    public void MarketPacksReachTheStoreWhichAnswersUnpaid()
    {
        // Starting at 5 gold makes the later credit visible as a sum: 5 + 10000 = 10005.
        PlayerPrefs.SetInt("goldMoney", 5);
        // Pack0 and Pack5 reach the store as gold_10000 and dia_100. The store answers "not paid",
        // so the gold stays at 5.
        string[] said = Do("click MarketButton", "click Pack0", "click Pack5");
        Assert.Contains("store: gold_10000 not paid", said);
        Assert.Contains("store: dia_100 not paid", said);
        Assert.Equal("\"5\"", Shows("Main/Gold"));
        // The market's credit methods are called directly. The short wait lets the main screen
        // refresh its labels before they are read.
        marketCon market = Get<marketCon>("Main/Market");
        market.AddGold(10000);
        market.AddDia(10);
        Do("wait 0.1");
        Assert.Equal("\"10005\"", Shows("Main/Gold"));
        Assert.Equal("\"10\"", Shows("Main/Dia"));
    }

    [Fact]
    public void APaidPurchaseWithARefusedReceiptAddsNothing()
    {
        // This flag makes the store report the purchase as paid, and Play's Dispose clears it
        // again. Pack3 is then paid, but its receipt is refused, so no dia is added and no
        // analytics transaction is recorded.
        UnityPurchasing.paidForTest = true;
        Do("click MarketButton", "click Pack3");
        Assert.Equal("\"0\"", Shows("Main/Dia"));
        Assert.Empty(Analytics.transactions);
    }

    [Fact]
    public void OptionsSaveSoundAndTutorialAndSoundMutesMusicAndEffects()
    {
        // Sound starts on, so the click plays "sound: click1".
        Assert.Contains("sound: click1", Do("click Option", "show"));
        Do("toggle SoundToggle", "toggle TutorialToggle", "show", "click Photo");
        Assert.StartsWith("music=mainBgm muted", Shows("Main"));
        // The tutorial toggle is saved to preferences at once, before any restart.
        Assert.Equal(0, PlayerPrefs.GetInt("tutorialOnOff"));
        // After a restart, the muted sound persists: the click is silent and the music stays
        // muted.
        Restart();
        Assert.DoesNotContain("sound: click1", Do("click Option", "show"));
        Assert.StartsWith("music=mainBgm muted", Shows("Main"));
        // Toggling sound back on restores both the click effect and the unmuted music.
        Do("toggle SoundToggle", "show", "click Photo");
        Assert.Contains("sound: click1", Do("show"));
        Assert.StartsWith("music=mainBgm anim", Shows("Main"));
        Restart();
        // After another restart, the toggles show the saved states: sound on and tutorial off.
        Do("click Option");
        Assert.Equal("toggle on", Shows("Main/OptionPanel/SoundToggle"));
        Assert.Equal("toggle off", Shows("Main/OptionPanel/TutorialToggle"));
    }

    [Fact]
    public void PhotoAlbumShowsTheThreeLinesChefs()
    {
        // The value stored under lineCat1 appears on Cat2 as chef3, while Cat1 and Cat3 keep
        // chef0.
        PlayerPrefs.SetInt("lineCat1", 3);
        string[] shown = Do("click Photo", "show");
        Assert.Contains("Main/PhotoPanel/Cat1/Head: chef0", shown);
        Assert.Contains("Main/PhotoPanel/Cat2/Head: chef3", shown);
        Assert.Contains("Main/PhotoPanel/Cat2/Body: body0", shown);
        Assert.Contains("Main/PhotoPanel/Cat3/Head: chef0", shown);
        // Closing the album removes its parts from the dump.
        Do("click PhotoClose");
        Assert.Null(Shows("Main/PhotoPanel/Cat1/Head"));
    }

    [Fact]
    public void LeaderboardReportsTheBestRecord()
    {
        PlayerPrefs.SetInt("bestRecord", 12);
        // The leaderboard call reports the saved best record, 12, as the local player's score at
        // rank 1.
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: 1. local player 12", Do("click Leaderboard"));
    }
}
