/*
 * Holds one SQLite connection, by default to rsk.data under Application.persistentDataPath or else
 * to a path set beforehand, and builds SQL text for create, insert, update, upsert, delete, select
 * and count. GetInstance creates the singleton on first use. CloseSqlConnection tears it down by
 * clearing both the static instance and the static path, so the next GetInstance starts fresh.
 * Each helper assembles a statement by concatenation, doubling single quotes inside values but
 * inserting table names, column names and operators verbatim. The statement goes to ExecuteQuery,
 * which returns an open SqliteDataReader for the caller to close.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;
using Mono.Data.Sqlite;

public class DbManager
{
    //数据库
    public SqliteConnection dbConnection;
    /// <summary>
    /// Replaced by every ExecuteQuery call, so it only holds the most recent command.
    /// </summary>
    public SqliteCommand dbCommand;

    //只创建一个实例（单例模式）
    private static DbManager dbInstance = null;
    /// <summary>
    /// A full connection string, not a bare path. GetInstance fills it with the default when it is
    /// null, and CloseSqlConnection resets it to null.
    /// </summary>
    private static string dbPath;
    public DbManager(string connectionString, bool ignorePwd = false)
    {
        OpenDB(connectionString, ignorePwd);
    }

    /// <summary>
    /// ignorePwd only reaches the constructor on the first call. Once an instance exists it is
    /// returned as is, even if dbPath has changed since.
    /// </summary>
    public static DbManager GetInstance(bool ignorePwd = false)
    {
        if (dbPath == null)
        {
            dbPath = "URI=file:" + Application.persistentDataPath + "/rsk.data";
        }
        if (dbInstance == null)
        {
            dbInstance = new DbManager(dbPath, ignorePwd);
        }
        return dbInstance;
    }    

    /// <summary>
    /// A connection already held is closed first, and CloseSqlConnection also nulls the static
    /// instance and path. Exceptions are logged and not rethrown, so construction still completes
    /// and the caller gets an instance.
    /// </summary>
    public void OpenDB(string connectionString, bool ignorePwd)
    {
        try
        {
            if (dbConnection != null)
            {
                CloseSqlConnection();
            }
            dbConnection = new SqliteConnection(connectionString);
            dbConnection.Open();
        }
        catch(Exception e)
        {
            string str = e.ToString();
            Debug.Log(str);
        }
    }

    /// <summary>
    /// Only affects the next instance created. CloseSqlConnection nulls dbPath, so call this after
    /// closing, not before; /data/x.db becomes URI=file:/data/x.db.
    /// </summary>
    public static void SetDBPath(string path)
    {
        dbPath = "URI=file:" + path;
    }

    /// <summary>
    /// Takes a complete connection string and uses it as is.
    /// </summary>
    public static void SetDBPathWithoutPrefix(string path)
    {
        dbPath = path;
    }

    public void ChangePassword(string pwd)
    {
    }

    /// <summary>
    /// Does nothing when no instance exists.
    /// </summary>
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
            dbConnection.Close();
            dbConnection = null;
        }

        // Clearing the statics here means that closing an instance through either entry point
        // makes the next GetInstance open a new connection on the default path.
        dbInstance = null;
        dbPath = null;
        // ClearAllPools drops pooled connections, and the forced collection with
        // WaitForPendingFinalizers runs finalizers of leftover objects before returning.
        SqliteConnection.ClearAllPools();
        GC.Collect();
        GC.WaitForPendingFinalizers();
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
        // ExecuteReader runs any statement, so inserts, updates and deletes also come through
        // here, and their readers report RecordsAffected.
        dbCommand = dbConnection.CreateCommand();
        dbCommand.CommandText = sqlQuery;
        SqliteDataReader reader = dbCommand.ExecuteReader();
        return reader;
    }
    /* table name attribute 均大小写敏感    
     * string[] cols = new string[]{"name", "birthday","gender"};
	 * string[] colType = new string[]{"varchar(20)", "DateTime", "varchar(10)"};
     */
    public SqliteDataReader CreateTable(String name, string[] cols, string[] colType)
    {
        // cols and colType must both be non-null and the same length, paired by index:
        // {"id","name"} with {"INTEGER","TEXT"} gives CREATE TABLE t (id INTEGER, name TEXT).
        if (!CheckValidByAND(cols, colType) || cols.Length != colType.Length)
        {
            throw new SqliteException("columns.Length != colType.Length");
        }
        String query = "CREATE TABLE " + name + " (" + cols[0] + " " + colType[0];
        for (int i = 1; i < cols.Length; ++i)
        {
            query = query + ", " + cols[i] + " " + colType[i];
        }
        query = query + ")";
        return ExecuteQuery(query);
    }

    public SqliteDataReader InsertInto(string tableName, string[] values)
    {
        if (values == null || values.Length == 0)
        {
            throw new SqliteException(" params not valid");
        }

        // Values are positional and each one is quoted, so they must follow the table's column
        // order: {"1","it's"} gives VALUES ('1', 'it''s').
        String query = "INSERT INTO " + tableName + " VALUES ('" + values[0].Replace("'", "''");
        for (int i = 1; i < values.Length; ++i)
        {
            query = query + "', '" + values[i].Replace("'", "''");
        }
        query = query + "')";
        return ExecuteQuery(query);
    }
    //执行InsertInto语句，例如：InsertIntoSpecific("tableName",new string[2]{"col1","col2"},new string[2]{"val1","val2"});
    public SqliteDataReader InsertIntoSpecific(string tableName, string[] cols, string[] values)
    {
        // cols and values are paired by index and must be non-null and equal in length.
        if (!CheckValidByAND(cols, values) || cols.Length != values.Length)
        {
            throw new SqliteException(" params not valid");
        }
        String query = "INSERT INTO " + tableName + "(" + cols[0];
        for (int i = 1; i < cols.Length; ++i)
        {
            query = query + ", " + cols[i];
        }
        query = query + ") VALUES ('" + values[0].Replace("'", "''");
        for (int i = 1; i < values.Length; ++i)
        {
            query = query + "', '" + values[i].Replace("'", "''");
        }
        query = query + "')";
        return ExecuteQuery(query);
    }

    //执行update语句，例如：UpdateInto("tableName", new string[2] {"col1","col2"}, new string[2] {"val1","val2"}, "selKey", "selValue");
    public SqliteDataReader UpdateInto(string tableName, string[] cols, string[] colsvalues, string selectkey, string selectvalue)
    {
        return UpdateInto(tableName, cols, colsvalues, new string[] { selectkey }, new string[] { selectvalue });
    }
    //执行update语句，例如：UpdateInto("tableName", new string[2] {"col1","col2"}, new string[2] {"val1","val2"}, new string[2] {"selKey","sel2Key"}, new string[2] {"selValue","sel2Value"});
    public SqliteDataReader UpdateInto(string tableName, string[] cols, string[] colsvalues, string[] selectkeys, string[] selectvalues)
    {
        if (!CheckValidByAND(cols, colsvalues, selectkeys, selectvalues) || cols.Length != colsvalues.Length || selectkeys.Length != selectvalues.Length)
        {
            throw new SqliteException(" params not valid");
        }
        // With cols {"a","b"}, values {"1","2"}, keys {"id"} and key values {"7"}, this builds
        // UPDATE t SET a = '1', b = '2' WHERE id = '7'; any further keys are joined with AND.
        String query = "UPDATE " + tableName + " SET " + cols[0] + " = '" + colsvalues[0].Replace("'", "''");
        for (int i = 1; i < colsvalues.Length; ++i)
        {
            query = query + "', " + cols[i] + " = '" + colsvalues[i].Replace("'", "''");
        }
        query = query + "' WHERE " + selectkeys[0] + " = '" + selectvalues[0].Replace("'", "''") + "' ";
        for (int i = 1; i < selectkeys.Length; ++i)
        {
            query = query + "AND " + selectkeys[i] + " = '" + selectvalues[i].Replace("'", "''") + "' ";
        }
        return ExecuteQuery(query);
    }

    public SqliteDataReader UpdateInsertInto(string tableName, string[] cols, string[] colsvalues, string selectkey, string selectvalue)
    {
        return UpdateInsertInto(tableName, cols, colsvalues, new string[] { selectkey }, new string[] { selectvalue });
    }

    public SqliteDataReader UpdateInsertInto(string tableName, string[] cols, string[] colsvalues, string[] selectkeys, string[] selectvalues)
    {
        //独立传入的AND语句，都是“等于”符号
        string[] sign = new string[selectkeys.Length];
        for (int i = 0; i < sign.Length; i++)
        {
            sign[i] = "=";
        }
        // Checks for a matching row first and closes that reader before the write runs.
        SqliteDataReader reader = SelectWhere(tableName, new string[] { "*" }, selectkeys, sign, selectvalues);
        bool hasRows = reader.HasRows;
        reader.Close();
        if (!hasRows)
        {
            // The inserted row holds only cols, so selectkeys should appear among cols for the
            // next call to find this row and update it.
            return InsertIntoSpecific(tableName, cols, colsvalues);
        }
        else
        {
            return UpdateInto(tableName, cols, colsvalues, selectkeys, selectvalues);
        }
    }

    //执行删除语句，例如：Delete("tableName",new string[2]{"col1","col2"},new string[2]{"val1","val2"});
    public SqliteDataReader Delete(string tableName, string[] cols, string[] colsvalues)
    {
        // Null cols or colsvalues leave out the WHERE clause, which empties the table. Pairs are
        // joined with OR, so a row matching any one pair is removed, unlike the AND used by
        // SelectWhere.
        String query = "DELETE FROM " + tableName;
        if (CheckValidByAND(cols, colsvalues))
        {
            if (cols.Length == 0 || cols.Length != colsvalues.Length)
            {
                throw new SqliteException("col.Length != colsvalues.Length");
            }
            query = query + " WHERE " + cols[0] + " = '" + colsvalues[0].Replace("'", "''") + "'";
            for (int i = 1; i < colsvalues.Length; ++i)
            {
                query = query + " or " + cols[i] + " = '" + colsvalues[i].Replace("'", "''") + "'";
            }
        }
        return ExecuteQuery(query);
    }

    /// <summary>
    /// 根据表名删除表中所有数据
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <returns>重置记录开始位置</returns>
    public SqliteDataReader DeleteFullTable(string tableName)
    {
        String query = "DELETE FROM " + tableName;
        return ExecuteQuery(query);
    }

    /*执行带有where语句的select，例如：
     *string[] items = new string[]{"name", "birthday","gender"};
     *string[] cols = new string[]{"gender", "item_light_max_atk"};
     *string[] operation = new string[]{"=", ">"};
     *string[] col1values = new string[]{"Male", "50"};
     *string[] col2values = new string[]{"Male", "50"};
     *string tableName = "villager";
     *SqliteDataReader reader = SelectWhere(tableName,items, cols, operation, col1values);
     */
    public SqliteDataReader SelectWhere(string tableName, string[] items, string[] cols, string[] operation, string[] values)
    {
        if (items == null || items.Length == 0)
        {
            throw new SqliteException("items is not valid");
        }
        String query = "SELECT " + items[0];
        for (int i = 1; i < items.Length; ++i)
        {
            query = query + ", " + items[i];
        }
        query = query + " FROM " + tableName;
        // The WHERE clause is optional: any null among cols, operation and values skips it, while
        // non-null arrays must be non-empty and of equal length. {"id"},{"="},{"3"} on gold_bucket
        // gives SELECT * FROM gold_bucket WHERE id='3'.
        if (CheckValidByAND(cols, operation, values))
        {
            if (cols.Length == 0 || cols.Length != operation.Length || operation.Length != values.Length)
            {
                throw new SqliteException("col.Length != operation.Length != values.Length");
            }
            query = query + " WHERE " + cols[0] + operation[0] + "'" + values[0].Replace("'", "''") + "' ";
            for (int i = 1; i < cols.Length; ++i)
            {
                query = query + " AND " + cols[i] + operation[i] + "'" + values[i].Replace("'", "''") + "' ";
            }
        }
        return ExecuteQuery(query);
    }

    public SqliteDataReader ReadFullTable(string tableName)
    {

        string query = "SELECT * FROM " + tableName;
        return ExecuteQuery(query);
    }

    public SqliteDataReader ReadRandomRecords(string tableName, int count)
    {

        // count is formatted straight into LIMIT, and the row order is random on each call.
        string query = String.Format("SELECT * FROM {0} ORDER BY RANDOM() LIMIT {1}", tableName, count);
        return ExecuteQuery(query);
    }

    public int ReadRecordsCount(string tableName)
    {

        return ReadRecordsCount(tableName, null,null,null);
    }
    
    public int ReadRecordsCount(string tableName,string[] cols,string[] operation,string[] values)
    {
        string query = "SELECT count(*) as count FROM " + tableName ;
        // Unlike SelectWhere, zero-length arrays are accepted and count every row, as do the nulls
        // passed by the one-argument overload.
        if (CheckValidByAND(cols, operation, values))
        {
            if (cols.Length != operation.Length || cols.Length != values.Length)
            {
                throw new SqliteException("col.Length != operation.Length != values.Length");
            }
            if (cols.Length > 0)
            {
                query = query + " WHERE " + cols[0] + operation[0] + "'" + values[0].Replace("'", "''") + "'";
                for (int i = 1; i < cols.Length; ++i)
                {
                    query = query + " AND " + cols[i] + operation[i] + "'" + values[i].Replace("'", "''") + "'";
                }
            }
        }
        
        // The using block disposes the reader on both return paths.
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
        // Looks the name up in sqlite_master; a null tableName concatenates as an empty string, so
        // the query looks for a table with an empty name.
        String query = "SELECT count(*) as count FROM sqlite_master WHERE type='table' AND name= '" + (tableName == null ? tableName : tableName.Replace("'", "''")) + "'";
        using (SqliteDataReader reader = ExecuteQuery(query))
        if (!reader.HasRows || !reader.Read() || Convert.ToInt32(reader["count"]) == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns true when at least one argument is non-null.
    /// </summary>
    protected static bool CheckValidByOR(params object[] args)
    {
        bool flag = false;
        if (args != null || args.Length > 0)
        {
            for (int i = 0; i < args.Length; ++i)
            {
                if (args[i] != null)
                {
                    flag = true;
                    break;
                }
            }
        }
        return flag;
    }
    /// <summary>
    /// Returns true only when every argument is non-null, and true when no arguments are passed.
    /// </summary>
    protected static bool CheckValidByAND(params object[] args)
    {
        bool flag = false;
        if (args != null || args.Length > 0)
        {
            flag = true;
            for (int i = 0; i < args.Length; ++i)
            {
                if (args[i] == null)
                {
                    flag = false;
                    break;
                }
            }
        }
        return flag;
    }
}
