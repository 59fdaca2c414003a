/*
 * Exercises the GamePlay scene through the GameTest helpers. Each test sets the static level
 * index, loads the scene, presses mission start, and then drives kills, parking, pause, success,
 * failure and navigation. It checks the time scale, the active objects, the label text, the saved
 * PlayerPrefs values and the ad requests in the captured console log. Play and Kill are the shared
 * steps. Deadlines are checked by waiting just short of them and then just past them: for a
 * three-second delay that is 2.9 s and then 0.2 s more.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : GameTest
{
    /// <summary>
    /// Sets LevelManegs.Levelindex before loading, because the level-specific asserts depend on the
    /// index when the scene starts. Returns the GameManager found after the start click so tests
    /// can reuse it for later clicks.
    /// </summary>
    static GameManager Play(int levelIndex)
    {
        LevelManegs.Levelindex = levelIndex;
        Load("GamePlay");
        Click(() => Get<GameManager>().OnMissionStart());
        return Get<GameManager>();
    }

    /// <summary>
    /// Each kill is its own Click, so every EnemyKilled call runs as a separate engine action; a
    /// count of zero or less kills nothing.
    /// </summary>
    static void Kill(int times)
    {
        for (int i = 0; i < times; i++) Click(() => Get<ObjectivesHandler>().EnemyKilled());
    }

    [Fact]
    public void ALevelStartsFrozenBehindTheMissionPanelUntilStart()
    {
        // Loads without Play so the state before OnMissionStart can be seen: time scale 0 with
        // only the mission panel up, then 1 with the pause button and controls shown.
        Load("GamePlay");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("Missionpanel"));
        Assert.False(Shown("pausedbt"));
        Click(() => Get<GameManager>().OnMissionStart());
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("Missionpanel"));
        Assert.True(Shown("pausedbt") && Shown("gameplay") && Shown("gamecontrol"));
    }

    [Fact]
    public void EachLevelGetsItsPlaceMarkerTextAndCounter()
    {
        // Index 3 expects the city environment, the player copied to player_pos3's position and
        // rotation, and a first objective of three kills.
        Play(3);
        Assert.True(Shown("CityEnv"));
        Assert.False(Shown("JungleEnv"));
        var marker = GameObject.Find("player_pos3").transform;
        Assert.Equal(marker.position, GameObject.Find("Player").transform.position);
        Assert.Equal(marker.eulerAngles, GameObject.Find("Player").transform.eulerAngles);
        Assert.Equal("Kill Or Die here...", Text("missiontext"));
        Assert.Equal("0 / 3", Text("enemycount"));
        // Reloading at index 0 switches to the jungle and another mission text, so the environment
        // follows the index on each load.
        Play(0);
        Assert.True(Shown("JungleEnv"));
        Assert.False(Shown("CityEnv"));
        Assert.Equal("Go & Hunt Every Last One Or Die Trying ....", Text("missiontext"));
    }

    [Fact]
    public void LevelsNineAndTenShareTheLastMarker()
    {
        // Indices 8 and 9 both expect marker player_pos8 and the same text.
        foreach (int index in new[] { 8, 9 })
        {
            Play(index);
            Assert.Equal(GameObject.Find("player_pos8").transform.position, GameObject.Find("Player").transform.position);
            Assert.Equal("Just Hunt them down...", Text("missiontext"));
        }
    }

    [Fact]
    public void KillsClearEachObjectiveInTurnAndTheLastEndsInSuccessThreeSecondsLater()
    {
        // At index 1 it takes two kills to reach 1 / 3. Six kills in pairs clear the three
        // objectives.
        Play(1);
        Kill(1);
        Assert.Equal("0 / 3", Text("enemycount"));
        Kill(1);
        Assert.Equal("1 / 3", Text("enemycount"));
        // After the first objective clears, enemy1_0a is gone but enemy1_0b stays shown, and both
        // objects of the next objective are active.
        Assert.False(Shown("enemy1_0a"));
        Assert.True(Shown("enemy1_0b"));
        Assert.True(Shown("enemy1_1a") && Shown("enemy1_1b"));
        Kill(2);
        Assert.Equal("2 / 3", Text("enemycount"));
        Assert.True(Shown("enemy1_2a"));
        Kill(2);
        // The sixth kill finishes the last objective; the panel is still hidden at 2.9 s and shown
        // by 3.1 s.
        Engine.Wait(2.9f);
        Assert.False(Shown("Sucesspanel"));
        Engine.Wait(0.2f);
        Assert.True(Shown("Sucesspanel"));
    }

    [Fact]
    public void ParkingFillsTheBarInAboutTenSecondsAndProgressesTheObjective()
    {
        // After Enter, the bar is half full at 5 s, so a full bar takes about 10 s.
        Play(0);
        GameObject car = GameObject.Find("car"), zone = GameObject.Find("parkcollider");
        Engine.Enter(car, zone);
        Assert.True(Shown("Background") && Shown("Foreground"));
        Engine.Wait(5);
        Assert.InRange(GameObject.Find("Foreground").GetComponent<Image>().fillAmount, 0.49f, 0.51f);
        // Exit hides the bar and resets its fill to 0. The fill is read through the detector's
        // Foreground field because GameObject.Find does not return the now inactive object.
        Engine.Exit(car, zone);
        Assert.False(Shown("Foreground"));
        Assert.Equal(0, car.GetComponent<ParksDetector>().Foreground.GetComponent<Image>().fillAmount);
        // The fill starts again from zero: at 9.9 s the counter is still 0 / 2; by 10.1 s the car
        // is deactivated, the counter reads 1 / 2 and the parked sound is logged.
        Engine.Enter(car, zone);
        Engine.Wait(9.9f);
        Assert.Equal("0 / 2", Text("enemycount"));
        Engine.Wait(0.2f);
        Assert.False(car.activeSelf);
        Assert.Equal("1 / 2", Text("enemycount"));
        Assert.Contains("AudioSource.PlayOneShot carParkedAudio", log.ToString());
    }

    [Fact]
    public void PauseFreezesTheLevelAndResumeRestoresIt()
    {
        // Pause sets the time scale to 0, swaps the pause button for the paused panel and logs an
        // ad request; Resume undoes all three.
        var manager = Play(0);
        Click(manager.OnPause);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("Pausedpanel"));
        Assert.False(Shown("pausedbt"));
        Assert.Contains("Ad: on_pause_AD", log.ToString());
        Click(manager.OnResume);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("Pausedpanel"));
        Assert.True(Shown("pausedbt"));
    }

    [Fact]
    public void SuccessPaysUnlocksTheNextLevelAndShowsItsPanel()
    {
        // With 100 coins saved, success leaves 400, so it pays 300. From index 0 the unlocked
        // count becomes 2.
        var manager = Play(0);
        PlayerPrefs.SetInt("TotalEarning", 100);
        Click(manager.OnSucess);
        Assert.Equal(400, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.True(Shown("Sucesspanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Ad: on_fail_sucess_commercial_AD", log.ToString());
    }

    [Fact]
    public void SuccessRaisesTheUnlockedCountButNeverLowersIt()
    {
        // Index 0 would give 2, which is below the saved 5, so 5 stays; index 4 gives 6, which is
        // higher and replaces it.
        PlayerPrefs.SetInt("UnlockedLevel", 5);
        Click(Play(0).OnSucess);
        Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevel"));
        Click(Play(4).OnSucess);
        Assert.Equal(6, PlayerPrefs.GetInt("UnlockedLevel"));
    }

    [Fact]
    public void FailureAndTimeUpShowTheirPanelsWithTheirAd()
    {
        var manager = Play(0);
        Click(manager.OnFailed);
        Assert.True(Shown("Failedpanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Ad: on_fail_sucess_commercial_AD", log.ToString());
        manager = Play(0);
        // The log is cleared so the next Contains proves that time-up makes its own ad request
        // rather than matching the one from failure.
        log.GetStringBuilder().Clear();
        Click(manager.OnTimesup);
        Assert.True(Shown("Timeuppanel"));
        Assert.Contains("Ad: on_fail_sucess_commercial_AD", log.ToString());
        Assert.False(Shown("pausedbt"));
    }

    [Fact]
    public void OnFailedAfterWaitsOnScaledTime()
    {
        // OnFailedAfter(2): 1 s passes, then 5 s while paused, which does not count. After resume
        // the panel is still hidden at 1.9 s of scaled time and shown at 2.1 s.
        var manager = Play(0);
        Click(() => manager.OnFailedAfter(2));
        Engine.Wait(1);
        Click(manager.OnPause);
        Engine.Wait(5);
        Assert.False(Shown("Failedpanel"));
        Click(manager.OnResume);
        Engine.Wait(0.9f);
        Assert.False(Shown("Failedpanel"));
        Engine.Wait(0.2f);
        Assert.True(Shown("Failedpanel"));
    }

    [Fact]
    public void NextPlaysTheNextLevelAndWrapsAfterTheTenth()
    {
        // After one step the scene is at index 1, which is also saved under LeveliNDEX, with the
        // city environment and the mission panel showing again.
        Click(Play(0).OnNext);
        Engine.Wait(Engine.Step);
        Assert.Equal(1, LevelManegs.Levelindex);
        Assert.Equal(1, PlayerPrefs.GetInt("LeveliNDEX"));
        Assert.True(Shown("CityEnv"));
        Assert.True(Shown("Missionpanel"));
        // From index 9, Next wraps the level index to 0; the test asserts this without waiting a
        // step.
        Click(Play(9).OnNext);
        Assert.Equal(0, LevelManegs.Levelindex);
        Assert.Equal(0, PlayerPrefs.GetInt("LeveliNDEX"));
    }

    [Fact]
    public void RestartReplaysTheLevelAndMainMenuReturns()
    {
        // After two kills, Restart reloads GamePlay on the same index, and the counter starts
        // again at 0 / 2.
        var manager = Play(2);
        Kill(2);
        Click(manager.OnRestart);
        Engine.Wait(Engine.Step);
        Assert.Equal("GamePlay", Scene);
        Assert.Equal(2, LevelManegs.Levelindex);
        Assert.Equal("0 / 2", Text("enemycount"));
        // The manager is fetched afresh from the restarted scene. Going to the main menu leaves
        // the time scale at 1.
        Click(Get<GameManager>().OnMainMenu);
        Assert.Equal("MainMenu", Scene);
        Assert.Equal(1, Time.timeScale);
    }
}
