/*
 * A scene-persistent singleton that keeps the store product ids, a map of their purchase state,
 * and the unlock logic run when a purchase succeeds. Awake registers the instance and Start fills
 * purchaseInfoMap from the purchase client. purchaseGood and restoreIAP send requests, guarded by
 * IsPurchasing. purchaseSuccessful maps the upper-cased product id to a hero or conquer unlock,
 * which updates GameData and raises onPurchaseComplete.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IAPAndGamecenter : Singleton2Mono<IAPAndGamecenter>
{
    public const string WITCH = "RSK.HERO.WITCH";
    public const string VAMPIRE = "RSK.HERO.VAMPIRE";
    public const string DRUID = "RSK.HERO.DRUID";
    public const string PALADIN = "RSK.HERO.PALADIN";
    public const string COOK = "RSK.HERO.COOK";
    public const string DRAGONMEN = "RSK.HERO.DRAGONMEN";
    public const string SUCCUBUS = "RSK.HERO.SUCCUBUS";
    public const string MORTE = "RSK.HERO.MORTE";
    public const string COLLECTOR = "RSK.HERO.COLLECTOR";
    public const string COINBOOST = "RSK.CONQUER.COINBOOST";
    public const string RUNESTONEBOOST = "RSK.CONQUER.RUNESTONEBOOST";

    public Dictionary<string, PurchaseInfo> purchaseInfoMap;
    private float timeOut;
    private static int[] completedAchievementCache;

    public event OnPurchaseComplete onPurchaseComplete;

    /// <summary>
    /// The purchasing state is a 30-second countdown: setting it true starts the countdown, Update
    /// decrements it each frame, and it reads true while time remains. A request that never reports
    /// back therefore stops blocking new ones after 30 s.
    /// </summary>
    public bool IsPurchasing
    {
        get
        {
            return timeOut > 0;
        }
        set
        {
            timeOut = value ? 30 : 0;
        }
    }

    protected void Awake()
    {
        Singleton2Mono<IAPAndGamecenter>.SetIntance(this);
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        GetAllPurchaseInfo();
    }

    void Update()
    {
        // timeOut keeps falling below zero while idle; IsPurchasing only compares it with zero.
        timeOut -= Time.deltaTime;
    }

    public void purchaseGood(string goodId)
    {
        if (IsPurchasing)
        {
            return;
        }
        IsPurchasing = true;

        // Right after Purchase is requested, the product's current purchased flag decides between
        // the success and failure handlers.
        UM_InAppPurchaseManager.Client.Purchase(goodId);
        if (UM_InAppPurchaseManager.Client.IsProductPurchased(goodId))
        {
            purchaseSuccessful(goodId);
        }
        else
        {
            purchaseFailed(goodId);
        }
    }

    public void restoreIAP()
    {
        if (IsPurchasing)
        {
            return;
        }
        IsPurchasing = true;

        // Only the restore request is sent here; IsPurchasing stays true until a handler or the
        // timeout clears it.
        UM_InAppPurchaseManager.Client.RestorePurchases();
    }

    public void GetAllPurchaseInfo()
    {
        // The map is rebuilt from scratch on each call; only the id and isPurchased are filled,
        // and the localized fields stay null.
        purchaseInfoMap = new Dictionary<string, PurchaseInfo>();
        foreach (string id in new string[] { WITCH, VAMPIRE, DRUID, PALADIN, COOK, DRAGONMEN, SUCCUBUS, MORTE, COLLECTOR, COINBOOST, RUNESTONEBOOST })
        {
            PurchaseInfo info = new PurchaseInfo();
            info.productIdentifer = id;
            info.isPurchased = UM_InAppPurchaseManager.Client.IsProductPurchased(id);
            purchaseInfoMap[id] = info;
        }
    }

    public void purchaseSuccessful(string product_id)
    {
        Debug.Log("purchaseSuccessful");
        IsPurchasing = false;
        // Ids are upper-cased before matching, so a lowercase store id still matches the
        // constants; an unknown id only clears the purchasing flag.
        switch (product_id.ToUpper())
        {
            case WITCH:
                UnlockHero(HeroType.eWitch, WITCH);
                break;
            case VAMPIRE:
                UnlockHero(HeroType.eVampire, VAMPIRE);
                break;
            case DRUID:
                UnlockHero(HeroType.eDruid, DRUID);
                break;
            case PALADIN:
                UnlockHero(HeroType.ePaladin, PALADIN);
                break;
            case COOK:
                UnlockHero(HeroType.eCook, COOK);
                break;
            case DRAGONMEN:
                UnlockHero(HeroType.eDragonMen, DRAGONMEN);
                break;
            case SUCCUBUS:
                UnlockHero(HeroType.eSuccubus, SUCCUBUS);
                break;
            case MORTE:
                UnlockHero(HeroType.eMorte, MORTE);
                break;
            case COLLECTOR:
                UnlockHero(HeroType.eCollector, COLLECTOR);
                break;
            case COINBOOST:
                UnlockConquer(ConquerType.eCoinBoost, COINBOOST);
                break;
            case RUNESTONEBOOST:
                UnlockConquer(ConquerType.eRunestoneBoost, RUNESTONEBOOST);
                break;
        }
    }

    public void purchaseFailed(string msg)
    {
        Debug.Log(msg);
        Debug.Log("purchaseFailed");
        IsPurchasing = false;
    }

    public bool IsPurchasesInfoLoaded()
    {
        return purchaseInfoMap != null;
    }

    protected void UnlockHero(HeroType type, string purchaseId)
    {
        // Loads the hero table if needed, then unlocks every matching entry and raises the event
        // once per match.
        if (GameData.heroBaseList == null)
        {
            HeroDatabase.GetHeroBaseTable();
        }

        foreach (HeroAttrClone heroAttr in GameData.heroBaseList)
        {
            if (heroAttr.heroType == type)
            {
                heroAttr.isUnlock = HeroAttrClone.UnlockHero(heroAttr.id, true);
                PlusExtraWork(type);

                if (onPurchaseComplete != null)
                {
                    onPurchaseComplete(PurchaseType.eHeroIAP, purchaseId);
                }
            }
        }
    }

    protected void PlusExtraWork(HeroType type)
    {
        // Only eMorte and eCollector get this step: their plus stats are copied from the
        // eAdventurer plus, and the copy is skipped if either plus is missing.
        if (type == HeroType.eMorte || type == HeroType.eCollector)
        {
            HeroAttrClonePlus basePlus = HeroAttrClonePlus.GetPlusByHeroType(HeroType.eAdventurer);
            if (basePlus != null)
            {
                HeroAttrClonePlus plus = HeroAttrClonePlus.GetPlusByHeroType(type);
                if (plus != null)
                {
                    plus.magic = basePlus.magic;
                    plus.hp = basePlus.hp;
                    plus.dex = basePlus.dex;
                    plus.strength = basePlus.strength;
                    plus.intelligence = basePlus.intelligence;
                    plus.stamina = basePlus.stamina;
                    plus.UpdateDataByType();
                }
            }
        }
    }

    protected void UnlockConquer(ConquerType type, string purchaseId)
    {
        if (GameData.conquerBaseMap == null)
        {
            GameData.conquerBaseMap = ConquerAttribute.GetConquerMap();
        }
        // Indexing throws KeyNotFoundException if the type is absent from the map.
        ConquerAttribute conquerAttr = GameData.conquerBaseMap[type];
        conquerAttr.Change2Unlock(true);
        conquerAttr.isUnlock = true;

        if(onPurchaseComplete != null)
        {
            onPurchaseComplete(PurchaseType.eConquer,purchaseId);
        }
    }


    /// <summary>
    /// Signature for onPurchaseComplete: the kind of item unlocked and the product id that unlocked
    /// it.
    /// </summary>
    public delegate void OnPurchaseComplete(PurchaseType type,string purchaseId);

}
