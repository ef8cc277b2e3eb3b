using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

static class RuleSteps
{
    // Holds the axis until the swing falls (axis 1 throws it over in about a second).
    public static void Fall(Game game, int axis = 1)
    {
        game.Run("axis " + axis);
        for (int i = 0; i < 300 && SwingState.IsPlaying; i++)
            game.Run("wait 0.1");
        game.Run("axis 0");
    }

    // Birds that sat on the swing take a moment to leave; restart waits for them.
    public static void Repeat(Game game)
    {
        game.Run("wait 2");
        Assert.Equal("", game.Run("press GameOverScreen.OnRepeatBtnClick"));
        game.Run("wait 1.6");
    }

    public static void KickABird(Game game)
    {
        for (int i = 0; i < 600 && SessionScores.totalScores == 0; i++)
            game.Run("clickobj Bird");
    }

    // A game that starts from these saved prefs.
    public static Game WithPrefs(params (string key, int value)[] prefs)
    {
        PlayerPrefs.path = null;
        foreach ((string key, int value) in prefs)
            PlayerPrefs.SetInt(key, value);
        return new Game(keepPrefs: true);
    }
}

public class SwingRules
{
    [Fact]
    public void WhilePausedTheSwingDoesNotMove()
    {
        using Game game = new Game();
        game.StartRound();
        game.Run("wait 1");
        Assert.Equal("", game.Run("press GameScreen.OnPauseBtnClick"));
        float angle = Player.SwingAngle();

        game.Run("wait 2");
        Assert.Equal(angle, Player.SwingAngle());
        Assert.True(SwingState.IsPlaying);

        game.Run("press PauseScreen.OnContinueBtnClick", "wait 2");
        Assert.NotEqual(angle, Player.SwingAngle());
    }

    [Fact]
    public void ASeatPointIsReservedOnceAndRestartWaitsUntilEveryPointIsBack()
    {
        using Game game = new Game();
        BirdPointManager manager = BirdPointManager.instance;
        Transform[] taken = new Transform[manager.points.Length];
        for (int i = 0; i < taken.Length; i++)
            taken[i] = manager.GetFreePoint();
        Assert.False(GameManager.restartAvailable);
        Assert.Null(manager.GetFreePoint());
        Assert.Equal(taken.Length, taken.Distinct().Count(p => p != null));

        manager.SetFreePoint(taken[2]);
        Assert.False(GameManager.restartAvailable);
        Assert.Same(taken[2], manager.GetFreePoint());

        foreach (Transform point in taken)
            manager.SetFreePoint(point);
        Assert.True(GameManager.restartAvailable);
    }

    [Fact]
    public void PlayDoesNotCountDownWhileASeatPointIsReserved()
    {
        using Game game = new Game();
        game.Run("press MainMenuScreen.OnPlayBtnClick", "press GDPRScreen.OnOkBtnClick");
        Transform seat = BirdPointManager.instance.GetFreePoint();

        game.Run("press MainMenuScreen.OnPlayBtnClick", "wait 0.5");
        Assert.Equal("", GameScreen.instance.countdownText.text);
        game.Run("wait 1.5");
        Assert.False(SwingState.IsPlaying);

        BirdPointManager.instance.SetFreePoint(seat);
        GameManager.instance.PrepareForStart();
        game.Run("wait 1.6");
        Assert.True(SwingState.IsPlaying);
    }
}

public class AdRules
{
    [Fact]
    public void AfterADoubleCoinsAdTheNextStartAdComesFourRoundsLater()
    {
        using Game game = new Game();
        game.StartRound();
        RuleSteps.Fall(game);
        RuleSteps.Repeat(game);
        RuleSteps.Fall(game);
        int shown = Advertisement.showCount;
        Assert.Equal("", game.Run("press GameOverScreen.OnDoubleCoinsBtnClick"));
        Assert.Equal(shown + 1, Advertisement.showCount);

        for (int round = 3; round <= 5; round++)
        {
            RuleSteps.Repeat(game);
            RuleSteps.Fall(game);
        }
        Assert.Equal(shown + 1, Advertisement.showCount);
        RuleSteps.Repeat(game);
        Assert.Equal(shown + 2, Advertisement.showCount);
        Assert.True(SwingState.IsPlaying);
    }

    [Fact]
    public void WithADBlockTheFourthStartShowsNoAdButStillStarts()
    {
        using Game game = new Game();
        ADBlock.ADBlockPurchased();
        int shown = Advertisement.showCount;
        game.StartRound();
        for (int round = 2; round <= 4; round++)
        {
            RuleSteps.Fall(game);
            RuleSteps.Repeat(game);
        }

        Assert.Equal(shown, Advertisement.showCount);
        Assert.True(SwingState.IsPlaying);
    }
}

public class DailyRewardRules
{
    static DailyRewardArgs CheckDaysAfterToday(int days)
    {
        string date = DateTime.Now.AddDays(days).ToString("dd.MM.yyyy/HH:mm:ss", CultureInfo.InvariantCulture);
        return DailyRewardParser.ParseAndHandleDownloadedDateTime(date);
    }

    [Fact]
    public void TheFirstCheckRewardsDayOneAndASecondOnTheSameDayNothing()
    {
        using Game game = new Game();
        DailyRewardArgs first = CheckDaysAfterToday(0);
        Assert.True(first.needToReward);
        Assert.Equal(0, first.dayNumb);

        Assert.False(CheckDaysAfterToday(0).needToReward);
    }

    [Theory]
    [InlineData(3, 0, false, 0)]
    [InlineData(3, 1, true, 4)]
    [InlineData(3, 2, true, 0)]
    [InlineData(6, 1, true, 0)]
    public void TheRewardDayFollowsTheDaysSinceTheLastReward(int savedDay, int daysLater, bool rewarded, int day)
    {
        using Game game = new Game();
        DailyRewardLoader.SaveCurrentDate(savedDay);
        DailyRewardArgs args = CheckDaysAfterToday(daysLater);

        Assert.Equal(rewarded, args.needToReward);
        if (rewarded)
            Assert.Equal(day, args.dayNumb);
    }
}

public class ShopRules
{
    [Theory]
    [InlineData(2, "Pirate")]
    [InlineData(3, "Robot")]
    public void APurchaseWithTooLittleMoneyIsRefused(int item, string title)
    {
        using Game game = new Game();
        game.Run("press MainMenuScreen.OnShopBtnClick", "press GDPRScreen.OnOkBtnClick",
            "press MainMenuScreen.OnShopBtnClick", "press Bank.AddSimpleMoneyForTest");
        int coins = Bank.simpleMoney;

        Assert.Equal("", game.Run("press ShopItem.OnBuyBtnClick " + item));
        Assert.Equal(coins, Bank.simpleMoney);
        Assert.Equal(0, Bank.proMoney);
        string line = game.Show().Split('\n').Single(l => l.Contains("Title: " + title + " "));
        Assert.Contains("(Buy Button)", line);
        Assert.DoesNotContain("(Apply Button)", line);
    }
}

public class ProgressRules
{
    [Theory]
    [InlineData(100, 2)]
    [InlineData(99, 1)]
    public void ARoundCarryingExperiencePastTheLevelEndPaysTheLevelReward(int experience, int level)
    {
        using Game game = RuleSteps.WithPrefs(("PLAYER_EXPERIENCE", experience));
        game.StartRound();
        RuleSteps.KickABird(game);
        RuleSteps.Fall(game);
        Assert.Equal(1, SessionScores.totalScores);

        string screen = game.Run("wait 3", "show");
        bool levelUp = level == 2;
        Assert.Equal(levelUp, screen.Contains("(Level Reward shown)"));
        Assert.Equal(levelUp ? GameOverScreen.instance.levelRewardPopup.proMoneyReward : 0, Bank.proMoney);
        Assert.Equal(level, LevelManager.instance.GetLevel());
        Assert.Contains("Level: " + level, screen);
    }

    [Theory]
    [InlineData("QUEST_FIRST", 0, 2, 50, QuestType.KickBirdsSession)]
    [InlineData("QUEST_SECOND", 2, 9, 200, QuestType.KickBirdsTotal)]
    public void CompletingAQuestPaysItAndPutsTheNextOfItsChain(string chain, int index, int progress, int reward, QuestType next)
    {
        using Game game = RuleSteps.WithPrefs((chain + "_INDEX", index), (chain + "_PROGRESS", progress));
        game.StartRound();
        int coins = Bank.simpleMoney;
        RuleSteps.Fall(game);

        Assert.Equal(coins + reward, Bank.simpleMoney);
        QuestData data = chain == "QUEST_FIRST" ? QuestManager.instance.firstQuest : QuestManager.instance.secondQuest;
        Assert.Equal(next, data.currentQuest.type);
        Assert.Equal(0, data.currentQuest.progress);
        Assert.Contains("Completed Title: Play rounds | Reward: +" + reward + " | New Title:", game.Show());
    }

    [Fact]
    public void SessionQuestsRestartWithEachRoundWhileTotalOnesKeepTheirProgress()
    {
        using Game game = RuleSteps.WithPrefs(("QUEST_FIRST_INDEX", 1));
        Quest session = QuestManager.instance.GetFirstQuestData(), total = QuestManager.instance.GetSecondQuestData();
        Assert.Equal(QuestType.KickBirdsSession, session.type);
        Assert.Equal(QuestType.KickBirdsTotal, total.type);
        game.StartRound();
        RuleSteps.KickABird(game);
        Assert.Equal(1, session.progress);
        Assert.Equal(1, total.progress);

        RuleSteps.Fall(game);
        RuleSteps.Repeat(game);
        Assert.Equal(0, session.progress);
        Assert.Equal(1, total.progress);
    }

    [Fact]
    public void ALongerBalanceBecomesTheRecordAndAShorterOneLeavesIt()
    {
        using Game game = new Game();
        game.StartRound();
        RuleSteps.Fall(game, 0);
        int record = BalanceTimer.sessionBalancingTime;
        Assert.True(record > 0);
        Assert.True(BalanceTimer.isNewRecord);
        Assert.Equal(record, PlayerPrefs.GetInt("BALANCE_RECORD"));
        Assert.Contains("(Record Icon)", game.Show());

        RuleSteps.Repeat(game);
        RuleSteps.Fall(game);
        Assert.True(BalanceTimer.sessionBalancingTime < record);
        Assert.False(BalanceTimer.isNewRecord);
        Assert.Equal(record, PlayerPrefs.GetInt("BALANCE_RECORD"));
        Assert.DoesNotContain("(Record Icon)", game.Show());
    }

    [Fact]
    public void ARecordOverFifteenSecondsBeatingAnEarlierOneAsksForARating()
    {
        using Game game = RuleSteps.WithPrefs(("BALANCE_RECORD", 1));
        PlayerPrefs.SetString("RATE_ME_DATE_TIME", DateTime.Now.AddHours(-1).ToString());
        game.Run("wait 40");
        game.StartRound();
        BalanceTimer.instance.AddBird();
        Assert.True(game.Balance(17));
        RuleSteps.Fall(game);
        Assert.True(BalanceTimer.sessionBalancingTime > 15);
        Assert.True(RateMeScreenLoaderInfo.needToShow);
    }
}
