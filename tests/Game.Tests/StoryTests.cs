using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// Jobs 17, 18, 20: events and dialogue, save and resume, purchases.
public class StoryTests : GameRun
{
    void StartToMain()
    {
        Start();
        EngineLoop.RunFor(20);
        EngineLoop.CallMethod("GameLogoScene", "OnEnterClick", null);
        EngineLoop.RunFor(10);
    }

    static string SavePath { get { return Path.Combine(Application.persistentDataPath, "rsk.sav"); } }

    [Fact]
    public void ProgressSavedInRskSavIsBackAtTheNextStart()
    {
        Fresh(() =>
        {
            StartToMain();
            GameData.userProperty.goldCoins = 250;
            GameData.userProperty.UpdateDataToDb(null, null);
            Singleton2Mono<SteamWork>.GetInstance().SaveCloudData();
            Assert.True(File.Exists(SavePath));
        });
        Fresh(() =>
        {
            StartToMain();
            Assert.Equal(250, GameData.userProperty.goldCoins);
        });
    }

    [Fact]
    public void ACorruptOrMissingSaveIsRefusedCleanly()
    {
        Fresh(() =>
        {
            StartToMain();
            File.WriteAllText(SavePath, "not a save");
        });
        Fresh(() =>
        {
            Start();
            EngineLoop.RunFor(20);
            Assert.Contains("at_storage_first", EngineLoop.Show());
            EngineLoop.CallMethod("GameLogoScene", "OnEnterClick", null);
            EngineLoop.RunFor(10);
            Assert.Equal("main", EngineLoop.CurrentScene);
            Assert.True(AsyncLoader.isLoaded);
            File.Delete(SavePath);
        });
        Fresh(() =>
        {
            StartToMain();
            Assert.Equal("main", EngineLoop.CurrentScene);
            Assert.True(File.Exists(SavePath));
        });
    }

    [Fact]
    public void AnUnpaidPurchaseUnlocksNothingAPaidOneUnlocksTheHero()
    {
        Fresh(() =>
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
        });
    }

    [Fact]
    public void ThePaywallShowsOnceFromFloorFiveAndOnlyAPaidBuyPassesIt()
    {
        Fresh(() =>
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
        });
    }
}
