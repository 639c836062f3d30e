/*
 * A list-based variant of DbManager's SQL builders, in which TripleItem carries key, operator and
 * value for WHERE tests and CoupleItem carries a name with a type or value. It owns no connection
 * of its own: OpenDB points DbManager at the given connection string, recreates DbManager's
 * singleton and borrows its SqliteConnection, so both classes run on the same connection. Closing
 * from this side closes that shared connection and discards DbManager's instance too. Unlike
 * DbManager, update, delete and select here demand a non-empty condition list and join every
 * condition with AND.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
using Mono.Data.Sqlite;

/// <summary>
/// One WHERE test: sign is placed between key and the quoted value with no spaces, so ("level",
/// "&gt;", "5") becomes level&gt;'5'.
/// </summary>
public class TripleItem
{
    public string key;
    public string sign;
    public string value;

    public TripleItem(string key,string sign,string value)
    {
        this.key = key;
        this.sign = sign;
        this.value = value;
    }
}

/// <summary>
/// A name paired with a value; CreateTable reads value as the column type, and the other builders
/// read it as the column value.
/// </summary>
public class CoupleItem
{
    public string key;
    public string value;

    public CoupleItem(string key,string value)
    {
        this.key = key;
        this.value = value;
    }
}

public class DbManagerEx
{
    //数据库
    public SqliteConnection dbConnection;
    public SqliteCommand dbCommand;

    //只创建一个实例（单例模式）
    private static DbManagerEx dbInstance = null;
    /// <summary>
    /// Unlike in DbManager, GetInstance never fills this in, so SetDBPath or SetDBPathWithoutPrefix
    /// must run before the first GetInstance; CloseSqlConnection nulls it again.
    /// </summary>
    private static string dbPath;
    public DbManagerEx(string connectionString, bool ignorePwd = false)
    {
        OpenDB(connectionString, ignorePwd);
    }

    public static DbManagerEx GetInstance(bool ignorePwd = false)
    {
        if (dbInstance == null)
        {
            dbInstance = new DbManagerEx(dbPath, ignorePwd);
        }
        return dbInstance;
    }

    public void OpenDB(string connectionString, bool ignorePwd)
    {
        // DbManager.CloseDBConnection nulls DbManager's static path, so the path is set again
        // afterwards, and GetInstance then opens a fresh DbManager connection whose object is
        // shared here. The string goes to DbManager without a prefix, so it must already be a full
        // connection string such as the one SetDBPath builds.
        DbManager.SetDBPathWithoutPrefix(connectionString);
        DbManager.CloseDBConnection();
        DbManager.SetDBPathWithoutPrefix(connectionString);
        dbConnection = DbManager.GetInstance(ignorePwd).dbConnection;
    }

    public static void SetDBPath(string path)
    {
        dbPath = "URI=file:" + path;
    }

    public static void SetDBPathWithoutPrefix(string path)
    {
        dbPath = path;
    }

    public void ChangePassword(string pwd)
    {
    }

    public static void CloseDBConnection()
    {
        if (dbInstance != null)
        {
            dbInstance.CloseSqlConnection();
            dbInstance = null;
        }
    }
    public void CloseSqlConnection()
    {
        if (dbCommand != null)
        {
            dbCommand.Dispose();
            dbCommand = null;
        }
        if (dbConnection != null)
        {

            // This is the same object DbManager holds, so DbManager's instance keeps a closed
            // connection until CloseDBConnection below discards it.
            dbConnection.Close();
            dbConnection = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        dbInstance = null;
        dbPath = null;

        DbManager.CloseDBConnection();
    }

    /*SqliteDataReader ExecuteQuery(string sqlQuery)是最为主要的重载，其他重载都是基于此重载的
      如果 是做查询，通过遍历SqliteDataReader  可以直接读取 reader 中的数据：
           SqliteDataReader reader = DbManager.ExecuteQuery();
           while (reader.Read()){       
           }  
      如果想存储起来，请一定用下面那两句：
           SqliteDataReader reader = DbManager.ExecuteQuery();
           reader.Close();
           reader = null;*/
    public SqliteDataReader ExecuteQuery(string sqlQuery)
    {
        // Runs on the borrowed connection; any statement type is accepted, and the caller closes
        // the returned reader.
        dbCommand = dbConnection.CreateCommand();
        dbCommand.CommandText = sqlQuery;
        return dbCommand.ExecuteReader();
    }
    /// <summary>
    /// 建立数据库table
    /// </summary>
    /// <param name="tableName"></param>
    /// <param name="fieldList"></param>
    /// <returns></returns>
    public SqliteDataReader CreateTable(string tableName, List<CoupleItem> fieldList)
    {
        if (fieldList == null || fieldList.Count == 0)
        {
            throw new SqliteException("params are invalid !");
        }

        // [("id","INTEGER"),("name","TEXT")] gives CREATE TABLE t (id INTEGER,name TEXT).
        string strFieldList = string.Empty;
        for (int i = 0; i < fieldList.Count; i++)
        {
            strFieldList += fieldList[i].key + " " + fieldList[i].value ;
            if (i < (fieldList.Count - 1))
            {
                strFieldList += ",";
            }
        }

        string sql = "CREATE TABLE " + tableName + " (" + strFieldList + ")";

        return ExecuteQuery(sql);
    }   
     
    //执行InsertInto语句，例如：InsertIntoSpecific("tableName", itemList);
    public SqliteDataReader InsertIntoSpecific(string tableName, List<CoupleItem> itemList)
    {
        if (itemList == null || itemList.Count == 0)
        {
            throw new SqliteException(" params not valid");
        }

        string nameList = string.Empty;
        string valueList = string.Empty;


        for (int i = 0; i < itemList.Count; i++)
        {
            nameList += itemList[i].key;
            // Values are quoted with their single quotes doubled, and a null value throws in
            // Replace: ("a","1"),("b","x") give INSERT INTO t(a,b) VALUES ('1','x').
            valueList += "'" + itemList[i].value.Replace("'", "''") + "'";
            if (i < (itemList.Count - 1))
            {
                nameList += ",";
                valueList += ",";
            }
        }

        string query = "INSERT INTO " + tableName + "(" + nameList + ") VALUES (" + valueList + ")";

        return ExecuteQuery(query);
    }

    //执行update语句，例如：UpdateInto("tableName", updateList, "selKey", "selValue");
    public SqliteDataReader UpdateInto(string tableName,List<CoupleItem> updateList,string selectkey,string selectvalue)
    {
        List<CoupleItem> queryList = new List<CoupleItem>();
        queryList.Add(new CoupleItem(selectkey,selectvalue));

        return UpdateInto(tableName,updateList,queryList);
    }

    //执行update语句，例如：UpdateInto("tableName", updateList, queryList);
    public SqliteDataReader UpdateInto(string tableName, List<CoupleItem> updateList, List<CoupleItem> queryList)
    {
        if (updateList == null || updateList.Count == 0 || queryList == null || queryList.Count == 0) 
        {
            throw new SqliteException("params are invalid");
        }

        string updates = string.Empty;
        for (int i = 0; i < updateList.Count; i++)
        {
            // Assignments are comma-joined and conditions AND-joined, giving for example UPDATE t
            // SET a= '1' WHERE id= '7'.
            updates += updateList[i].key + "= '" + updateList[i].value.Replace("'", "''") + "'";
            if (i < (updateList.Count - 1))
            {
                updates += ",";
            }
        }

        string queries = string.Empty;
        for (int i = 0; i < queryList.Count; i++)
        {
            queries += queryList[i].key + "= '" + queryList[i].value.Replace("'", "''") + "'";
            if (i < (queryList.Count - 1))
            {
                queries += " AND ";
            }
        }

        string query = "UPDATE " + tableName + " SET " + updates + " WHERE " + queries;

        return ExecuteQuery(query);
    }

    public SqliteDataReader UpdateInsertInto(string tableName, List<CoupleItem> updateList, string selectkey, string selectvalue)
    {
        List<CoupleItem> queryList = new List<CoupleItem>();
        queryList.Add(new CoupleItem(selectkey, selectvalue));

        return UpdateInsertInto(tableName, updateList, queryList);
    }

    public SqliteDataReader UpdateInsertInto(string tableName, List<CoupleItem> updateList, List<CoupleItem> queryList)
    {
        // Every condition becomes an equality test, and the reader is closed before the insert or
        // update runs. The insert writes only updateList, so the query keys need to be in it for
        // later lookups to find the row.
        List<TripleItem> searchList = new List<TripleItem>();
        for (int i = 0; i < queryList.Count; i++)
        {
            TripleItem item = new TripleItem(queryList[i].key, "=", queryList[i].value);
            searchList.Add(item);
        }
        SqliteDataReader reader = SelectWhere(tableName, new List<string>() { "*" }, searchList);
        bool hasRows = reader.HasRows;
        reader.Close();
        if (!hasRows)
        {
            return InsertIntoSpecific(tableName, updateList);
        }
        else
        {
            return UpdateInto(tableName, updateList, queryList);
        }
    }

    //执行删除语句，例如：Delete("tableName", queryList);
    public SqliteDataReader Delete(string tableName,List<CoupleItem> queryList)
    {
        // A null or empty list throws rather than clearing the table, which is left to
        // DeleteFullTable. Conditions are AND-joined, unlike DbManager.Delete, which uses OR.
        if (queryList == null || queryList.Count == 0) 
        {
            throw new SqliteException("params are invaid!");
        }

        string queries = string.Empty;
        for (int i = 0; i < queryList.Count; i++)
        {
            queries += queryList[i].key + "='" +
                queryList[i].value.Replace("'", "''") + "'";
            if (i < (queryList.Count - 1))
            {
                queries += " AND ";
            }
        }

        string query = "DELETE FROM " + tableName + " WHERE " + queries;

        return ExecuteQuery(query);
    }

    /// <summary>
    /// 根据表名删除表中所有数据
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <returns>重置记录开始位置</returns>
    public SqliteDataReader DeleteFullTable(string tableName)
    {
        string query = "DELETE FROM " + tableName;
        return ExecuteQuery(query);
    }

    /*执行带有where语句的select，例如：
     *List<string> returnFields = new List<string>(){"name", "birthday","gender"};
     *List<TripleItem> queryList = new List<TripleItem>(){ new TripleItem("gender", "=", "Male") };
     *string tableName = "villager";
     *SqliteDataReader reader = SelectWhere(tableName, returnFields, queryList);
     */
    public SqliteDataReader SelectWhere(string tableName,List<string> returnFields, List<TripleItem> queryList)
    {
        // A WHERE clause is required: an empty queryList throws, so reading a whole table goes
        // through ReadFullTable.
        if (returnFields == null || returnFields.Count == 0 || queryList == null || queryList.Count == 0)
        {
            throw new SqliteException("params are  invalid!");   
        }
        string outputs = string.Empty;
        for (int i = 0; i < returnFields.Count; i++)
        {
            outputs += returnFields[i];
            if (i < (returnFields.Count - 1))
            {
                outputs += ",";
            }

        }

        string queries = string.Empty;
        for (int i = 0; i < queryList.Count; i++)
        {
            queries += queryList[i].key + queryList[i].sign + "'" + queryList[i].value.Replace("'", "''") + "'";
            if (i < (queryList.Count - 1))
            {
                queries += " AND ";
            }
        }

        string query = "SELECT " + outputs + " FROM " + tableName + " WHERE " + queries;

        return ExecuteQuery(query);
    }

    public SqliteDataReader ReadFullTable(string tableName)
    {
        string query = "SELECT * FROM " + tableName;
        return ExecuteQuery(query);
    }

    public SqliteDataReader ReadRandomRecords(string tableName, int count)
    {
        string query = String.Format("SELECT * FROM {0} ORDER BY RANDOM() LIMIT {1}", tableName, count);
        return ExecuteQuery(query);
    }

    public int ReadRecordsCount(string tableName)
    {
        return ReadRecordsCount(tableName, null);
    }

    public int ReadRecordsCount(string tableName, List<TripleItem> queryList)
    {
        string queries = string.Empty;
        // A null or empty queryList leaves queries empty, so the WHERE clause is left out and
        // every row is counted.
        if (queryList != null)
        {
            for (int i = 0; i < queryList.Count; i++)
            {
                queries += queryList[i].key + queryList[i].sign + "'" + queryList[i].value.Replace("'", "''") + "'";
                if (i < (queryList.Count - 1))
                {
                    queries += " AND ";
                }
            }
        }

        string query = "SELECT count(*) as count FROM " + tableName;
        if (queries != string.Empty) 
        {
            query += " WHERE " + queries;
        }

        using (SqliteDataReader reader = ExecuteQuery(query))
        if (reader.HasRows && reader.Read())
        {
            return Convert.ToInt32(reader["count"]);
        }
        return 0;
    } 

    //执行表是否存在的查询，例如：
    // bool ifTure = IsTableExist("player");
    public bool IsTableExist(String tableName)
    {
        // Same sqlite_master lookup as DbManager.IsTableExist, run on the shared connection.
        String query = "SELECT count(*) as count FROM sqlite_master WHERE type='table' AND name= '" + (tableName == null ? tableName : tableName.Replace("'", "''")) + "'";
        using (SqliteDataReader reader = ExecuteQuery(query))
        if (!reader.HasRows || !reader.Read() || Convert.ToInt32(reader["count"]) == 0)
        {
            return false;
        }
        return true;
    }
}
