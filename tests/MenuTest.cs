/*
 * Exercises the menu screens through SceneTest's fresh scene: the system settings toggles, Escape
 * and button navigation between the map, car and upgrade screens, the coin store, and a map
 * purchase that must survive a reload. Each test calls UIManager methods directly, then checks
 * Global.CurrentUI, which panels are active, or the saved UserData.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTest : SceneTest
{
    [Fact]
    public void SettingsStoreTheInvertedTogglesAndAreRestored()
    {
        ui.SystemSettings();
        Toggle music = ui.Music.GetComponent<Toggle>();
        Toggle sound = ui.Sound.GetComponent<Toggle>();
        Assert.False(music.isOn);
        music.isOn = true;
        ui.MusicSettings();
        sound.isOn = true;
        ui.SoundSettings();
        // Turning a toggle on is expected to store 0 in its field, so all three fields read 0; the
        // reload then shows both toggles on again.
        UserData saved = Saved();
        Assert.Equal(0, saved.MusicPlay);
        Assert.Equal(0, saved.SoundPlay);
        Assert.Equal(0, saved.UpdaMusic);

        scene.Load();
        ui.SystemSettings();
        Assert.True(ui.Music.GetComponent<Toggle>().isOn);
        Assert.True(ui.Sound.GetComponent<Toggle>().isOn);
        ui.BackSettings();
        Assert.True(Application.quitting);
    }

    [Fact]
    public void EscapeStepsBackOnlyFromCarScreens()
    {
        OpenUpgradeScreen();
        Key(KeyCode.Escape, false);
        Assert.Equal("SelectCar", Global.CurrentUI);
        Key(KeyCode.Escape, false);
        Assert.Equal("SelectMap", Global.CurrentUI);
        // Escape steps back only from the car screens; on SystemSettings it leaves the current
        // screen unchanged.
        ui.SystemSettings();
        Key(KeyCode.Escape, false);
        Assert.Equal("SystemSettings", Global.CurrentUI);
    }

    [Fact]
    public void LeftAndBackButtonsReturn()
    {
        OpenUpgradeScreen();
        ui.UpgradeCar_LeftButton();
        Assert.True(Shown("SelectCar"));
        ui.SelectCar_LeftButton();
        Assert.True(Shown("SelectMap"));
        ui.SystemSettings();
        ui.BackButton();
        Assert.True(Shown("SelectMap"));
        Assert.False(Shown("SystemSettings"));
    }

    [Fact]
    public void CoinStoreRecordsTheAmountAndReturnsToTheLastMainScreen()
    {
        ui.SelectMap(0);
        ui.BuyCoinOption(1);
        Assert.True(Shown("BuyCoin"));
        Assert.False(Shown("SelectCar"));
        ui.BuyCoinConfirm(500);
        Assert.Equal(500, ui.BuyCoin);
        // Confirming 500 only records the amount in ui.BuyCoin; the player's coin balance stays at
        // 0.
        Assert.Equal(0, data.coin);
        ui.CoinBack();
        Assert.Equal("SelectCar", Global.CurrentUI);
    }

    [Fact]
    public void WhatOneRunSavedTheNextLoads()
    {
        data.coin = 150000;
        ui.SelectMap(1);
        ui.ClickMapBuy();
        // Clearing the in-memory data before scene.Load means the checks see what the purchase
        // saved: 150000 minus a map price of 100000 leaves 50000.
        Global.myUserData = null;
        scene.Load();
        Assert.Equal(50000, data.coin);
        Assert.Equal("Cliff", TextOf("text_21"));
        Assert.Equal(1f, Alpha(ui.MapButton1));
    }
}
