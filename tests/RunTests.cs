/*
 * Plays whole runs through the console, from the start animation to game over or a return home,
 * and checks the HUD, the chef lines, cooking, guests and the tutorial. Most tests enter through
 * StartRun, which turns the tutorial off and waits out the start animation. They then advance the
 * clock, roughly a day per "wait 6.3", and steer state by writing Singleton.Instance fields
 * between commands. Because run state lives in Singleton.Instance, assertions mix shown text with
 * those fields and with Time.timeScale for pause checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Play
{
    [Fact]
    public void StartPlaysTheMainAnimationIntoARunWithTheTutorial()
    {
        // At 0.4 s the start animation is still running and GameStart is false; by 1.1 s the run
        // has begun, with the default tutorial on page 1.
        Do("click Start", "wait 0.4");
        Assert.NotNull(Shows("Main/Start"));
        Assert.False(Singleton.Instance.GameStart);
        Do("wait 0.7");
        Assert.Null(Shows("Main/Start"));
        Assert.True(Singleton.Instance.GameStart);
        Assert.Equal("Pause button", Shows("Board/Pause"));
        Assert.Equal("tuto1", Shows("Board/Tutorial/Tuto1"));
    }

    [Fact]
    public void HudTurnsTheDaysAndFollowsMoneyAndTheAngerBands()
    {
        StartRun();
        // A run starts on day 0 with 40 money.
        Assert.Equal("\"월\"", Shows("Board/Day"));
        Assert.Equal("\"0\"", Shows("Board/DayNum"));
        Assert.Equal("\"40\"", Shows("Board/Money"));
        // 6.3 s is just over one day, so the counter moves to 1.
        Do("wait 6.3");
        Assert.Equal("\"화\"", Shows("Board/Day"));
        Assert.Equal("\"1\"", Shows("Board/DayNum"));
        string[] faces = { "face1", "face2", "face3", "face4" };
        string[] music = { "music=inGameBgm", "music=inGameBgm pitch=1.25", "music=inGameBgm pitch=1.5", "music=inGameBgm pitch=1.75" };
        // Bands run from high to low at band * 0.25 + 0.1. Band 2, for example, gives 0.6, face3
        // and pitch 1.5, and the slider value is compared by its first three characters, "0.6".
        for (int band = 3; band >= 0; band--)
        {
            Singleton.Instance.angryGauge = band * 0.25f + 0.1f;
            Do("wait 0.1");
            Assert.Equal(faces[band], Shows("Board/Face"));
            Assert.Equal(music[band], Shows("Board/Music"));
            Assert.StartsWith("slider=" + (band * 0.25f + 0.1f).ToString().Substring(0, 3), Shows("Board/AngrySlider"));
        }
        // Money written straight into the field shows on the HUD after one short wait.
        Singleton.Instance.inGameMoney = 55;
        Do("wait 0.1");
        Assert.Equal("\"55\"", Shows("Board/Money"));
    }

    [Fact]
    public void PauseStopsTheClockUntilResumedByButtonOrEscape()
    {
        StartRun();
        // The 10 s waited while paused would be over a day, yet the counter stays at 0.
        Do("click Pause", "wait 10");
        Assert.NotNull(Shows("Board/PausePanel"));
        Assert.Equal("\"0\"", Shows("Board/DayNum"));
        Do("click Resume", "wait 6.3");
        Assert.Null(Shows("Board/PausePanel"));
        Assert.Equal("\"1\"", Shows("Board/DayNum"));
        // Escape toggles the pause panel, and Time.timeScale follows it between 0 and 1.
        Do("key escape");
        Assert.NotNull(Shows("Board/PausePanel"));
        Assert.Equal(0, Time.timeScale);
        Do("key escape");
        Assert.Null(Shows("Board/PausePanel"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LinesCostNothingThen80And120AndWarnWhenShort()
    {
        StartRun();
        Do("click Hire1", "click Hire2");
        Assert.Equal("\"나비\"", Shows("Board/Bottom/MasterList/Line1/Name"));
        Assert.Null(Shows("Board/Bottom/MasterList/Line2/Name"));
        Assert.Equal("moneyWarning", Shows("Board/MoneyWarning"));
        Singleton.Instance.inGameMoney = 200;
        Do("click Hire2", "click Hire3");
        Assert.NotNull(Shows("Board/Bottom/MasterList/Line2/Name"));
        Assert.NotNull(Shows("Board/Bottom/MasterList/Line3/Name"));
        Assert.Null(Shows("Board/Bottom/MasterList/Hire3"));
        Assert.Equal(0, Singleton.Instance.inGameMoney);
    }

    [Fact]
    public void ARecipeIsLearnedIntoAnOpenSlotFor10()
    {
        StartRun();
        // Clicking an empty slot opens the recipe panel; two escapes leave it closed.
        Do("click Hire1", "click Line1/Slot0");
        Assert.NotNull(Shows("Board/Bottom/Recipes"));
        Do("key escape", "key escape");
        Assert.Null(Shows("Board/Bottom/Recipes"));
        Singleton.Instance.inGameMoney = 130;
        Do("click Hire2", "click Line2/Slot0", "click Recipe5", "wait 0.1");
        Assert.Equal("recipe5 button", Shows("Board/Bottom/MasterList/Line2/Slot0"));
        Assert.Equal("plus button", Shows("Board/Bottom/MasterList/Line1/Slot0"));
        Do("click Line1/Slot0", "click Recipe3", "wait 0.1");
        Assert.Equal("recipe3 button", Shows("Board/Bottom/MasterList/Line1/Slot0"));
        Assert.Null(Shows("Board/Bottom/Recipes"));
        Assert.Equal(30, Singleton.Instance.inGameMoney);
        // With 5, below the 10 a recipe costs, the warning shows and the slot stays empty. The
        // recipe panel stays open, so the retry below clicks Recipe4 without reopening it.
        Singleton.Instance.inGameMoney = 5;
        Do("click Line1/Slot1", "click Recipe4", "wait 0.1");
        Assert.NotNull(Shows("Board/MoneyWarning"));
        Assert.Equal("plus button", Shows("Board/Bottom/MasterList/Line1/Slot1"));
        Singleton.Instance.inGameMoney = 10;
        Do("click Recipe4", "wait 0.1");
        Assert.Equal("recipe4 button", Shows("Board/Bottom/MasterList/Line1/Slot1"));
        Assert.Equal("recipe3 button", Shows("Board/Bottom/MasterList/Line1/Slot0"));
        Do("click Line1/Fire");
        Assert.Equal("plus button", Shows("Board/Bottom/MasterList/Line1/Slot0"));
    }

    [Fact]
    public void ALearnedSlotCooksByTheChefsSpeedAndTheDishHoldsItsLine()
    {
        StartRun();
        Learn(9);
        // Half filled after 1 s means recipe 9 takes 2 s at this chef's speed. While slot 0 cooks,
        // slot 1 is shown off.
        Do("click Line1/Slot1", "click Recipe8", "wait 0.1", "click Line1/Slot0", "wait 1");
        Assert.Equal("recipe9 fill=0.5", Shows("Board/Bottom/MasterList/Line1/Slot0/Timer"));
        Assert.Equal("recipe8 button off", Shows("Board/Bottom/MasterList/Line1/Slot1"));
        Do("wait 1.1");
        Assert.True(Singleton.Instance.cookingDone[0]);
        Assert.Equal(9, Singleton.Instance.cookingRecipe[0]);
        Assert.Null(Shows("Board/Bottom/MasterList/Line1/Slot0/Timer"));
        // While the line holds a finished dish, clicking slot 1 starts no timer.
        Do("click Line1/Slot1", "wait 0.1");
        Assert.Null(Shows("Board/Bottom/MasterList/Line1/Slot1/Timer"));
    }

    [Fact]
    public void GuestsArriveEachDayOrderingFromTheDaysMenu()
    {
        StartRun();
        // Day 0 brings one guest, who orders from ids 0–3, the first menu block.
        string[] guests = Guests();
        Assert.Single(guests);
        Assert.Matches("sushi[0-3]$", guests[0]);
        Do("wait 6.3");
        Assert.Equal(2, Guests().Length);
    }

    [Fact]
    public void AServedGuestEatsLowersTheAngerPaysAndLeaves()
    {
        StartRun();
        // The order number is the text after "sushi" in the guest's order line.
        int order = int.Parse(Guests()[0].Split("sushi")[1]);
        Learn(order);
        // 2.1 s cooks the dish; the guest takes it, leaves the order list, and the held dish is
        // cleared.
        Do("click Line1/Slot0", "wait 2.1");
        Assert.Empty(Guests());
        Assert.False(Singleton.Instance.cookingDone[0]);
        float anger = Singleton.Instance.angryGauge;
        Assert.True(anger > 0);
        // Polls for up to 4 s until the payment effect appears.
        for (int i = 0; i < 40 && Shows("Board/Guests/PlusMoney(Clone)") == null; i++)
        {
            Do("wait 0.1");
        }
        Assert.Equal("plusMoney", Shows("Board/Guests/PlusMoney(Clone)"));
        Assert.Equal(0, Singleton.Instance.angryGauge);
        // The 10 paid for the recipe is earned back as pay: 40 − 10 + 10 = 40.
        Assert.Equal(40, Singleton.Instance.inGameMoney);
        Assert.DoesNotContain(Do("show"), l => l.StartsWith("Board/Guests/Guest"));
        Assert.Equal(9, Singleton.Instance.ableWorkCount);
    }

    [Fact]
    public void ChureCalmsEveryGuestPresentWithoutPay()
    {
        StartRun();
        // Waiting one day brings a second guest and raises the anger.
        Do("wait 6.3");
        float anger = Singleton.Instance.angryGauge;
        // Chure is used once and then shown off. Every guest leaves, the anger drops and the money
        // stays at 40.
        Do("click Chure", "wait 3");
        Assert.Equal("Chure button off", Shows("Board/Chure"));
        Assert.DoesNotContain(Do("show"), l => l.StartsWith("Board/Guests/Guest"));
        Assert.True(Singleton.Instance.angryGauge < anger);
        Assert.Equal(40, Singleton.Instance.inGameMoney);
    }

    [Fact]
    public void SundayOpensTheWeeklyRewardAndAChurePickRefillsIt()
    {
        StartRun();
        // Chure is used here so that the reward's Chure pick has something to refill.
        Do("click Hire1", "click Chure");
        // Day 5 plus 6.9 s reaches Sunday: the day label turns red, the week-1 reward opens and
        // time stops.
        Singleton.Instance.inGameDay = 5;
        Do("wait 6.9");
        Assert.Equal("\"일\" color=(1,0.24,0.24,1)", Shows("Board/Day"));
        Assert.Equal("\"1주차 보상!\"", Shows("Board/Reward/Title"));
        Assert.Equal(0, Time.timeScale);
        // Called on the reward panel before Pick2 so that this pick refills Chure, as the asserts
        // below confirm.
        Get<weekRewardCon>("Board/Reward").reward_MoneyChure(1, 1);
        Do("click Pick2");
        Assert.Equal("Chure button", Shows("Board/Chure"));
        Assert.Null(Shows("Board/Reward"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FullAngerEndsTheRunAndTheBlackoutBanksTheCoinsAndTheRecord()
    {
        // Sound is turned on so that the game-over sound is printed.
        PlayerPrefs.SetInt("soundOnOff", 1);
        PlayerPrefs.SetInt("goldMoney", 100);
        StartRun();
        // 12.6 s is two days, which the game-over panel then reports.
        Do("wait 12.6");
        // From 0.99, the anger fills within the next second and ends the run.
        Singleton.Instance.angryGauge = 0.99f;
        Do("wait 1");
        string[] shown = Do("show");
        Assert.Contains("sound: gameOver", shown);
        Assert.Contains("Board/GameOver/Days: \"총 2 일 영업했다냥!\"", shown);
        Assert.Contains("Board/GameOver/Coins: \"40 모았다냥!\"", shown);
        Assert.False(Singleton.Instance.GameStart);
        // After OK and the blackout, the 40 coins are banked (100 + 40 = 140). The 2 days beat the
        // record of 0 from the cleared preferences, so the new-record icon shows.
        Do("click GameOverOK", "wait 1.1");
        shown = Do("show");
        Assert.Contains("Main/Gold: \"140\"", shown);
        Assert.Contains("Main/Leaderboard/Record: \"기록 : 2일\"", shown);
        Assert.Contains("Main/NewIcon: newRecord", shown);
        Assert.DoesNotContain(shown, l => l.StartsWith("Board") || l.StartsWith("BlackOut"));
        // The next run starts without the game-over panel, with the music back at normal pitch.
        Do("click Start", "wait 1.1");
        Assert.True(Singleton.Instance.GameStart);
        Assert.Null(Shows("Board/GameOver"));
        Assert.Equal("music=inGameBgm", Shows("Board/Music"));
    }

    [Fact]
    public void PauseHomeLeavesTheRunBankingNothingKeepingTheLongerRecordAndTheNextRunStartsClean()
    {
        // A record of 5 is longer than this run's 1 day, so leaving from the pause menu changes
        // neither the gold nor the record, and no icon shows.
        PlayerPrefs.SetInt("goldMoney", 100);
        PlayerPrefs.SetInt("bestRecord", 5);
        StartRun();
        Do("wait 6.3", "click Pause", "click Home", "wait 1.1");
        Assert.Equal("\"100\"", Shows("Main/Gold"));
        Assert.Equal("\"기록 : 5일\"", Shows("Main/Leaderboard/Record"));
        Assert.Null(Shows("Main/NewIcon"));
        Assert.Null(Shows("Board/Pause"));
        // Leaving from the pause menu restores Time.timeScale to 1.
        Assert.Equal(1, Time.timeScale);
        Do("click Start", "wait 1.1");
        // The next run starts over at day 0, with one guest and no pause panel.
        Assert.Single(Guests());
        Assert.Equal("\"0\"", Shows("Board/DayNum"));
        Assert.Null(Shows("Board/PausePanel"));
    }

    [Fact]
    public void TutorialStepsEightPagesWhileTheClockWaits()
    {
        // The tutorial is on by default, and the day counter stays blank while it runs.
        Do("click Start", "wait 10");
        Assert.Equal("\"\"", Shows("Board/DayNum"));
        // After 5 s on page 3, the single guest has added no anger, since the clock is held.
        Do("click Next", "click Hire1", "click Line1/Slot0", "wait 5");
        Assert.Equal("tuto3", Shows("Board/Tutorial/Tuto3"));
        Assert.Single(Guests());
        Assert.Equal(0, Singleton.Instance.angryGauge);
        // Choosing the recipe and four Next clicks reach page 8 with the day still at 0.
        Do("click Recipe0", "click Next", "click Next", "click Next", "click Next");
        Assert.Equal("tuto8", Shows("Board/Tutorial/Tuto8"));
        Assert.Equal("\"0\"", Shows("Board/DayNum"));
        // Closing page 8 starts the clock, so one day later the counter shows 1.
        Do("click Next", "wait 6.3");
        Assert.Null(Shows("Board/Tutorial/Tuto8"));
        Assert.Equal("\"1\"", Shows("Board/DayNum"));
        // Left from page 8, the next run shows page 1 alone.
        Do("click Pause", "click Home", "wait 1.1", "click Start", "wait 1.2", "click Next", "click Hire1", "click Line1/Slot0", "click Recipe0");
        Do("click Next", "click Next", "click Next", "click Next", "click Pause", "click Home", "wait 1.1", "click Start", "wait 1.2");
        Assert.Equal("tuto1", Shows("Board/Tutorial/Tuto1"));
        Assert.Null(Shows("Board/Tutorial/Tuto8"));
    }
}
