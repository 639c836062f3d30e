/*
 * Runs startup and saving as a persistent singleton MonoBehaviour, and passes achievements, scores
 * and purchases to the UM_ service managers. On Start it sets up localization and config maps,
 * makes sure a local save file exists, and loads and decrypts that file into the static cloudData
 * snapshot. It then pushes the snapshot's PlayerPrefs part back and runs the platform check. The
 * three save methods refresh cloudData through CloudData's full or partial builders, check it,
 * encrypt it, and write it to the local file and, when isAutoSave is set, to iCloud.
 */
using System;
using UnityEngine;
using SA.Common.Pattern;

public class SteamWork : Singleton2Mono<SteamWork>
{
    public static bool isCloudEnable = true;
    public static bool isAutoSave = true;
    public static bool isCloudInitSuccessful = true;
    public bool isGlobalComplete = false;
    public bool isFriendsComplete = false;
    /// <summary>
    /// Shared by all callers. It stays null until CreateFiles or InitCloudData sets it.
    /// </summary>
    public static CloudData cloudData;


    public const string LEADER1 = "";
    public const string LEADER2 = "";
    public const string LEADER3 = "";
    public const string LEADER4 = "RSK";

    protected void Awake()
    {
        // The object survives scene loads and registers itself as the singleton instance.
        DontDestroyOnLoad(this.gameObject);
        SetIntance(this);
    }

    // Use this for initialization
    protected void Start()
    {
        // The flag makes the default-language check run only once.
        if (!GameData.IsDefalutLanguageChecked)
        {
            GameData.CheckDefalutLanguage();
            GameData.IsDefalutLanguageChecked = true;
        }
        // Localization and config maps are set up before the save file is created or loaded.
        InitWork();
        CloudWork();
    }

    protected void CloudWork()
    {
        Debug.Log("Call Normal");
        CreateFiles();
        // The PlayerPrefs part of the snapshot is applied only when loading succeeded. DBWork runs
        // either way.
        isCloudInitSuccessful = InitCloudData();
        if (isCloudInitSuccessful)
        {
            cloudData.UpdateConfigDataFromCloud();
        }
        DBWork();
    }

    protected static void DBWork()
    {
        PlatformWork.CheckPlatform();
    }

    /// <summary>
    /// Returns a fixed true. IsSubscribed and IsHasError also return fixed values.
    /// </summary>
    public bool IsSteamRun()
	{
        return true;
	}

	public bool IsSubscribed()
	{
        return true;
	}

	public bool IsHasError()
	{
        return false;
	}

	public void ResetAllStats()
	{
	}

    public void IncStat(string statName, int incVal = 1)
    {
    }

	public void Purchase(string puchaseId)
	{
        UM_InAppPurchaseManager.instance.Purchase(puchaseId);      
	}

	public void UnlockAchievement(AchType type)
	{
        // The enum name loses its first character and gets the "RSK." prefix. Example: a member
        // named eX gives "RSK.X".
        string id = "RSK."+type.ToString().Substring(1);
        Singleton<UM_GameServiceManager>.Instance.UnlockAchievement(id);
        Debug.Log ("Unlock Achievement: " + id);
	}

    public void UnlockAchievement(string achievementName)
    {
        Singleton<UM_GameServiceManager>.Instance.UnlockAchievement(achievementName);
        Debug.Log("Unlock Achievement: " + achievementName);
    }

    public void GetLeaderboardData(string leaderboardName, LeaderboardType type, int topLimit)
    {
        // All three arguments are ignored. The call only opens the leaderboard UI.
        Singleton<UM_GameServiceManager>.Instance.ShowLeaderBoardsUI();
    }

    public void UploadScores(string leaderboardName, int scores, int reachedLevel, HeroType heroType, ConquerType conquerType, SceneMode sceneMode)
    {
        // The scene mode chooses the board name. Any other mode submits nothing, and the other
        // arguments are not used.
        if (sceneMode == SceneMode.eNormal)
        {
            Singleton<UM_GameServiceManager>.Instance.SubmitScore("Normal", scores);
        }
        else if (sceneMode == SceneMode.eNightmare)
        {
            Singleton<UM_GameServiceManager>.Instance.SubmitScore("Nightmare", scores);
        }
        else if (sceneMode == SceneMode.eHell)
        {
            Singleton<UM_GameServiceManager>.Instance.SubmitScore("Hell", scores);
        }
    }

    // ---------- cloud store and local store work ---------- //
                
    public void CreateFiles()
    {
        PlatformWork.CreateFile();
        // If a local file exists, this returns without touching cloudData, so InitCloudData reads
        // that file.
        bool isCloudExist = iCloudHelper.IsLocalFileExist();
        if (isCloudExist)
        {
            return;
        }
        Debug.Log("Create GameSave File");
        try
        {
            // With no file, a full snapshot is built and saved encrypted. cloudData is set here,
            // so InitCloudData returns true without reading the file.
            cloudData = CloudData.InitData();
            string localFileData = null;
            string localCloudData = null;
            localFileData = localCloudData = CommonUtils.EncryptData(cloudData.ChangeToString());
            if (!isCloudExist)
            {
                iCloudHelper.SaveLocalFile(localFileData);
                Debug.Log("save local file!");
            }
        }
        catch (Exception e)
        {
            // On failure the snapshot is cleared and the connection closed, so InitCloudData falls
            // back to reading the file.
            cloudData = null;
            DbManagerEx.CloseDBConnection();
            ExceptionManager.ErrorTigger(e.Message);
        }
    }

    /// <summary>
    /// Returns true at once when cloudData is already set. Otherwise it returns false for a missing
    /// or empty file and for any decrypt or parse exception.
    /// </summary>
    public bool InitCloudData()
    {
        if (cloudData == null)
        {
            string localFileData = iCloudHelper.LoadLocalFile();
            if (localFileData == null || localFileData.Length == 0)
            {
                Debug.Log("cloud data is null");
                return false;
            }
            try
            {
                string saveDataStr = CommonUtils.DecryptData(localFileData);
                cloudData = CloudData.ParseToObject(saveDataStr);
                return true;
            }
            catch (Exception e)
            {
                Debug.Log("decrypt error => " + e.Message);
                return false;
            }
        }
        return true;
    }

    public void SaveCloudData()
    {
        try
        {
            // cloudData is replaced before the check, so an invalid snapshot is still kept in
            // memory but not written.
            cloudData = CloudData.SaveCloudData();
            if (cloudData.CheckDataValid())
            {
                string cloudDataStr = CommonUtils.EncryptData(cloudData.ChangeToString());
                iCloudHelper.SaveLocalFile(cloudDataStr);
                if (isAutoSave)
                {
                    iCloudHelper.SaveiCloudFile(cloudDataStr);
                }
            }
        }
        catch (Exception e)
        {
            // The snapshot builder may throw mid-transaction, so the connection is closed here.
            DbManagerEx.CloseDBConnection();
            ExceptionManager.ErrorTigger(e.Message);
        }
    }

    public void SmallSaveCloudData()
    {
        try
        {
            // Only the fields that CloudData.SmallSaveCloudData refreshes change. A null cloudData
            // yields a full snapshot.
            cloudData = CloudData.SmallSaveCloudData(cloudData);
            if (cloudData.CheckDataValid())
            {
                string cloudDataStr = CommonUtils.EncryptData(cloudData.ChangeToString());
                iCloudHelper.SaveLocalFile(cloudDataStr);
                if (isAutoSave)
                {
                    iCloudHelper.SaveiCloudFile(cloudDataStr);
                }
            }
        }
        catch (Exception e)
        {
            DbManagerEx.CloseDBConnection();
            ExceptionManager.ErrorTigger(e.Message);
        }
    }

    public void SmallSaveCloudDataOfGameSave(RSKStash stash)
    {
        try
        {
            // Stores the given stash and marks the game paused on the existing snapshot before
            // saving.
            cloudData = CloudData.SmallSaveCloudDataOfGameSave(cloudData, stash);
            if (cloudData.CheckDataValid())
            {
                string cloudDataStr = CommonUtils.EncryptData(cloudData.ChangeToString());
                iCloudHelper.SaveLocalFile(cloudDataStr);
                if (isAutoSave)
                {
                    iCloudHelper.SaveiCloudFile(cloudDataStr);
                }
            }
        }
        catch (Exception e)
        {
            DbManagerEx.CloseDBConnection();
            ExceptionManager.ErrorTigger(e.Message);
        }
    }

    // ---------- other work ---------- //

    protected void InitWork()
    {
        GameData.InitUILocalization();
        GameData.InitConfigMap();
        // The config flag chooses between LocalizationTool's split-and-load steps and GameData's
        // own localization map.
        if (RuneStoneConfig.GetInstance().isWithLocalizationTool)
        {
            LocalizationTool.SplitWork();
            LocalizationTool.LoadWork();
        }
        else
        {
            GameData.InitLocalizationMap();
        }
    }

    /// <summary>
    /// Only logs the connection event. OnPlayerDisconnected does the same for disconnects.
    /// </summary>
    private void OnPlayerConnected()
    {
        Debug.Log("Player Connected");
    }

    private void OnPlayerDisconnected()
    {
        Debug.Log("Player Disconnected");
    }

}
