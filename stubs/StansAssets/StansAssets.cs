// Stand-in for Stan's Assets (SA.Common.Pattern, Ultimate Mobile UM_*): achievements and scores kept in memory and logged; billing answers unpaid.
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Pattern
{
    public abstract class Singleton<T> where T : new()
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                    instance = new T();
                return instance;
            }
        }
    }
}

// Kept in static fields, as the game reaches it through both SA.Common.Pattern.Singleton and its own Singleton.
public class UM_GameServiceManager
{
    public static readonly HashSet<string> unlockedAchievements = new HashSet<string>();
    public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

    public void UnlockAchievement(string id)
    {
        unlockedAchievements.Add(id);
        Debug.Log("UM_GameServiceManager: achievement " + id + " unlocked");
    }

    public void SubmitScore(string leaderboardId, long score)
    {
        long best;
        if (!scores.TryGetValue(leaderboardId, out best) || score > best)
            scores[leaderboardId] = score;
        Debug.Log("UM_GameServiceManager: score " + score + " submitted to " + leaderboardId);
    }

    public void ShowAchievementsUI() { Debug.Log("UM_GameServiceManager: achievements: " + string.Join(", ", unlockedAchievements)); }

    public void ShowLeaderBoardsUI() { Debug.Log("UM_GameServiceManager: leaderboards: " + scores.Count); }
}

// No billing here: a purchase is not paid, unless a test marked the product paid.
public class UM_InAppPurchaseManager
{
    static readonly UM_InAppPurchaseManager self = new UM_InAppPurchaseManager();
    static readonly HashSet<string> paid = new HashSet<string>();

    public static UM_InAppPurchaseManager instance { get { return self; } }
    public static UM_InAppPurchaseManager Client { get { return self; } }

    public static void SetPurchasedForTests(string productId) { paid.Add(productId); }

    public bool IsProductPurchased(string productId) { return paid.Contains(productId); }

    public void Purchase(string productId)
    {
        Debug.Log("UM_InAppPurchaseManager: purchase of " + productId + (IsProductPurchased(productId) ? ": paid" : ": not paid"));
    }

    public void RestorePurchases() { Debug.Log("UM_InAppPurchaseManager: restored " + paid.Count + " purchases"); }
}
