/*
 * Exercises the shop's display turntable, item inspection, buying, equipping and video reward.
 * xUnit runs the constructor again for every test, so each test starts from a fresh menu scene
 * with 700 coins. Enter and Leave are passed the shop and one display object, and they open or
 * close that item's popup. Prices are inferred from the change in coins: 700 coins cannot buy an
 * 800-coin gun but can buy a 600-coin one.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Fresh
{
    readonly MenuScene scene;
    readonly DetectPlayerShop shop;

    public ShopTests()
    {
        // The value 700 lies between the two gun prices that the buying test relies on.
        PlayerPrefs.SetInt("Coins", 700);
        scene = Scenes.Menu();
        shop = scene.Shop;
        Engine.Frame(0.1f);
    }

    [Fact]
    public void DisplayTurnsRightAndBack()
    {
        scene.Display.RightBtnClicked();
        // 60 frames of 0.1 s give the turn 6 s to finish.
        for (int i = 0; i < 60; i++)
            Engine.Frame(0.1f);
        Assert.InRange(scene.Display.transform.eulerAngles.y, 119f, 120.01f);
        scene.Display.LeftBtnClicked();
        for (int i = 0; i < 60; i++)
            Engine.Frame(0.1f);
        // Adding 180 and taking the result mod 360 maps angles near 0 (for example 359.9 or 0.1)
        // to about 180, so a wrap past zero still passes.
        Assert.InRange((scene.Display.transform.eulerAngles.y + 180) % 360, 179f, 181f);
    }

    [Fact]
    public void InspectingShowsStatsPriceAndUnlockUntilLeft()
    {
        GameObject fighter = shop.TotalPlayers[1], weapon = shop.TotalGuns[2];
        Enter(shop, fighter);
        Assert.True(shop.popup.activeSelf);
        Assert.Equal(new[] { "Flinstone", "22", "5.0'", "120" }, new[] { shop.HeaderTxt.text, shop.Age.text, shop.Height.text, shop.HitPoints.text });
        Assert.Equal(800, shop.CoinCost);
        // The unlock button's sprite is the price sprite at the same index as the inspected
        // fighter.
        Assert.Same(shop.Prices[1], shop.UnlockCharBtn.GetComponent<Image>().sprite);
        Assert.True(shop.UnlockCharBtn.activeSelf);
        // Leaving an item other than the one that opened the popup leaves the popup open.
        Leave(shop, weapon);
        Assert.True(shop.popup.activeSelf);
        Leave(shop, fighter);
        Assert.False(shop.popup.activeSelf);

        Enter(shop, weapon);
        Assert.True(shop.popup2.activeSelf);
        Assert.Equal("Shadow", shop.HeaderTxt.text);
        Assert.Equal(800, shop.CoinCost);
        Assert.True(shop.UnlockGunBtn.activeSelf);
        // TotalGuns[2] is stored under the key suffix 3, so the key numbers are one higher than
        // the array indexes.
        PlayerPrefs.SetInt("UnlockedGun3", 1);
        // Entering the weapon again reads the stored unlock and hides the button.
        Enter(shop, weapon);
        Assert.False(shop.UnlockGunBtn.activeSelf);
    }

    [Fact]
    public void BuyingTakesCoinsOrShowsNotEnough()
    {
        Enter(shop, shop.TotalGuns[2]);
        shop.UnlockedBtnGun1();
        // 700 coins are short of the 800-coin price, so nothing is charged or unlocked.
        Assert.True(shop.NotEnough.activeSelf);
        Assert.Equal(700, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockedGun3"));
        shop.ClosePanelWatchVideo();
        Assert.False(shop.NotEnough.activeSelf);

        Enter(shop, shop.TotalGuns[1]);
        shop.UnlockedBtnGun1();
        // The change from 700 to 100 coins shows that this gun costs 600.
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedGun2"));
        Assert.False(shop.UnlockGunBtn.activeSelf);

        PlayerPrefs.SetInt("Coins", 1000);
        Enter(shop, shop.TotalPlayers[2]);
        shop.UnlockedBtnCharacter();
        // The change from 1000 to 0 coins shows that the third character costs 1000.
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedPlay3"));
    }

    [Fact]
    public void EquippingStoresTheChoiceAndMarksItsDisplay()
    {
        Enter(shop, shop.TotalGuns[1]);
        shop.EquipedWeapon();
        Assert.Equal(5, PlayerPrefs.GetInt("WeaponSelect"));
        // Only the equipped gun's tag changes; the others keep the tag "gun".
        Assert.Equal(new[] { "gun", "Equipped", "gun" }, shop.TotalGuns.Select(g => g.tag));

        Enter(shop, shop.TotalPlayers[2]);
        shop.EquipedMan();
        Assert.Equal(3, PlayerPrefs.GetInt("Character"));
        Assert.Equal(new[] { "Player", "Player", "Selected" }, shop.TotalPlayers.Select(p => p.tag));
    }

    [Fact]
    public void WatchingAVideoGivesOneHundredCoins()
    {
        shop.WatchVideoss();
        // 700 + 100 = 800.
        Assert.Equal(800, PlayerPrefs.GetInt("Coins"));

        // The menu loaded again: the reward is still paid once.
        Load(0, Scenes.Menu).Shop.WatchVideoss();
        Assert.Equal(900, PlayerPrefs.GetInt("Coins"));
    }
}
