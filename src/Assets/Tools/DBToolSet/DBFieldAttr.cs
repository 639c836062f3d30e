/*
 * Attribute that records a database column name for what it marks.
 */
using System;

public class DBFieldAttr : Attribute 
{
    public string fieldName = string.Empty;

    public DBFieldAttr(string name)
    {
        fieldName = name;
    }
}
