/*
 * Drives car selection, purchase and upgrade through the scene base class's helpers and the
 * UIManager handlers. The tests check where the preview car is placed, how owned and unowned cars
 * look, the cost and shortfall popups, and what is saved after a purchase.
 */
using UnityEngine;
using Xunit;

public class CarTest : SceneTest
{
    [Fact]
    public void CarTogglePlacesOnePreviewAtCarPoint()
    {
        ui.SelectMap(0);
        // Clicking a second car leaves only its preview: v2's clone is gone, and v3's sits at
        // CarPoint's height of 1.
        Click("2");
        Click("3");
        Assert.Null(GameObject.Find("v2(Clone)"));
        GameObject preview = GameObject.Find("v3(Clone)");
        Assert.Equal(1f, preview.transform.position.y);
        Assert.Same(preview.GetComponent<CarData>(), ui.carData);
        Assert.Equal(250000, ui.CarCoin_3);
    }

    [Fact]
    public void OwnedCarsLookOwned()
    {
        data.carList.Add(new Car { carID = 4, Level_0 = 1, Level_1 = 1, Level_2 = 1, Level_3 = 1 });
        ui.SelectMap(0);
        // Owned car 4 is CarButton3, since the buttons are offset by one. It shows alpha 0.7 and
        // its price label text_26 is empty, while unowned car 2 keeps alpha 1 and the price
        // 100000.
        Assert.Equal(0.7f, Alpha(ui.CarButton3));
        Assert.Equal(string.Empty, TextOf("text_26"));
        Assert.Equal(1f, Alpha(ui.CarButton1));
        Assert.Equal("100000", TextOf("text_24"));
    }

    [Fact]
    public void OwnedCarLeadsToUpgradeUnownedToPurchase()
    {
        OpenUpgradeScreen();
        Assert.Equal("UpgradeCar", Global.CurrentUI);

        ui.UpgradeCar_LeftButton();
        data.coin = 300000;
        Click("3");
        ui.SelectCar_RightButton();
        Assert.True(Shown("BuyCar"));
        Assert.Equal("Unlock Cost: 250000Coins", TextOf("text_11"));

        data.coin = 50000;
        ui.SelectCar_RightButton();
        // Car 3 costs 250000, and 250000 − 50000 = 200000 is the shortfall shown.
        Assert.Equal("Less Than 200000 Gold Coins", TextOf("text_11"));
        Assert.True(ui.FreeGlobalButton_Car.activeSelf);
    }

    [Fact]
    public void BuyingACarChargesSavesAndShowsItOwned()
    {
        data.coin = 300000;
        ui.SelectMap(0);
        Click("3");
        ui.SelectCar_RightButton();
        ui.ClickCarBuy();
        Assert.Equal("SelectCar", Global.CurrentUI);
        // The purchase leaves 300000 − 250000 = 50000 coins, and the saved car has all four parts
        // at level 1.
        Assert.Equal(50000, data.coin);
        Car car = Saved().carList.Find(c => c.carID == 3);
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { car.Level_0, car.Level_1, car.Level_2, car.Level_3 });
        Assert.Equal(0.7f, Alpha(ui.CarButton2));
        Assert.Equal(string.Empty, TextOf("text_25"));
    }

    [Fact]
    public void ShortfallPopupOnlyClosesAndBackReturns()
    {
        ui.SelectMap(0);
        Click("6");
        ui.SelectCar_RightButton();
        // Car 6 costs 1000000 and no coins are set, so buying only closes the popup and the car
        // list keeps just the starting car.
        ui.ClickCarBuy();
        Assert.Equal("SelectCar", Global.CurrentUI);
        Assert.Single(data.carList);

        ui.SelectCar_RightButton();
        ui.ClickCarBack();
        Assert.False(Shown("BuyCar"));
    }
}
