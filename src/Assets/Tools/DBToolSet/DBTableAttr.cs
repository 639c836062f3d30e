/*
 * Attribute that records a database table name for what it marks.
 */
using System;

public class DBTableAttr : Attribute
{
    public string tableName = string.Empty;

    public DBTableAttr(string name)
    {
        tableName = name;
    }
}
