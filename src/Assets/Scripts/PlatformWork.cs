/*
 * Manages the local encrypted data file under Application.persistentDataPath. PathInit fixes three
 * paths once: the live file, a temp build file and a backup copy. CreateFile decrypts the bundled
 * resource into the temp file, sets its password through DbManagerEx, then replaces the live file,
 * keeping a backup to restore if any step throws. DataFileUpdateWork compares the app version with
 * the stored and in-file versions and, when they differ, queues database update work for
 * AsyncLoader. When Steam cloud data is available, it hands that data to AsyncLoader instead.
 * isChecked records that the check has finished.
 */
using System;
using UnityEngine;
using System.IO;
using System.Text;
using System.Data;

public class PlatformWork : MonoBehaviour
{
    public static string writePath = null;
    public static string writeTempPath;
    public static string writeCopyPath;

    /// <summary>
    /// Set once the version or platform check is done. CheckPlatform returns early while it is
    /// true.
    /// </summary>
    public static bool isChecked;
    protected static bool isPathInited;

    protected static void PathInit()
    {
        if (!isPathInited)
        {
            writePath = Application.persistentDataPath + "/rsk.data";
            writeTempPath = Application.persistentDataPath + "/ff_temp";
            writeCopyPath = Application.persistentDataPath + "/ff_copy";
            isPathInited = true;
        }
    }

    public static void CheckPlatform()
    {
        if (isChecked)
            return;
        PathInit();
            if (SteamWork.isCloudEnable && SteamWork.isCloudInitSuccessful)
            {
                AsyncLoader.cloudData = SteamWork.cloudData;
                AsyncLoader.isUpdateWork = true;
            }
    }
    
    /// <summary>
    /// Steps must run in this order. The DB connection is closed before repointing it at the temp
    /// file and again after the password change, before the file is copied. The live file is backed
    /// up to writeCopyPath so the catch block can restore it.
    /// </summary>
    public static void CreateFile()
    {
        PathInit();
        File.Delete(writeTempPath);
        try
        {
            TextAsset defaultData = Resources.Load("ff") as TextAsset;
            byte[] resByte = CommonUtils.DecryptData(defaultData.bytes);
            FileStream outFile = new FileStream(writeTempPath, FileMode.OpenOrCreate);
            outFile.Write(resByte, 0, resByte.Length);
            outFile.Close();
            outFile = null;
            GC.Collect();

            DbManagerEx.CloseDBConnection();
            DbManagerEx.SetDBPath(writeTempPath);
            DbManagerEx.GetInstance().ChangePassword(GameData.configMap["db_pwd"]);
            DbManagerEx.CloseDBConnection();

            if (IsDataFileExsist(writePath))
            {
                File.Copy(writePath, writeCopyPath, true);
            }
            File.Copy(writeTempPath, writePath, true);
        }
        catch (Exception e)
        {
            // On failure the backup goes back over the live file. With no backup, the partly
            // written live file is deleted so CreateFileByCheck rebuilds it later.
            if (IsDataFileExsist(writeCopyPath))
            {
                File.Copy(writeCopyPath, writePath, true);
            }
            else
            {
                File.Delete(writePath);
            }
            DbManagerEx.CloseDBConnection();

            ExceptionManager.ErrorTigger(e.Message);
        }
        finally
        {
            // Temp and backup files are deleted whether creation succeeded or failed.
            File.Delete(writeTempPath);
            File.Delete(writeCopyPath);
        }
    }

    public static void CreateFileByCheck()
    {
        PathInit();
        if (!IsDataFileExsist(writePath))
        {
            Debug.Log("data not exist!");
            CreateFile();
        }
    }

    /// <summary>
    /// Besides checking the path, this always closes any open DB connection.
    /// </summary>
    public static bool IsDataFileExsist(string path)
    {
        PathInit();
        DbManagerEx.CloseDBConnection();
        if (!File.Exists(path))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Clears all PlayerPrefs and rebuilds the data file. isChecked is set only when the rebuilt
    /// file is still missing afterwards.
    /// </summary>
    protected static void ForceCleanData()
    {
        Debug.Log("Force Clean");
        PlayerPrefs.DeleteAll();
        DbManagerEx.CloseDBConnection();
        CreateFile();
        if (!IsDataFileExsist(writePath))
        {
            isChecked = true;
        }
    }


    protected static void DataFileUpdateWork()
    {
        PathInit();
        string oldVersion = PlayerPrefs.GetString("CurVersion", string.Empty);
        string curVersion = Singleton2Mono<DevelopmentInfo>.GetInstance().version;
        // With no stored version, the run counts as matching the current version.
        if (oldVersion == string.Empty)
        {
            oldVersion = curVersion;
        }

        Debug.Log("Old version => " + oldVersion);
        Debug.Log("Cur version => " + curVersion);

        Debug.Log("Read write version");
        BuildInfoAttribute writeBuildInfoAttribute = null;
        try
        {
            DbManagerEx.SetDBPath(writePath);
            writeBuildInfoAttribute = BuildInfoAttribute.GetBuildInfo();
            DbManagerEx.CloseDBConnection();
        }
        catch (Exception e)
        {
            ExceptionManager.ErrorTigger(e.Message);
            DbManagerEx.CloseDBConnection();
        }
        // If the build info can't be read, the method returns without setting isChecked.
        if (writeBuildInfoAttribute == null)
        {
            Debug.Log("Write Build Info is null!!!");
            return;
        }

        Debug.Log("Write version => " + writeBuildInfoAttribute.buildVer);

        // Update work is triggered when the current version differs from either the stored
        // PlayerPrefs version or the buildVer in the data file.
        if (CommonUtils.VersionCompare(curVersion, oldVersion) != EquationSign.eEqual ||
            CommonUtils.VersionCompare(curVersion, writeBuildInfoAttribute.buildVer) != EquationSign.eEqual)
        {
            PlayerPrefs.SetString("CurVersion", curVersion);
            // When DevelopmentInfo.isUpdateDB is false, the new version is recorded and the check
            // ends without any file update.
            if (!DevelopmentInfo.isUpdateDB)
            {
                Debug.Log("Update db");
                isChecked = true;
                return;
            }
            AsyncLoader.isForceUpdateDBFile = true;
            if (!SteamWork.isCloudEnable)
            {
                try
                {
                    // Without Steam cloud, the current DB data is snapshotted into
                    // AsyncLoader.cloudData. If the snapshot fails, the forced update is
                    // cancelled.
                    AsyncLoader.cloudData = CloudData.SaveCloudDataOfDBData();
                    AsyncLoader.isUpdateWork = true;
                }
                catch (Exception e)
                {
                    ExceptionManager.ErrorTigger(e.Message);
                    DbManagerEx.CloseDBConnection();
                    AsyncLoader.isForceUpdateDBFile = false;
                }
            }
        }
        
        // Available Steam cloud data replaces any snapshot taken above.
        if (SteamWork.isCloudEnable && SteamWork.isCloudInitSuccessful)
        {
            AsyncLoader.cloudData = SteamWork.cloudData;
            AsyncLoader.isUpdateWork = true;
        }
        isChecked = true;
    }
}
