/*
 * Maps the public fields of T that carry DBFieldAttr onto columns of the table named by
 * DBTableAttr on T, and wraps DbManagerEx calls to select, insert, update, delete and count rows.
 * Reads go through MakeData, which builds one T per result row and fills each tagged field whose
 * column is present and not NULL. Writes turn tagged fields into CoupleItem column/value string
 * pairs through GetCoupleItem, writing null as an empty string and bool as 0 or 1. Insert and
 * update leave out the "id" column by default, and single-object update and delete use the id
 * field as the condition. The static members take the instance as object, and the instance
 * wrappers pass this.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System;
using System.Reflection;
using Newtonsoft.Json;

[Serializable]
public class DbObjectBase<T> : Clonable
{
    public DbObjectBase() { }
	public static string GetTableName()
	{
		// Only an attribute declared directly on T counts, because inherit is false. Without one
		// the result is null, and that null is what every database call in this class receives as
		// its table name.
		if (typeof(T).IsDefined(typeof(DBTableAttr), false))
		{
			DBTableAttr tableAttr = Attribute.GetCustomAttribute(typeof(T), typeof(DBTableAttr), false) as DBTableAttr;
			if (tableAttr != null)
				return tableAttr.tableName;
		}
		return null;
	}
    /*
     * [NOTE] It's not functioned when 'field' display the field that have no such tag as DBFieldAttr.
     */
	public static string GetFieldName(FieldInfo field)
	{
		// A null result means the member is not a mapped column, and callers use it to skip the
		// member. Passing a null field is allowed and gives null.
		if (field != null
			&& field.IsDefined(typeof(DBFieldAttr), false)) {

			DBFieldAttr fieldAttr = Attribute.GetCustomAttribute(field, typeof(DBFieldAttr), false) as DBFieldAttr;
			if (fieldAttr != null)
				return fieldAttr.fieldName;
		}
		return null;
	}
	public static List<string> GetFieldNamList(List<string> memberNameList)
	{
		// A null input gives null rather than an empty list.
		if (memberNameList == null)
			return null;

		// Entries that are not public fields of T, or that carry no tag, are dropped. For example,
		// ["level", "tmp"] where only level is tagged with fieldName "lvl" gives ["lvl"].
		List<string> retList = new List<string>();
		foreach (var member in memberNameList)
		{
			string fieldName = GetFieldName(typeof(T).GetField(member));
			if (fieldName != null) {
				retList.Add(fieldName);
			}
		}

		return retList;
	}
	public static CoupleItem GetCoupleItem(object inst, FieldInfo field)
	{
		// The value is reduced to a string: null becomes "", a bool true becomes
		// Convert.ToInt32(true) = 1 and then "1", and an enum becomes its name through ToString.
		string fieldName = GetFieldName(field);
		if (fieldName != null) {
			object value = field.GetValue(inst);
			if (value == null) {
				value = string.Empty;
			}
			if (value.GetType() == typeof(bool) ) {
				value = Convert.ToInt32(value);
			}
			CoupleItem item = new CoupleItem(fieldName, value.ToString());
			return item;
		}

		return null;
	}
	public static CoupleItem GetCoupleItem(object inst, string memberName)
	{
		// The lookup uses the runtime type of inst and sees only public fields. inst must not be
		// null. A missing member gives null.
		FieldInfo field = inst.GetType().GetField(memberName);
		if (field != null) {
			return GetCoupleItem(inst, field);
		}
		return null;
	}
	public static List<CoupleItem> GetCoupleItemList(object inst, List<string> exceptList = null)
	{
		// exceptList is compared against column names (couple.key), not member names. A pair is
		// kept when exceptList is null or does not contain its key.
		List<CoupleItem> itemArr = new List<CoupleItem>();
		FieldInfo[] fields = inst.GetType().GetFields();

		foreach (var field in fields)
		{
			CoupleItem couple = GetCoupleItem(inst, field);
			if (couple != null) {
				if ((exceptList != null && exceptList.IndexOf(couple.key) == -1) ||
					exceptList == null) {
					itemArr.Add(couple);
				}
			}
		}

		return itemArr;
	}
	private static bool HasColumn(SqliteDataReader reader, string name)
	{
		// This is a case-insensitive linear scan over the result columns, and it runs for every
		// field on every row.
		for (int i = 0; i < reader.FieldCount; i++)
			if (string.Equals(reader.GetName(i), name, StringComparison.OrdinalIgnoreCase))
				return true;
		return false;
	}
	// Gets the data from database specfied.
	protected static List<T> MakeData(SqliteDataReader reader)
	{
		List<T> datas = new List<T>();

		// The field list is read once and reused for every row.
		FieldInfo[] allFieldInfos = typeof(T).GetFields();
		while (reader.Read())
		{
			// T needs a public parameterless constructor for Activator.CreateInstance.
			T data = (T)Activator.CreateInstance(typeof(T));
			foreach (var fieldInfo in allFieldInfos)
			{
				string fieldName = GetFieldName(fieldInfo);

                // A field whose column was not selected, or holds NULL, keeps its default. A
                // partial select therefore returns objects with only the requested members filled.
                if (fieldName != null && HasColumn(reader, fieldName) && !reader.IsDBNull(reader.GetOrdinal(fieldName)))
                {
                    // Reflection enum type.
                    if (fieldInfo.FieldType.BaseType.Name == "Enum")
                    {
						// Enum.Parse accepts either the stored enum name or its numeric text.
						fieldInfo.SetValue(data, Enum.Parse(fieldInfo.FieldType, reader[fieldName].ToString()));
                    }
                    else
                    {
                        // Every non-enum value goes to its string form and is then converted to
                        // the field type by Convert.ChangeType.
                        fieldInfo.SetValue(data, Convert.ChangeType(reader[fieldName].ToString(), fieldInfo.FieldType));
                    }
                }
			}
			datas.Add(data);
		}

		return datas;
	}
    /*
     * [NOTE]
     * Query by sql sentence.
     */
    public static List<T> ExecuteQuery(string q)
    {
        // Both a null query and an empty result give null, not an empty list, so callers must
        // check for null before indexing.
        if (q == null)
            return null;

        var reader = DbManagerEx.GetInstance().ExecuteQuery(q);
        if (reader.HasRows)
            return MakeData(reader);
        return null;
    }

    public static List<T> GetDataFromDb(List<TripleItem> queryList, List<string> returnMembers = null, bool isCheckTable = false)
    {
        if (queryList == null)
            return null;

        // With isCheckTable set, a missing table gives null before any select is run.
        if (isCheckTable && !DbManagerEx.GetInstance().IsTableExist(GetTableName()))
        {
            return null;
        }
        // Filter the unwanted member to be loaded.
        List<string> returnFields;
        // A null returnMembers selects every column with "*". Otherwise member names are turned
        // into column names first.
        returnFields = (returnMembers == null) ? new List<string> { "*" } : GetFieldNamList(returnMembers);

		var reader = DbManagerEx.GetInstance().SelectWhere(GetTableName(), returnFields, queryList);
		if (reader.HasRows)
			return MakeData(reader);
		return null;
    }

	// Get the data with id specifed.
	public static T GetDataById(int id, bool isCheckTable = false)
	{
		if (isCheckTable && !DbManagerEx.GetInstance().IsTableExist(GetTableName()))
			return default(T);

        // Only the first row is returned. When no row matches, the result is default(T), which is
        // null for a class type.
        var reader = DbManagerEx.GetInstance().SelectWhere(GetTableName(), new List<string> { "*" }, new List<TripleItem> { new TripleItem("id", "=", id.ToString()) });
		if (reader.HasRows)
			return MakeData(reader)[0];
		return default(T);
	}
	// Get the data with all in db.
	public static List<T> GetAllDataFromDb(bool isCheckTable = false)
	{
		if (isCheckTable && !DbManagerEx.GetInstance().IsTableExist(GetTableName()))
			return null;
		
		var reader = DbManagerEx.GetInstance().ReadFullTable(GetTableName());
		if (reader.HasRows)
			return MakeData(reader);
		return null;
	}

	protected static List<CoupleItem> MakeItemList(object inst, List<string> insertMembers)
	{
		// The entries are member names of T, not column names. Unknown or untagged names give a
		// null FieldInfo or a null pair and are skipped.
		List<CoupleItem> itemList = new List<CoupleItem>();
		foreach (var member in insertMembers)
        {
        	FieldInfo field = typeof(T).GetField(member);

	        CoupleItem item = GetCoupleItem(inst, field);
	        if (item != null) {
	        	itemList.Add(item);
	        }
        }
        return itemList;
	}
	// Func4.
    // static because 'this' should be passed by param.
	public static bool InsertDataToDb(object inst, List<string> insertMembers = null)
	{
        // With no member list, every tagged field except column "id" is written, leaving the id
        // value to the database. The reader is closed on both return paths.
        List<CoupleItem> itemList = (insertMembers == null) ? GetCoupleItemList(inst, new List<string> { "id" }) : MakeItemList(inst, insertMembers);

        var reader = DbManagerEx.GetInstance().InsertIntoSpecific(GetTableName(), itemList);
		if (reader.RecordsAffected > 0){
            reader.Close();
			return true;
		}
        reader.Close();
        return false;
	}

    public bool InsertDataToDb(List<string> insertMembers = null)
    {
        return DbObjectBase<T>.InsertDataToDb(this, insertMembers);
    }

    // Func5.
    // 1. Set updateList = all items except id if updateList is null.
    // 2. Set queryList = id item if queryList is null.
    public static bool UpdateDataToDbEx(object inst, List<CoupleItem> updateList = null, List<CoupleItem> queryList = null)
    {
        // inst is read only to fill a list that was passed as null. A caller that supplies both
        // lists may pass null for inst.
        if (updateList == null)
            updateList = GetCoupleItemList(inst, new List<string> { "id" });

        if (queryList == null)
        {
            CoupleItem couple = GetCoupleItem(inst, "id");
            queryList = new List<CoupleItem>{ couple };
        }

        var reader = DbManagerEx.GetInstance().UpdateInto(GetTableName(), updateList, queryList);
        if (reader.RecordsAffected > 0){
            reader.Close();
            return true;
        }
        reader.Close();
        return false;
    }

    public bool UpdateDataToDb(List<CoupleItem> updateList = null, List<CoupleItem> queryList = null)
    {
        return DbObjectBase<T>.UpdateDataToDbEx(this, updateList, queryList);
    }

    // Delete data from db.
    public static bool DeleteFromDbEx(List<CoupleItem> queryList)
    {
        // A null queryList returns false without touching the database.
        if (queryList != null)
        {
			var reader = DbManagerEx.GetInstance().Delete(GetTableName(), queryList);
			if (reader.RecordsAffected > 0){
                reader.Close();
				return true;
			}
            reader.Close();
        }
        return false;
    }
    public static bool DeleteById(int id)
    {
    	var reader = DbManagerEx.GetInstance().Delete(GetTableName(), new List<CoupleItem>{ new CoupleItem("id", id.ToString())});
        if (reader.RecordsAffected > 0){
            reader.Close();
            return true;
        }
        reader.Close();
        return false;
    }
    // Only delete current data from table.
    // pass <id, ...> to stand the exact data.
    public bool DeleteFromDb(List<CoupleItem> queryList = null)
    {
        // With no conditions given, the object's own id pair becomes the condition.
        if (queryList == null)
        {
            CoupleItem couple = GetCoupleItem(this, "id");
            queryList = new List<CoupleItem>{ couple };
        }
        
        return DeleteFromDbEx(queryList);
    }
    // See: DeleteFromDb
    public bool DeleteById()
    {
        // The id field's string value is parsed back to int. This needs a public, tagged field
        // named "id", otherwise couple is null.
        CoupleItem couple = GetCoupleItem(this, "id");
		return DeleteById(int.Parse(couple.value));
    }
    // Delete all datas from db.
	public static bool DeleteAllFromDb()
	{
		// An already empty table affects no rows, so the result is false.
		var reader = DbManagerEx.GetInstance().DeleteFullTable(GetTableName());
		if (reader.RecordsAffected > 0){
            reader.Close();
			return true;
		}
        reader.Close();
		return false;
	}

    public static int ReadRecordsCount()
    {
        return DbManagerEx.GetInstance().ReadRecordsCount(GetTableName());
    }
}
