/*
 * Loads game data from the database file under Application.persistentDataPath, running
 * synchronously in the calling frame. StartLoad clears isLoaded, closes any open connection,
 * records the base path and then calls LoadWork. LoadWork may first pull cloud data into the
 * database, then runs the first GameData stage, hero setup and the last GameData stage in that
 * order. It closes the connection on success and on failure.
 */
using UnityEngine;
using System;

public class AsyncLoader : Singleton<AsyncLoader>
{
    #region props

    static public bool isLoaded;
    static public bool isForceUpdateDBFile;
    static public bool isFirstWork;
    static public bool isUpdateWork;
    public static bool isFirstEnter = true;
    static public CloudData cloudData;
    protected static string basePath;
    protected static bool isChangeLanguageOp;

    #endregion

    #region socket interfaces

    protected static void LoadWork()
    {
        try
        {
            DbManagerEx.SetDBPath(basePath + "/rsk.data");
            // Cloud sync is skipped for a language change. The first and update flags are cleared
            // only when cloudData exists, so a load with null cloudData leaves them set for a
            // later attempt.
            if (isChangeLanguageOp == false)
            {
                if (isFirstWork == true || isUpdateWork == true)
                {
                    if (cloudData != null)
                    {
                        cloudData.UpdateDBDataFromCloud();
                        isFirstWork = false;
                        isUpdateWork = false;
                    }
                }
            }
            GameData.DBLoadWorkFirst();

            Hero.InitHero();
            GameData.DBLoadWorkLast();

            DbManagerEx.CloseDBConnection();
            // This line is reached only if every stage succeeded, so a thrown exception leaves
            // isLoaded false.
            isLoaded = true;
            isChangeLanguageOp = false;
        }
        catch (Exception ex)
        {
            // The connection is closed and the message reported, but isChangeLanguageOp keeps its
            // value until the next StartLoad overwrites it.
            DbManagerEx.CloseDBConnection();
            ExceptionManager.ErrorTigger(ex.Message);
        }
    }
    static public void StartLoad(bool isChangeLanguage = false)
    {
        isLoaded = false;
        isChangeLanguageOp = isChangeLanguage;
        DbManagerEx.CloseDBConnection();

        basePath = Application.persistentDataPath;
        LoadWork();
    }
    #endregion
}
