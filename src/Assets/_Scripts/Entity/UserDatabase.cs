/*
 * Login forwards the credentials to JalravikUserAttribute.Login, and Logout closes DbManager's
 * database connection.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class UserDatabase : DbObjectBase<UserDatabase>
{
    public static bool Login(string id, string pwd)
    {
        return JalravikUserAttribute.Login(id, pwd);
    }

    public static void Logout()
    {
        DbManager.CloseDBConnection();
    }
}
