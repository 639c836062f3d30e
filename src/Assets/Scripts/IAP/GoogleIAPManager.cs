/*
 * Keeps a purchase flag in PlayerPrefs and signs the player in to Google Play Games at start. From
 * level 5 on, Update shows the purchase panel while the game is unpurchased and Checking is set,
 * and hides it once the flag turns true.
 */
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;

public class GoogleIAPManager : MonoBehaviour
{
	#region ... MainScriptPurchase ...

	public static bool Checking = false;
	public static bool isPurchase = false;
	public static GoogleIAPManager mInstance = null;
	public static bool isShowing = false;

	private void Start()
	{
		InitPurchaseStatus();
		mInstance = this;
		GooglePlayLogin();
	}

	/// <summary>
	/// Runs every frame. The list check stops a second purchase panel from opening while one is
	/// already listed, and isShowing makes the hide happen only once.
	/// </summary>
	private void Update()
	{
		if (GameData.GetCurrentLevel() >= 5)
		{
			if (isPurchase)
			{
				if (isShowing)
				{
					HidePurchasePanel();
					isShowing = false;
				}
			}
			else
			{
				if (Checking && !CommonTooltipPanelBase.list.Exists(x => x is CommonToolTipPurchase))
				{
					ShowPurchasePanel();
					isShowing = true;
				}
			}
		}
	}

	public static GoogleIAPManager GetInstance()
	{
		if (mInstance == null)
		{
			mInstance = new GoogleIAPManager();
		}
		return mInstance;
	}

	/// <summary>
	/// Stores status 1 and re-reads it so isPurchase turns true, which the next Update then uses to
	/// hide the panel.
	/// </summary>
	public void Buy()
	{
		PurchaseStatus = 1;
		InitPurchaseStatus();
	}

	#region ... GooglePlayGameService ...

	static System.Action<GooglePlayGames.BasicApi.SignInStatus> mz;

	public void InitPlayGameService()
	{
		// A failure while configuring is only logged; GooglePlayLogin still calls Authenticate
		// afterwards.
		try
		{
			PlayGamesClientConfiguration configuration = new PlayGamesClientConfiguration.Builder().RequestEmail()
				.RequestServerAuthCode(false).RequestIdToken().Build();
			PlayGamesPlatform.InitializeInstance(configuration);
			PlayGamesPlatform.DebugLogEnabled = true;
			PlayGamesPlatform.Activate();
		}
		catch (Exception e)
		{
			Debug.Log(e.ToString());
		}
	}

	public void GooglePlayLogin()
	{
		InitPlayGameService();
		// The sign-in result is only logged, and nothing else waits on it.
		PlayGamesPlatform.Instance.Authenticate(SignInInteractivity.CanPromptOnce,
			new System.Action<GooglePlayGames.BasicApi.SignInStatus>((result) =>
			{
				Debug.Log(result);
				return;
			}));
	}

	#endregion

	private void InitPurchaseStatus()
	{
		// Writes 0 for a player with no stored value, then caches whether the value is 1.
		if (!PlayerPrefs.HasKey("ff_ispurchase"))
		{
			PurchaseStatus = 0;
		}
		isPurchase = getIntIsPurchase();
	}

	private bool getIntIsPurchase()
	{
		if (PurchaseStatus == 1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Reads and writes go straight through PlayerPrefs under "ff_ispurchase"; a value of 1 means
	/// purchased.
	/// </summary>
	public int PurchaseStatus
	{
		get
		{
			return PlayerPrefs.GetInt("ff_ispurchase");
		}

		set
		{
			PlayerPrefs.SetInt("ff_ispurchase", value);
		}
	}

	public void ShowPurchasePanel()
	{
		CommonTooltip.Instance.ShowPurchase(true, this);
	}

	public void HidePurchasePanel()
	{
        CommonTooltip.Instance.ShowPurchase(false, this);
	}

	#endregion
}
