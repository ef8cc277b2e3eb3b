/*
 * End-to-end checks of the game's main flows: each test builds a fresh Game, which clears the
 * engine loop and the game's writable static fields and, unless keepPrefs is set, points
 * PlayerPrefs at no file, so prefs start empty and stay in memory. Tests drive the game through
 * the host's typed commands (press Type.Method, wait, key, slider, tilt, swipe, hold, clickobj)
 * and through Game's frame helpers Balance and Until. They then read the results from the game's
 * statics and singletons and from the screen text that Show returns. Because all of this state is
 * static and shared, Game turns off parallel test runs. A test that needs a second launch disposes
 * the first Game and opens another with keepPrefs: true, which reuses the same in-memory prefs.
 */
using System;
using UnityEngine;
using Xunit;

public class JobTests
{
    /// <summary>
    /// On a fresh start, with empty prefs and a bank reset to 0 by ClearStatics, the daily reward
    /// shows day 1 worth 50 over the main menu. Pressing OK is expected to leave exactly those 50
    /// coins in the bank and close the reward screen.
    /// </summary>
    [Fact]
    public void StartShowsTheMainMenuAndAFirstDailyRewardWhoseOkCreditsCoins()
    {
        string url = DateServer.Start(0);
        try
        {
            using Game game = new Game(timeUrl: url);
            game.player.realTime = true;
            game.Run("wait 1");
            Assert.True(MainMenuScreen.instance.isActive);
            Assert.True(DailyRewardScreen.instance.isActive);
            Assert.Contains("Day 1 | Value: 50 | (Highlight)", game.Show());

            game.Run("press DailyRewardScreen.OnOkBtnClick");
            Assert.Equal(50, Bank.simpleMoney);
            Assert.False(DailyRewardScreen.instance.isActive);
        }
        finally
        {
            // The date server is stopped in finally, so a failed assertion still shuts it down
            // before the next test starts its own.
            DateServer.Stop();
        }
    }

    /// <summary>
    /// The first Play press opens the consent screen instead of the game. Logged swaps Console.Out,
    /// which captures the line that the Application.OpenURL stub writes for the link button.
    /// </summary>
    [Fact]
    public void PlayAsksForConsentFirstAndASecondStartRemembersIt()
    {
        using (Game game = new Game())
        {
            game.Run("press MainMenuScreen.OnPlayBtnClick");
            Assert.True(GDPRScreen.instance.isActive);
            Assert.False(GameScreen.instance.isActive);
            Assert.Contains("[application] open url https://", game.Logged(() => game.Run("press GDPRScreen.OnLinkBtnClick")));
            game.Run("press GDPRScreen.OnOkBtnClick", "press MainMenuScreen.OnPlayBtnClick");
            Assert.True(GameScreen.instance.isActive);
        }
        // keepPrefs leaves PlayerPrefs on the store the first Game filled in memory, so the saved
        // consent survives, and the shop opens directly with no consent screen.
        using (Game second = new Game(keepPrefs: true))
        {
            second.Run("press MainMenuScreen.OnShopBtnClick");
            Assert.True(ShopScreen.instance.isActive);
            Assert.False(GDPRScreen.instance.isActive);
        }
    }

    /// <summary>
    /// Walks the countdown timeline: "Ready" right after Play, "Go!" one second later, and swinging
    /// by 1.6 seconds, the same wait that StartRound uses.
    /// </summary>
    [Fact]
    public void ARoundCountsDownBalancesAndEndsInGameOverWhenTheSwingFalls()
    {
        using Game game = new Game();
        game.Run("press MainMenuScreen.OnPlayBtnClick", "press GDPRScreen.OnOkBtnClick", "press MainMenuScreen.OnPlayBtnClick");
        Assert.Contains("Countdown: Ready", game.Show());
        game.Run("wait 1");
        Assert.Contains("Countdown: Go!", game.Show());
        game.Run("wait 0.6");
        Assert.Equal(SwingActualState.Swinging, SwingState.state);

        // Balance without a condition returns true whatever happens, so the real check is that the
        // round is still playing afterwards. Balance sets the axis to clamp(0.2·angle + 0.2·angle
        // change per second, -1, 1); a steady 3° angle gives 0.6.
        Assert.True(game.Balance(20));
        Assert.True(SwingState.IsPlaying);
        // With no input for 30 seconds the swing is expected to fall. It then stops with its angle
        // between maxAngle and one degree past it, and the game-over screen replaces the game
        // screen.
        game.Run("wait 30");
        Assert.Equal(SwingActualState.Stop, SwingState.state);
        Assert.InRange(Math.Abs(Player.SwingAngle()), SwingBalancing.instance.maxAngle, SwingBalancing.instance.maxAngle + 1);
        Assert.True(GameOverScreen.instance.isActive);
        Assert.False(GameScreen.instance.isActive);
    }

    /// <summary>
    /// Balances until a bird sits on screen. The seated bird is expected to hang two levels under
    /// the current skin's transform, and restarting is blocked while it sits.
    /// </summary>
    [Fact]
    public void BirdsLandOnTheSwingPushItAndFlyAwayForScores()
    {
        using Game game = new Game();
        game.StartRound();
        Assert.True(game.Balance(30, () => Game.BirdOnScreen(BirdStateMain.Seat) != null));
        Bird bird = Game.BirdOnScreen(BirdStateMain.Seat);
        Assert.Same(SkinController.instance.skinTransform, bird.transform.parent.parent);
        Assert.False(GameManager.restartAvailable);

        // Keeps balancing until that bird leaves its seat. The departure is worth one score and
        // one step of achievement 1.
        Assert.True(game.Balance(10, () => bird.state != BirdStateMain.Seat));
        Assert.Equal(1, SessionScores.totalScores);
        Assert.Equal(1, AchManager.instance.achValues[1].value);
    }

    /// <summary>
    /// A flying bird on screen is clicked through the host; the clone name comes back in the
    /// command's reply. One kick gives one score, plays a sound whose clip name starts with "kick",
    /// and saves kick progress 1 in prefs. It also advances the quest to 1 of 5 and shows a +1
    /// popup.
    /// </summary>
    [Fact]
    public void ClickingAFlyingBirdKicksItAwayForScores()
    {
        using Game game = new Game();
        game.StartRound();
        Assert.True(game.Balance(20, () => Game.BirdOnScreen(BirdStateMain.Fly) != null));
        string clicked = game.Run("clickobj Bird");
        Assert.StartsWith("clicked Bird(Clone)", clicked);
        Assert.Equal(1, SessionScores.totalScores);
        Assert.StartsWith("kick", AudioSettings.instance.sfxSource.lastOneShot.name);
        Assert.Equal(1, PlayerPrefs.GetInt("ACH_KICK_BIRDS"));
        Assert.Contains("Kick birds 1/5", game.Show());
        Assert.Contains("Score popup: +1", game.Show());
    }

    [Fact]
    public void GameOverShowsTimeRecordCoinsAndLevelThenMenuKeepsTheCoinsAndRepeatStartsAgain()
    {
        using Game game = new Game();
        game.StartRound();
        // Adds a kick score directly so the round has coins without needing a real bird. On the
        // first round there is no earlier record, so both sides of "Time:" show the session time.
        SessionScores.instance.AddKickingBirdScores();
        game.Run("wait 30");
        string screen = game.Show();
        Assert.Contains("Time: " + BalanceTimer.instance.GetSessionBalancingTimeString() + "/" + BalanceTimer.instance.GetSessionBalancingTimeString(), screen);
        Assert.Contains("Coins Received: " + SessionScores.totalScores, screen);
        Assert.Contains("Level: 1", screen);
        int coins = SessionScores.totalScores;

        // Repeat is expected to move the round's coins into the bank and reset the session total
        // to 0 before the next countdown ends.
        game.Run("press GameOverScreen.OnRepeatBtnClick", "wait 1.6");
        Assert.True(SwingState.IsPlaying);
        Assert.Equal(0, SessionScores.totalScores);
        Assert.Equal(coins, Bank.simpleMoney);
        SessionScores.instance.AddKickingBirdScores();
        Assert.True(game.Until(30, () => GameOverScreen.instance.isActive));
        // The second round's coins are added to the first round's coins. Returning to the menu
        // should leave that sum both in the bank and in the player's experience.
        coins += SessionScores.totalScores;
        game.Run("press GameOverScreen.OnMainMenuBtnClick");
        Assert.True(MainMenuScreen.instance.isActive);
        Assert.Equal(coins, Bank.simpleMoney);
        Assert.Equal(coins, LevelManager.playerExperienceScores);
    }

    /// <summary>
    /// Doubling shows one more ad and doubles the coins shown. A second press is refused by the
    /// host because the button is no longer interactable, so the bonus applies only once.
    /// </summary>
    [Fact]
    public void DoubleCoinsWatchesAnAdAndDoublesTheRoundsCoinsOnce()
    {
        using Game game = new Game();
        game.StartRound();
        SessionScores.instance.AddKickingBirdScores();
        game.Run("wait 30");
        int coins = SessionScores.totalScores * 2;
        int ads = UnityEngine.Advertisements.Advertisement.showCount;
        game.Run("press GameOverScreen.OnDoubleCoinsBtnClick");
        Assert.Equal(ads + 1, UnityEngine.Advertisements.Advertisement.showCount);
        Assert.Contains("Coins Received: " + coins, game.Show());
        Assert.Equal("the button is not interactable", game.Run("press GameOverScreen.OnDoubleCoinsBtnClick"));
        game.Run("press GameOverScreen.OnMainMenuBtnClick");
        Assert.Equal(coins, Bank.simpleMoney);
        // Checks that the doubling does not carry over: in the next round, one kick score gives a
        // session money of 1.
        game.Run("press MainMenuScreen.OnPlayBtnClick", "wait 1.6");
        SessionScores.instance.AddKickingBirdScores();
        Assert.Equal(1, Bank.instance.sessionMoney);
    }

    /// <summary>
    /// The ad count is checked right after each Repeat press, before the countdown. Rounds 2 and 3
    /// leave it unchanged, and round 4 raises it by one.
    /// </summary>
    [Fact]
    public void EveryFourthRoundStartsWithAnAdAndThenCountsDown()
    {
        using Game game = new Game();
        game.StartRound();
        int ads = UnityEngine.Advertisements.Advertisement.showCount;
        for (int round = 2; round <= 4; round++)
        {
            game.Run("wait 30", "press GameOverScreen.OnRepeatBtnClick");
            Assert.Equal(round == 4 ? ads + 1 : ads, UnityEngine.Advertisements.Advertisement.showCount);
            game.Run("wait 1.6");
            Assert.True(SwingState.IsPlaying);
        }
    }

    /// <summary>
    /// Escape pauses with a time scale of 0, so Time.BeginFrame gives a scaled delta of 0 and game
    /// time stops. The "Play rounds" quest still reads 0/3 because no round has ended yet.
    /// </summary>
    [Fact]
    public void PauseFreezesTheRoundContinueCountsDownMenuLeavesAndBackKeysDoTheSame()
    {
        using Game game = new Game();
        game.StartRound();
        game.Run("key Escape");
        Assert.True(PauseScreen.instance.isActive);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Quest 1: Play rounds\n  Quest 1 Value: 0/3", game.Show());

        // Continue does not resume at once: the game stays paused through the 1.6-second countdown
        // and only then plays again.
        game.Run("press PauseScreen.OnContinueBtnClick");
        Assert.True(GameManager.isPaused);
        game.Run("wait 1.6");
        Assert.False(GameManager.isPaused);
        Assert.True(SwingState.IsPlaying);

        // Leaving through the pause menu ends the round and puts the time scale back to 1.
        // Backspace in the menu then requests a quit, which the Application stub records as a
        // flag.
        game.Run("press GameScreen.OnPauseBtnClick", "press PauseScreen.OnMenuBtnClick");
        Assert.True(MainMenuScreen.instance.isActive);
        Assert.False(SwingState.IsPlaying);
        Assert.Equal(1, Time.timeScale);
        game.Run("key Backspace");
        Assert.True(Application.isQuitRequested);
    }

    /// <summary>
    /// The first round plus two repeats end rounds 1 and 2, and the third game over completes "Play
    /// rounds" at 3 of 3. The earlier test shows that a round's coins reach the bank only on Repeat
    /// or menu. So the coins read before the third game over differ from the bank after it by
    /// exactly the 50-coin reward.
    /// </summary>
    [Fact]
    public void AFinishedQuestPaysItsRewardAndShowsTheNextOne()
    {
        using Game game = new Game();
        game.StartRound();
        for (int round = 1; round <= 2; round++)
            game.Run("wait 30", "press GameOverScreen.OnRepeatBtnClick", "wait 1.6");
        int coins = Bank.simpleMoney;
        Assert.True(game.Until(30, () => GameOverScreen.instance.isActive));
        Assert.Contains("Completed Title: Play rounds | Reward: +50 | New Title: Kick birds in one round | New Value: 0/3", game.Show());
        Assert.Equal(coins + 50, Bank.simpleMoney);
    }

    [Fact]
    public void ShopBuysASkinWithEnoughCoinsAppliesItAndBoardsApplyToo()
    {
        using Game game = new Game();
        // The first Shop press is diverted to the consent screen, so Shop is pressed again after
        // consent. The test money is added first.
        game.Run("press MainMenuScreen.OnShopBtnClick", "press GDPRScreen.OnOkBtnClick", "press Bank.AddSimpleMoneyForTest", "press MainMenuScreen.OnShopBtnClick");
        Assert.Contains("(Shadow) | Title: Cowboy | Description: Hat and boots | Price Icon: coin | Price Value: 300 | (Buy Button)", game.Show());

        // The bank falls from 500 to 200 after the 300-coin cowboy, so the test button added 500.
        // Buying also applies the skin, and bird point 0 is expected to move to the new skin's
        // first child.
        game.Run("press ShopItem.OnBuyBtnClick 1");
        Assert.Equal(200, Bank.simpleMoney);
        Assert.Equal("Skin COWBOY(Clone)", SkinController.instance.skinTransform.name);
        Assert.Same(SkinController.instance.skinTransform.GetChild(0), BirdPointManager.instance.points[0].point);
        Assert.Contains("[ShopItem #1: OnBuyBtnClick OnApplyBtnClick] | Title: Cowboy | Description: Hat and boots | (Apply Button)", game.Show());

        // Board 1 leaves the bank at 200. Board 2 has no Apply button, and applying board 0 saves
        // Wood as the chosen board.
        game.Run("press ShopItemBoard.OnBuyBtnClick 1");
        Assert.Equal(200, Bank.simpleMoney);
        Assert.Equal("the button is hidden", game.Run("press ShopItemBoard.OnApplyBtnClick 2"));
        game.Run("press ShopItemBoard.OnApplyBtnClick 0");
        Assert.Equal(BoardSkinType.Wood, (BoardSkinType)PlayerPrefs.GetInt("CHOSEN_BOARD"));
        Assert.Equal("Board WOOD(Clone)", BoardSkinController.instance.transform.GetChild(0).name);

        game.Run("press ShopScreen.OnBackBtnClick");
        Assert.True(MainMenuScreen.instance.isActive);
        // Leaving the shop is expected to end with a "hide" trigger on the environment's animator.
        Assert.Equal("hide", Player.Live("Environment")[0].GetComponent<Animator>().lastTrigger);
    }

    [Fact]
    public void BankRefusesRealMoneyPacksUnpaidAndSellsCoinsForGems()
    {
        using Game game = new Game();
        game.Run("press MainMenuScreen.OnBankBtnClick", "press GDPRScreen.OnOkBtnClick", "press MainMenuScreen.OnBankBtnClick");
        Assert.Contains("Title: Handful of coins", game.Show());
        // Real-money pack 0 goes to the purchasing stub, which always declines. No coins arrive
        // and the item shows a failure.
        game.Run("press BankItem.OnBuyBtnClick 0");
        Assert.Equal(0, Bank.simpleMoney);
        Assert.Contains("(purchase fail)", game.Show());

        Bank.AddProMoney(10);
        // Pack 4 trades gems for coins: 10 gems become 0, and the bank goes from 0 to 500.
        game.Run("press BankItem.OnBuyBtnClick 4");
        Assert.Equal(500, Bank.simpleMoney);
        Assert.Equal(0, Bank.proMoney);
    }

    [Fact]
    public void APaidAdBlockRemovesAdsAndGivesGems()
    {
        using Game game = new Game();
        game.Run("press MainMenuScreen.OnBankBtnClick", "press GDPRScreen.OnOkBtnClick", "press MainMenuScreen.OnBankBtnClick");
        // Installed after the bank screen opens. Pack 3 is then expected to succeed: ads are
        // blocked, 30 gems are given and the flag is saved as 1.
        PaidStore.Install();
        game.Run("press BankItem.OnBuyBtnClick 3");
        Assert.True(ADBlock.isBlocked);
        Assert.Equal(30, Bank.proMoney);
        Assert.Equal(1, PlayerPrefs.GetInt("ADBLOCK"));
    }

    [Fact]
    public void SettingsSetVolumesAndSwitchTheLanguageForGood()
    {
        using (Game game = new Game())
        {
            game.Run("press MainMenuScreen.OnSettingsBtnClick", "press GDPRScreen.OnOkBtnClick", "press MainMenuScreen.OnSettingsBtnClick");
            Assert.Contains("Language: English", game.Show());
            // The language switch saves 30, the value that SystemLanguage gives Russian, and the
            // screen shows the language's own name.
            game.Run("slider SettingsScreen.sfxVol 0.2", "slider SettingsScreen.musicVol 0.9", "press SettingsScreen.OnSwitchLanguageBtnClick");
            Assert.Contains("Language: Русский", game.Show());
            Assert.Equal(30, PlayerPrefs.GetInt("LANGUAGE"));
            Assert.Equal(0.2f, AudioSettings.instance.sfxSource.volume);
            Assert.Equal(0.9f, AudioSettings.instance.musicSource.volume);
        }
        // The second launch reads the saved volume back to three decimals. Its countdown text
        // appears in the saved language without anything being set again.
        using (Game second = new Game(keepPrefs: true))
        {
            Assert.Equal(0.2f, PlayerPrefs.GetFloat("SFX_VOLUME"), 3);
            second.Run("press MainMenuScreen.OnPlayBtnClick");
            Assert.Contains("Countdown: Внимание", second.Show());
        }
    }

    [Fact]
    public void TheSoundButtonTurnsSoundOffAndOnAndItIsRemembered()
    {
        using Game game = new Game();
        // Muting is expected to turn off the music source's object, hide the sound-on icon and
        // save state 0. Pressing again turns the sfx source back on and brings the icon back.
        game.Run("press SoundMuteBtn.OnMuteBtnClick");
        Assert.False(AudioSettings.instance.musicSource.gameObject.activeSelf);
        Assert.DoesNotContain("(Sound On Icon)", game.Show());
        Assert.Equal(0, PlayerPrefs.GetInt("SOUND_STATE"));
        game.Run("press SoundMuteBtn.OnMuteBtnClick");
        Assert.True(AudioSettings.instance.sfxSource.gameObject.activeSelf);
        Assert.Contains("(Sound On Icon)", game.Show());
    }

    [Fact]
    public void RateMeShowsOnAReturnToTheMenuOnlyAfterARuleAskedAndNeverStopsIt()
    {
        using Game game = new Game();
        // The rate-me time is stored an hour in the past before the round starts. A plain return
        // to the menu after a round still must not show the screen.
        PlayerPrefs.SetString("RATE_ME_DATE_TIME", DateTime.Now.AddHours(-1).ToString());
        game.StartRound();
        game.Run("wait 45", "press GameOverScreen.OnMainMenuBtnClick");
        Assert.False(RateMeScreen.instance.isActive);

        // Buying shop item 3 with the 20 gems is the step that asks for rating, so the next return
        // to the menu shows the screen.
        Bank.AddProMoney(20);
        game.Run("press MainMenuScreen.OnShopBtnClick", "press ShopItem.OnBuyBtnClick 3", "press ShopScreen.OnBackBtnClick");
        Assert.True(RateMeScreen.instance.isActive);
        game.Run("press RateMeScreen.OnNeverBtnClick");
        Assert.False(RateMeScreen.instance.isActive);
        Assert.Equal(1, PlayerPrefs.GetInt("RATE_ME"));

        // After "never" has been saved as 1, a later round and return to the menu leave the screen
        // closed.
        game.Run("press MainMenuScreen.OnPlayBtnClick", "wait 30", "press GameOverScreen.OnMainMenuBtnClick");
        Assert.False(RateMeScreen.instance.isActive);
    }

    [Fact]
    public void TheMusicMovesOnToTheNextTrackWhenOneEnds()
    {
        using Game game = new Game();
        AudioClip first = AudioSettings.instance.musicSource.clip;
        Assert.True(AudioSettings.instance.musicSource.isPlaying);
        // Thirty seconds are expected to outlast the first track. The source then holds another
        // clip and is still playing.
        game.Run("wait 30");
        Assert.NotSame(first, AudioSettings.instance.musicSource.clip);
        Assert.True(AudioSettings.instance.musicSource.isPlaying);
    }

    [Fact]
    public void OnAndroidTiltSteersTouchKicksAndGesturesAreRead()
    {
        using Game game = new Game(android: true);
        game.StartRound();
        // On Android, tilt 0.3 gives an axis of 0.6, and 0.7 would give 1.4, which is capped at 1.
        // Tilt goes back to 0 so it does not keep steering while Balance writes the axis.
        game.Run("tilt 0.3");
        Assert.Equal(0.6f, CustomInput.horizontalAxis, 3);
        game.Run("tilt 0.7");
        Assert.Equal(1f, CustomInput.horizontalAxis);
        game.Run("tilt 0");

        Assert.True(game.Balance(20, () => Game.BirdOnScreen(BirdStateMain.Fly) != null));
        game.Run("clickobj Bird");
        Assert.Equal(1, SessionScores.totalScores);

        // The half-second waits keep gestures apart. A mostly rightward drag reads as SwipeRight,
        // a fast drag up the screen as SwipeUp, and a press held still for 0.6 seconds as Hold.
        game.Run("wait 0.5", "swipe 100 500 900 520");
        Assert.Equal("SwipeRight", game.player.lastGesture);
        game.Run("wait 0.5", "swipe 500 200 520 1500 0.1");
        Assert.Equal("SwipeUp", game.player.lastGesture);
        game.Run("hold 500 500 0.6");
        Assert.Equal("Hold", game.player.lastGesture);
    }

    [Fact]
    public void TheMoneyPanelFollowsTheBank()
    {
        using Game game = new Game();
        // Gems are added directly to the bank, and the panel is read only after 0.6 seconds, the
        // time it is expected to take to catch up.
        Bank.AddProMoney(7);
        game.Run("wait 0.6");
        Assert.Contains("Gems: 7", game.Show());
    }

    [Fact]
    public void HardResetForgetsProgressAndTheContextMenuResetsTheirParts()
    {
        using (Game game = new Game())
        {
            game.Run("press MainMenuScreen.OnShopBtnClick", "press GDPRScreen.OnOkBtnClick", "press Bank.AddSimpleMoneyForTest",
                "press MainMenuScreen.OnShopBtnClick", "press ShopItem.OnBuyBtnClick 1", "press ShopScreen.OnBackBtnClick");
            // A hard reset after buying the cowboy is expected to drop consent, money and the
            // skin's owned key, and leave the chosen skin reading 0.
            game.Run("press Cleaner.HardReset");
            Assert.False(PlayerPrefs.HasKey("GDPR_AGREEMENT"));
            Assert.False(PlayerPrefs.HasKey("SIMPLE_MONEY"));
            Assert.Equal(0, PlayerPrefs.GetInt("CHOSEN_SKIN"));
            Assert.False(PlayerPrefs.HasKey("SHOP_SKIN_COWBOY"));

            // Each context-menu item is pressed by Type.Method after its part has been set, so the
            // key it clears exists before the check.
            game.Run("press Bank.AddSimpleMoneyForTest", "press Bank.ResetMoney");
            Assert.Equal(0, Bank.simpleMoney);
            game.Run("press GDPRScreen.OnOkBtnClick", "press GDPRScreen.ResetGDPRAgreement");
            Assert.False(PlayerPrefs.HasKey("GDPR_AGREEMENT"));
            ADBlock.ADBlockPurchased();
            game.Run("press ADS.ResetADBlock");
            Assert.False(PlayerPrefs.HasKey("ADBLOCK"));
            game.Run("press DailyReward.Reset");
            Assert.False(PlayerPrefs.HasKey("DAILY_REWARD_DATE"));
            game.Run("press GameManager.CleanAllKeys");
            Assert.False(PlayerPrefs.HasKey("CHOSEN_SKIN"));
        }
    }

    [Fact]
    public void GameOverSendsTheSessionTimeToAnalytics()
    {
        using Game game = new Game();
        // Logged captures console output for the whole round, so the analytics line written at
        // game over is included.
        string log = game.Logged(() =>
        {
            game.StartRound();
            game.Run("wait 30");
        });
        Assert.Contains("[analytics] Session time time=" + BalanceTimer.sessionBalancingTime, log);
    }
}
