/*
 * Opens the fighter store from the menu and checks that upgrades spend coins, raise their prices,
 * stop at the maximum and come back when the store is reopened. OpenStore toggles the store panel
 * and runs a frame so PlayerCostomization has set itself up. Saved values go into PlayerPrefs and
 * Scenes.players before the store opens.
 */
using UnityEngine;
using Xunit;

public class StoreTests : SceneTest
{
    static PlayerCostomization OpenStore()
    {
        Find<MenuManager>().StoreM();
        Engine.Frame();
        return Find<PlayerCostomization>();
    }

    [Fact]
    public void StoreShowsTheSavedFighterAndGetsItsUpgradesBack()
    {
        // A saved CurrentPlayer of 2 gives playerIndex 2, which is the fighter stored at
        // Scenes.players[1].
        PlayerPrefs.SetInt("CurrentPlayer", 2);
        PlayerPrefs.SetInt("cash", 1000);
        Scenes.Start();
        var store = OpenStore();
        Assert.Equal(2, store.playerIndex);
        Assert.Equal("100", store.healthText.text);
        Assert.Equal("50", store.speedCostText.text);

        store.HealthUpgrade();
        store.SpeedUpgrade();
        Find<MenuManager>().StoreM();
        // The entry is overwritten while the store is closed. The asserts expect the upgraded
        // values to return on reopening, not these overwritten ones.
        Scenes.players[1].Health = 5;
        Scenes.players[1].Speed = 0;
        Scenes.players[1].healthcost = 1;
        Find<MenuManager>().StoreM();

        Assert.Equal(102, store.healthSlider.value);
        Assert.Equal("121", store.healthCostText.text);
        Assert.Equal(1.2f, store.speedSlider.value, 3);
        Assert.Equal("63", store.speedCostText.text);
    }

    [Fact]
    public void UpgradesChargeTheCheckedPriceThenRaiseIt()
    {
        PlayerPrefs.SetInt("cash", 200);
        Scenes.Start();
        // With nothing saved, playerIndex is 1 and the fighter is players[0].
        Scenes.players[0].speedcost = 100;
        var store = OpenStore();
        Assert.Equal(1, store.playerIndex);

        // Health costs 100 here, so cash goes from 200 to 100. Speed then costs the set 100, which
        // leaves 0.
        store.HealthUpgrade();
        Assert.Equal(100, PlayerPrefs.GetInt("cash"));
        store.SpeedUpgrade();

        Assert.Equal(0, store.coins);
        Assert.Equal(0, PlayerPrefs.GetInt("cash"));
        Assert.Equal("0", Find<MenuManager>().cashText.text);
        // The expected results are health 100 to 102 with its price 100 to 120, and speed 1 to 1.2
        // with its price 100 to 112.
        Assert.Equal(102, Scenes.players[0].Health);
        Assert.Equal("120", store.healthCostText.text);
        Assert.Equal(1.2f, Scenes.players[0].Speed, 3);
        Assert.Equal("112", store.speedCostText.text);
    }

    [Fact]
    public void UpgradesStopChargingAtMaxAndRefuseTooFewCoins()
    {
        PlayerPrefs.SetInt("cash", 120);
        Scenes.Start();
        Scenes.players[0].Health = 198;
        Scenes.players[0].speedcost = 500;
        var store = OpenStore();

        // Going from 198 to 200 hits the cap: the message is printed, the price stays 100 and no
        // coins are taken.
        store.HealthUpgrade();
        Assert.Contains("Fully Upgraded", printed.ToString());
        Assert.Equal("200", store.healthText.text);
        Assert.Equal("100", store.healthCostText.text);
        // A price of 500 is more than the 120 coins, so speed and cash stay as they were.
        store.SpeedUpgrade();
        Assert.Equal("1", store.speedText.text);
        Assert.Equal("500", store.speedCostText.text);
        Assert.Equal(120, PlayerPrefs.GetInt("cash"));
    }
}
