using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// Jobs 17, 18, 20: events and dialogue, save and resume, purchases.
public class StoryTests : GameRun
{
    // What a new process would not remember of the last one (paths, the loaded save, the loaded data).
    static void NewProcess()
    {
        SteamWork.cloudData = null;
        SteamWork.isCloudInitSuccessful = true;
        AsyncLoader.cloudData = null;
        AsyncLoader.isLoaded = AsyncLoader.isUpdateWork = false;
        AsyncLoader.isFirstEnter = true;
        typeof(PlatformWork).GetField("isPathInited", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
    }

    void StartToMain()
    {
        NewProcess();
        Start();
        EngineLoop.RunFor(20);
        EngineLoop.CallMethod("GameLogoScene", "OnEnterClick", null);
        EngineLoop.RunFor(10);
    }

    [Fact]
    public void ProgressSavedInRskSavIsBackAtTheNextStart()
    {
        StartToMain();
        int coins = GameData.userProperty.goldCoins;
        GameData.userProperty.goldCoins += 250;
        GameData.userProperty.UpdateDataToDb(null, null);
        Singleton2Mono<SteamWork>.GetInstance().SaveCloudData();
        Assert.True(File.Exists(Path.Combine(userData, "rsk.sav")));

        StartToMain();
        Assert.Equal(coins + 250, GameData.userProperty.goldCoins);
    }

    [Fact]
    public void ACorruptOrMissingSaveIsRefusedCleanly()
    {
        StartToMain();
        string sav = Path.Combine(userData, "rsk.sav");
        File.WriteAllText(sav, "not a save");
        NewProcess();
        Start();
        EngineLoop.RunFor(20);
        Assert.Contains("at_storage_first", EngineLoop.Show());
        EngineLoop.CallMethod("GameLogoScene", "OnEnterClick", null);
        EngineLoop.RunFor(10);
        Assert.Equal("main", EngineLoop.CurrentScene);
        Assert.True(AsyncLoader.isLoaded);

        File.Delete(sav);
        StartToMain();
        Assert.Equal("main", EngineLoop.CurrentScene);
        Assert.True(File.Exists(sav));
    }

    [Fact]
    public void AnUnpaidPurchaseUnlocksNothingAPaidOneUnlocksTheHero()
    {
        StartToMain();
        IAPAndGamecenter iap = IAPAndGamecenter.GetInstance();
        List<string> completed = new List<string>();
        iap.onPurchaseComplete += (type, id) => completed.Add(type + " " + id);

        iap.purchaseGood(IAPAndGamecenter.DRUID);
        Assert.Empty(completed);
        Assert.False(HeroAttrClone.GetHeroById(8).isUnlock);
        Assert.False(iap.purchaseInfoMap[IAPAndGamecenter.DRUID].isPurchased);

        UM_InAppPurchaseManager.SetPurchasedForTests(IAPAndGamecenter.COLLECTOR);
        iap.purchaseGood(IAPAndGamecenter.COLLECTOR);
        Assert.Equal(new[] { "eHeroIAP " + IAPAndGamecenter.COLLECTOR }, completed);
        Assert.True(HeroAttrClone.GetHeroById(14).isUnlock);
    }

    [Fact]
    public void ThePaywallShowsOnceFromFloorFiveAndOnlyAPaidBuyPassesIt()
    {
        StartToMain();
        GameData.SetCurrentLevel(5);
        EngineLoop.RunFor(1);
        Assert.Contains("purchase(Clone)", EngineLoop.Show());
        Assert.Single(CommonTooltipPanelBase.list);

        EngineLoop.CallMethod("purchase(Clone)", "OnBuyClick", null);
        EngineLoop.RunFor(1);
        Assert.False(GoogleIAPManager.isPurchase);
        Assert.Equal(0, PlayerPrefs.GetInt("ff_ispurchase"));
        Assert.Contains("purchase(Clone)", EngineLoop.Show());

        UM_InAppPurchaseManager.SetPurchasedForTests(CommonToolTipPurchase.FULLVERSION);
        EngineLoop.CallMethod("purchase(Clone)", "OnBuyClick", null);
        EngineLoop.RunFor(1);
        Assert.True(GoogleIAPManager.isPurchase);
        Assert.DoesNotContain("purchase(Clone)", EngineLoop.Show());
    }
}
