/*
 * Tests the upgrade screen reached through OpenUpgradeScreen. It covers the level, cost and name
 * labels for each part, the best-distance labels for the selected map, and the LevelUp dialog when
 * confirming, cancelling or short of coins. Results are checked against data.coin, the part level
 * fields of carList[0], the coinSound AudioSource and the saved file. The last test grants coins
 * through a watched ad, then repeats with a failing ad.
 */
using UnityEngine;
using Xunit;

public class UpgradeTest : SceneTest
{
    [Fact]
    public void UpgradeScreenShowsEachPartLevelCostAndName()
    {
        OpenUpgradeScreen();
        Assert.Equal("Level 1/5", TextOf("text_1"));
        Assert.Equal("100", TextOf("text"));
        Assert.Equal("Engine", TextOf("text_14"));
        Assert.Equal("Level 1/3", TextOf("text_7"));
        Assert.Equal("4wd", TextOf("text_17"));
        Assert.Equal("Best:0m", TextOf("BestCarUpdata"));
    }

    [Fact]
    public void PartShowsMaxLevelOnlyAtItsMaximum()
    {
        // Level_2 is set before the screen opens so its labels are built from it; at level 3 of 4
        // the cost reads 300, and at 4 the cost label switches to Max Level.
        data.carList[0].Level_2 = 3;
        OpenUpgradeScreen();
        Assert.Equal("Level 3/4", TextOf("text_5"));
        Assert.Equal("300", TextOf("text_4"));

        data.carList[0].Level_2 = 4;
        // Stepping back and forward again rebuilds the labels after Level_2 changes.
        ui.UpgradeCar_LeftButton();
        ui.SelectCar_RightButton();
        Assert.Equal("Level 4/4", TextOf("text_5"));
        Assert.Equal("Max Level", TextOf("text_4"));
    }

    [Fact]
    public void BestLabelsShowTheSelectedMap()
    {
        data.mapList[0].bestDistance = 500;
        // Map 1 gets its own best distance, so switching maps must change the label.
        data.mapList.Add(new Map { mapID = 1, bestDistance = 120, AimNum = 400 });
        OpenUpgradeScreen();
        Assert.Equal("Best:500m", TextOf("BestCarUpdata"));
        ui.SelectMap(1);
        Assert.Equal("Best:120m", TextOf("BestSeleCar"));
    }

    [Fact]
    public void ConfirmedUpgradeRaisesThePartChargesSavesAndPlaysCoinSound()
    {
        data.coin = 1000;
        OpenUpgradeScreen();
        // Part 1 costs 100 at level 1, so confirming with 1000 coins leaves 900, and level 2 then
        // costs 200.
        ui.CarUpgrade(1);
        Assert.True(Shown("LevelUp"));
        Assert.Equal("Upgrade Cost: 100 Coins", TextOf("text_8"));
        ui.ClickDetermine();
        Assert.Equal(900, data.coin);
        Assert.Equal("Level 2/5", TextOf("text_1"));
        Assert.Equal("200", TextOf("text"));
        Assert.True(Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(2, Saved().carList[0].Level_0);
    }

    [Fact]
    public void ShortUpgradeAsksForCoinsAndConfirmChangesNothing()
    {
        OpenUpgradeScreen();
        // With the starting balance, part 2 cannot be afforded; the dialog hides LeveBuy, and
        // confirming keeps UpgradeCar current without raising Level_1.
        ui.CarUpgrade(2);
        Assert.Equal("You need buy more Coins", TextOf("text_8"));
        Assert.False(ui.LeveBuy.activeSelf);
        ui.ClickDetermine();
        Assert.Equal("UpgradeCar", Global.CurrentUI);
        Assert.Equal(1, data.carList[0].Level_1);
    }

    [Fact]
    public void CancelKeepsTheLevelAndSoundOffKeepsSilent()
    {
        data.coin = 1000;
        data.SoundPlay = 0;
        OpenUpgradeScreen();
        ui.CarUpgrade(4);
        // OnClick closes the dialog without charging, so Level_3 stays at 1 until the second
        // attempt is confirmed.
        ui.OnClick();
        Assert.False(Shown("LevelUp"));
        Assert.Equal(1, data.carList[0].Level_3);
        ui.CarUpgrade(4);
        ui.ClickDetermine();
        Assert.Equal(2, data.carList[0].Level_3);
        Assert.False(Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void WatchedAdGrantsCoinsAndReturnsToTheParentScreen()
    {
        OpenUpgradeScreen();
        ui.CarUpgrade(1);
        ui.Click_AddFreeGlobal();
        Assert.Equal(AndroidSDK.FreeGlobal, data.coin);
        Assert.Equal("UpgradeCar", Global.CurrentUI);

        // A failed ad leaves the coins at the single earlier grant and keeps the LevelUp dialog
        // current.
        AndroidSDK.AdFails = true;
        ui.CarUpgrade(1);
        ui.Click_AddFreeGlobal();
        Assert.Equal(AndroidSDK.FreeGlobal, data.coin);
        Assert.Equal("LevelUp", Global.CurrentUI);
    }
}
