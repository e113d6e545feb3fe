/*
 * Checks rules inside a run that depend on the day counter: the menu shuffle, Sunday's faster
 * clock and the weekly reward picks. Each test enters a run through StartRun, writes
 * Singleton.Instance fields directly to jump to a chosen day or state, and then lets wait commands
 * advance the scene so it reacts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
    [Fact]
    public void TheMenuShuffleKeepsEachBlocksIdsWithinIt()
    {
        StartRun();
        Singleton.Instance.inGameDay = 8;
        for (int i = 0; i < 5; i++)
        {
            // A reset reshuffles and, the day being new again, brings a guest with day 8's row,
            // which lists the ten menus in order.
            Singleton.Instance.GuestGenerator_Initialize = true;
            Do("wait 0.1");
            // Single requires exactly one active guestCon; the guest's openSushi holds the day's
            // menu order.
            int[] menu = Scene.All().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<guestCon>()).Single(c => c != null).openSushi;
            // Menu ids 0–3, 4–5 and 6–9 form three blocks. Each block may be permuted, but no id
            // may leave its block.
            Assert.Equal(new[] { 0, 1, 2, 3 }, menu.Take(4).OrderBy(m => m));
            Assert.Equal(new[] { 4, 5 }, menu.Skip(4).Take(2).OrderBy(m => m));
            Assert.Equal(new[] { 6, 7, 8, 9 }, menu.Skip(6).OrderBy(m => m));
        }
    }

    [Fact]
    public void SundaySpeedsTheClockAndMondayTurnsWhiteAgain()
    {
        StartRun();
        Singleton.Instance.inGameDay = 5;
        // Sunday runs 6 s in all: enough for 7.5 units at 1.3 a second, not at 1.2.
        Do("wait 6.9", "click Pick3", "wait 5.5");
        // Starting from day 5, the count reaches 7 only if Sunday ran on its faster clock.
        Assert.Equal("\"월\"", Shows("Board/Day"));
        Assert.Equal("\"7\"", Shows("Board/DayNum"));
    }

    [Fact]
    public void EachLinesRewardPickDoesWhatItShows()
    {
        StartRun();
        // 200 pays for all three lines (0 + 80 + 120), and Chure is used so that a reward pick can
        // refill it.
        Singleton.Instance.inGameMoney = 200;
        Do("click Hire1", "click Hire2", "click Hire3", "click Chure");
        for (int line = 1; line <= 3; line++)
        {
            Singleton.Instance.angryGauge = 0;
            // This gives days 5, 12 and 19, the day before each Sunday, so line n is tested in
            // week n.
            Singleton.Instance.inGameDay = 7 * line - 2;
            // Polls for up to 10 s, in half-second steps, until the weekly reward appears.
            for (int i = 0; i < 20 && Shows("Board/Reward") == null; i++)
            {
                Do("wait 0.5");
            }
            Do("wait 0.6");
            string pick = "Board/Reward/Pick" + line;
            string left = Shows(pick + "/Left"), right = Shows(pick + "/Right"), amount = Shows(pick + "/Amount");
            // Money is recorded before the pick so that a money reward can be checked as a
            // difference.
            int money = Singleton.Instance.inGameMoney;
            Do("click Pick" + line);
            string lineName = "Board/Bottom/MasterList/Line" + line;
            // The pick's icons decide the expected effect: an extra slot, speed 2, the shown
            // amount added to money, or else Chure refilled.
            if (right == "plusInven")
                Assert.Equal("plus button", Shows(lineName + "/Slot2"));
            else if (right == "plusSpeed")
                Assert.Equal("\"2\"", Shows(lineName + "/Speed"));
            else if (left == "rewardMoney")
                Assert.Equal(money + int.Parse(amount.Trim('"')), Singleton.Instance.inGameMoney);
            else
                Assert.Equal("Chure button", Shows("Board/Chure"));
            // Every kind of pick closes the reward panel.
            Assert.Null(Shows("Board/Reward"));
        }
        // A slot opened after a speed pick cooks at the line's shown speed, as the others do.
        MasterList_Panel panel = Get<MasterList_Panel>("Board/Bottom/MasterList/Line1");
        // Raising speed first and then opening a slot checks that the new slot takes the raised
        // speed.
        panel.upMasterSpeed();
        panel.upMasterInven();
        float speed = float.Parse(Shows("Board/Bottom/MasterList/Line1/Speed").Trim('"'));
        for (int s = 0; s < 6; s++)
        {
            // Opened empty slots show "plus button"; only those are compared with the line's shown
            // speed.
            if (Shows("Board/Bottom/MasterList/Line1/Slot" + s) == "plus button")
                Assert.Equal(speed, Get<MasterList_Rb>("Board/Bottom/MasterList/Line1/Slot" + s).cTimeSpeed);
        }
    }
}
