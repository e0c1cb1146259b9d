/*
 * Drives map selection through the scene base class. Owned map 0 leads to car selection, while an
 * unowned map opens BuyMap over SelectMap with either its cost or the shortfall. Buying a map
 * charges the coins, saves the map and shows it unlocked.
 */
using Xunit;

public class MapTest : SceneTest
{
    [Fact]
    public void OwnedMapLeadsToCarSelection()
    {
        ui.SelectMap(0);
        Assert.Equal("SelectCar", Global.CurrentUI);
        Assert.True(Shown("SelectCar"));
        Assert.False(Shown("SelectMap"));
    }

    [Fact]
    public void UnownedMapOpensPurchaseWithCostOrShortfall()
    {
        data.coin = 150000;
        ui.SelectMap(1);
        Assert.True(Shown("BuyMap"));
        Assert.True(Shown("SelectMap"));
        Assert.Equal("Unlock Cost: 100000Coins", TextOf("text_10"));

        data.coin = 30000;
        ui.SelectMap(2);
        // Map 2 costs 200000, and 200000 − 30000 = 170000 is the shortfall shown; the free button
        // replaces MayBuy.
        Assert.Equal("Less Than 170000 Gold Coins", TextOf("text_10"));
        Assert.True(ui.FreeGlobalButton_Map.activeSelf);
        Assert.False(ui.MayBuy.activeSelf);
    }

    [Fact]
    public void BuyingAMapChargesSavesAndShowsItUnlocked()
    {
        data.coin = 150000;
        ui.SelectMap(1);
        ui.ClickMapBuy();
        Assert.Equal("SelectMap", Global.CurrentUI);
        // The purchase leaves 150000 − 100000 = 50000 coins, and the saved map gets AimNum 400,
        // like the new player's map 0.
        Assert.Equal(50000, data.coin);
        Map map = Saved().mapList.Find(m => m.mapID == 1);
        Assert.Equal(400, map.AimNum);
        Assert.Equal(1f, Alpha(ui.MapButton1));
        Assert.Equal("Cliff", TextOf("text_21"));
        Assert.Equal(string.Empty, TextOf("text_18"));
    }

    [Fact]
    public void ShortfallPopupOnlyClosesAndBackReturns()
    {
        ui.SelectMap(3);
        // With no coins set, the buy button only closes the popup and leaves the coins and map
        // list as they were.
        ui.ClickMapBuy();
        Assert.Equal("SelectMap", Global.CurrentUI);
        Assert.Equal(0, data.coin);
        Assert.Single(data.mapList);

        ui.SelectMap(3);
        ui.ClickMapBack();
        Assert.False(Shown("BuyMap"));
        Assert.True(Shown("SelectMap"));
    }
}
