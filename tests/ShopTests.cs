/*
 * Drives the weapon shop through Game.start, clicks and the "center" command, then checks the
 * panel's labels and buttons against the saved UserData. Arrow, Launcher and Crossbow sit at
 * indices 0 to 2 and Tesla at 5, and a fresh shop opens on Arrow with 2000 coins. Upgrades, coin
 * unlocks and store purchases must change the coins and the saved gun list only when allowed.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Looks the panel up again on each use, so it follows whichever shop instance the test last
    /// started.
    /// </summary>
    private static GunListPanel panel => GameObject.Find("gunPanel").GetComponent<GunListPanel>();
    private static GunInfo shown => panel.detailItem.info;

    private static void center(string gunName)
    {
        Program.run(new[] { "center", gunName });
    }

    [Fact]
    public void ListsTheGunsAndShowsTheCentredOnesDetails()
    {
        Game.start(SceneName.weaponShop);
        Assert.Equal(6, Game.find("container").transform.childCount);
        Assert.Equal("Arrow", Game.text("gunNameLabel"));
        Assert.True(panel.selectBtn.activeSelf);

        center("Launcher");
        Assert.Equal("Launcher", Game.text("gunNameLabel"));
        Assert.Equal("1000", Game.text("unlockPriceLabel"));
        Assert.Equal("", Game.text("iapUnlockPriceLabel"));
        Assert.False(panel.selectBtn.activeSelf);
        Assert.True(panel.damageUpItem.lockNode.activeSelf);
    }

    [Fact]
    public void EachUpgradeSpendsCoinsAndTheCoinsShownFollow()
    {
        Game.start(SceneName.weaponShop);
        foreach (string btn in new[] { "damageUpBtn", "intervalUpBtn", "chargeTimeUpBtn", "shootPowerUpBtn" }) Game.click(btn);

        GunInfo arrow = UserData.load().gunList[0];
        // Reloading from storage shows that each of Arrow's four levels went from 0 to 1 and was
        // saved.
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { arrow.damageLv, arrow.intervalLv, arrow.chargeTimeLv, arrow.shootPowerLv });
        // 2000 starting coins minus 800 for the four upgrades.
        Assert.Equal(1200, UserData.current.coin);
        // The label only catches up with the coin value after a wait.
        Game.wait(1);
        Assert.Equal("1200", Game.text("coinLabel"));
    }

    [Fact]
    public void UpgradesAreRefusedWhenLockedAtMaxOrShortOfCoins()
    {
        Game.start(SceneName.weaponShop);
        shown.damageLv = shown.getDamageLvMax();
        Game.click("damageUpBtn");
        // At max level the click spends nothing, which also shows that the shop opens with 2000
        // coins.
        Assert.Equal(2000, UserData.current.coin);

        UserData.current.coin = 100;
        Game.click("intervalUpBtn");
        Assert.Equal(0, shown.intervalLv);

        UserData.current.coin = 9999;
        center("Launcher");
        // Launcher is still locked, so even a large balance buys no upgrade.
        Game.click("chargeTimeUpBtn");
        Assert.Equal(0, shown.chargeTimeLv);
        Assert.Equal(9999, UserData.current.coin);
    }

    [Fact]
    public void UnlocksWithCoinsWhenThereAreEnough()
    {
        Game.start(SceneName.weaponShop);
        center("Launcher");
        Game.click("unlockBtn");
        Assert.True(UserData.load().gunList[1].unlock);
        // The 1000 unlock price shown on Launcher's label is taken from 2000.
        Assert.Equal(1000, UserData.current.coin);
        Assert.True(panel.selectBtn.activeSelf);

        center("Crossbow");
        Game.click("unlockBtn");
        // Crossbow stays locked with 1000 coins left, and the balance is untouched.
        Assert.False(shown.unlock);
        Assert.Equal(1000, UserData.current.coin);
    }

    [Fact]
    public void StorePurchaseUnlocksAndSavesOnlyWhenPaid()
    {
        Game.start(SceneName.weaponShop);
        center("Launcher");
        Game.click("iapUnlockBtn");
        // The store declines by default, and the on-screen message names the product id.
        Assert.Equal("purchase failed, id = com.game.gun210002", Game.text("OSD"));
        Assert.False(shown.unlock);

        Billing.Store.AnswerPaid = true;
        Game.click("iapUnlockBtn");
        Assert.True(UserData.load().gunList[1].unlock);
        Assert.True(panel.selectBtn.activeSelf);
    }

    [Fact]
    public void TaptapPaymentShowsTheRmbPriceAndUnlocksWhenPaid()
    {
        Game.start(SceneName.weaponShop, AppDelegate.kPublisher.androidTaptap);
        center("Tesla");
        // The Rmb price is shown with the ￥ sign and two decimals.
        Assert.Equal("￥25.00", Game.text("iapUnlockPriceLabel"));
        Game.click("iapUnlockBtn");
        Assert.False(shown.unlock);

        Billing.Store.AnswerPaid = true;
        Game.click("iapUnlockBtn");
        Assert.True(UserData.load().gunList[5].unlock);
    }

    [Fact]
    public void SelectGoesToTheMainSceneWithTheGunAndBackLeavesTheShop()
    {
        Game.start(SceneName.weaponShop);
        // Unlocked only in memory, which is enough for select to take it.
        UserData.current.gunList[2].unlock = true;
        center("Crossbow");
        Game.click("selectBtn");
        Game.wait(0.1f);
        Assert.Equal(GunDefine.kWeaponID_Crossbow_3301, Game.main.gun.gunId);
        Assert.Null(Game.find("gunPanel"));

        Game.start(SceneName.weaponShop);
        Game.click("backBtn");
        Game.wait(0.1f);
        Assert.Null(Game.find("gunPanel"));
        Assert.NotNull(Game.find("AppRoot"));
    }
}
