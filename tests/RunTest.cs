/*
 * Covers a run started from the upgrade screen's right button. StartRun opens the upgrade screen,
 * presses right and advances one frame; after that the counters are reset and the GameUI panel
 * shows. Tests then check car status driven by keys, pausing through Time.timeScale, restart and
 * exit, and revival after GameOver, including a failed ad set through AndroidSDK.AdFails.
 */
using UnityEngine;
using Xunit;

public class RunTest : SceneTest
{
    void StartRun()
    {
        OpenUpgradeScreen();
        ui.UpgradeCar_RightButton();
        // The extra frame lets the run start take effect before a test inspects it; restart, exit
        // and continue are likewise followed by a frame.
        scene.Frame();
    }

    [Fact]
    public void StartingARunClearsTheCountersAndLoadsIntoGameUI()
    {
        // Non-default values are planted so that starting the run must visibly reset each one.
        Global.Score = 7;
        Global.Oil = 0.2f;
        Drive.MoneyAll = 30;
        Drive.CarDeath = true;
        StartRun();
        Assert.Equal("GameUI", Global.CurrentUI);
        Assert.True(Shown("GameUI"));
        Assert.False(Shown("SelectMap"));
        Assert.Equal(0, Global.Score);
        Assert.Equal(1f, Global.Oil);
        Assert.Equal(0, Drive.MoneyAll);
        Assert.False(Drive.CarDeath);
        Assert.Same(scene.car.GetComponent<Drive>(), Global.drive);
        Assert.Equal("v1(Clone)", scene.car.name);
    }

    [Fact]
    public void KeysDriveAndFallBackToTheOtherHeldKey()
    {
        StartRun();
        Key(KeyCode.D, true);
        Assert.Equal(CarStatusEnum.Speedup, Global.CarStatus);
        // With D still held, A takes over as Brake; releasing A falls back to the held D, and
        // releasing both gives None.
        Key(KeyCode.A, true);
        Assert.Equal(CarStatusEnum.Brake, Global.CarStatus);
        Key(KeyCode.A, false);
        Assert.Equal(CarStatusEnum.Speedup, Global.CarStatus);
        Key(KeyCode.D, false);
        Assert.Equal(CarStatusEnum.None, Global.CarStatus);
    }

    [Fact]
    public void PauseFreezesAndResumes()
    {
        StartRun();
        ui.GameChoose();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("GameChoose"));
        ui.GameResume();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("GameUI"));
    }

    [Fact]
    public void RestartReloadsTheRunAndExitReturnsToMaps()
    {
        StartRun();
        // Keeping the old manager lets the test show that restart builds a new UIManager instead
        // of reusing the current one.
        UIManager before = ui;
        ui.GameChoose();
        ui.GameRestart();
        scene.Frame();
        Assert.NotSame(before, ui);
        Assert.True(Shown("GameUI"));
        Assert.Equal(1f, Time.timeScale);

        ui.GameChoose();
        ui.GameReexit();
        scene.Frame();
        Assert.True(Shown("SelectMap"));
        Assert.Null(scene.car);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RevivalLiftsTheCarAndRefillsTheTank()
    {
        StartRun();
        // Emptying the tank first shows that revival refills Oil to 1, raises the car to y 2 and
        // resumes time.
        Global.Oil = 0;
        ui.GameOver();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("GameOver"));
        ui.GameResurgence();
        Assert.Equal(2f, scene.car.transform.position.y);
        Assert.Equal(1f, Global.Oil);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("GameUI"));
    }

    [Fact]
    public void FailedRevivalEndsInGameOverAndContinueReturnsToMaps()
    {
        StartRun();
        ui.GameOver();
        // With the ad set to fail, revival leaves GameOver up and the car at y 0; continue then
        // returns to SelectMap with time running again.
        AndroidSDK.AdFails = true;
        ui.GameResurgence();
        Assert.True(Shown("GameOver"));
        Assert.Equal(0f, scene.car.transform.position.y);
        ui.GameOver_ContinueButton();
        scene.Frame();
        Assert.Equal("SelectMap", Global.CurrentUI);
        Assert.True(Shown("SelectMap"));
        Assert.Equal(1f, Time.timeScale);
    }
}
