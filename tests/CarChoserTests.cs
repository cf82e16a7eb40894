/*
 * Tests of the car chooser scene: each test starts the host afresh on the start menu with empty
 * prefs, then its constructor clicks into the chooser. Buttons are pressed with click commands,
 * and each test checks the printed screen, the sound and ad log lines, where the cars stand and
 * what the prefs hold.
 */
using UnityEngine;
using Xunit;

public class CarChoserTests : Play
{
    /// <summary>
    /// Play's constructor runs first, so the host is already on StartScene. The click steps once,
    /// and because the scene changed, it steps again, so the chooser's Start has run before any
    /// test body.
    /// </summary>
    public CarChoserTests() => Do("click LoadCarChoser");

    /// <summary>
    /// Looked up on each use, since every scene load replaces all objects.
    /// </summary>
    static CarChoser Choser => (CarChoser)Object.FindObjectOfType(typeof(CarChoser));

    [Fact]
    public void BrowsingShowsTheCarAndItsValuesAndStoresThem()
    {
        // One left click from the first car moves to car 1. The test expects that car at the
        // center point and the other five at the remote point.
        var printed = Do("click OnLeftClick");
        Assert.Contains("Sound: buttonSound", printed);
        var cars = Choser.carsToChoose;
        Assert.Equal(Choser.CenterPoint.position.x, cars[1].transform.position.x);
        Assert.All(new[] { 0, 2, 3, 4, 5 }, i => Assert.Equal(Choser.RemotePoint.position.x, cars[i].transform.position.x));
        // Show prints these texts one root object after another, so this also checks their order
        // and that they are adjacent.
        Assert.Contains("nameText: Stock Car\nspeedText: 350 Mph\nacceleration: 20 M/s\ncoinText: 40000 Coins", printed);
        Assert.Contains("shown: Buy", printed);
        Assert.Equal(350, Prefs.GetSpeed());
        Assert.Equal(20, Prefs.GetAcc());
    }

    [Fact]
    public void BrowsingWrapsAtBothEndsAndTheJeepCanBePickedAgain()
    {
        // From car 0, a right click wraps to the last car, OldTimer. A left click from there wraps
        // back to car 0, the Jeep, which shows Pick even with empty prefs.
        Assert.Contains("nameText: OldTimer", Screen("click OnRightClick"));
        var jeep = Screen("click OnLeftClick");
        Assert.Contains("nameText: Jeep", jeep);
        Assert.Contains("shown: Pick", jeep);
    }

    [Fact]
    public void PickedCarIsStoredAndDrivenInTheGame()
    {
        // Unlocking car 1 beforehand makes its panel offer Pick instead of Buy.
        Prefs.SetCarUnlock(1, 1);
        Assert.Contains("shown: Pick", Screen("click OnLeftClick"));
        Do("click OnPickCar");
        Assert.Equal("StartScene", Scene);
        Assert.Equal(1, Prefs.GetCarID());
        Do("click LoadGameScene");
        // The name comes from Instantiate's clone, so the game scene spawns the car whose id was
        // stored.
        Assert.Equal("Car1(Clone)", PlayerController.PlayerCar.name);
    }

    [Fact]
    public void BuyingWithEnoughCoinsTakesThemAndUnlocksTheCar()
    {
        Prefs.setTotalCoins(50000);
        // With 50000 coins, buying car 1 at 40000 leaves 10000, and the coins are already gone
        // before YesPurchaseCar is clicked.
        Assert.Contains("shown: PanelCarChose, Buy", Screen("click OnLeftClick", "click OnBuyCar"));
        Assert.Equal(10000, Prefs.getTotalCoins());
        Assert.Contains("shown: Pick", Screen("click YesPurchaseCar"));
        Assert.Equal(1, Prefs.GetCarUnlock(1));
    }

    [Fact]
    public void BuyingWithTooFewCoinsShowsTheOtherPanelAndNoHidesIt()
    {
        Prefs.setTotalCoins(100);
        // A right click reaches car 5. With 100 coins the second panel shows, the coins stay, and
        // the car stays locked after NoPurchase.
        Assert.Contains("shown: PanelCarChose2, Buy", Screen("click OnRightClick", "click OnBuyCar"));
        Assert.Equal(100, Prefs.getTotalCoins());
        Assert.Contains("shown: Buy", Screen("click NoPurchase"));
        Assert.Equal(0, Prefs.GetCarUnlock(5));
    }

    [Fact]
    public void CoinsByVideoShowsTheRewardedVideo()
    {
        Assert.Contains("Ad: rewarded video", Do("click YesPurchaseCoin"));
    }
}
