/*
 * Reads and writes the save file as text under Application.persistentDataPath. The cloud-side
 * methods do no I/O: availability and existence checks return true, a cloud save only reports
 * whether contents were given, and a cloud load returns null.
 */
using UnityEngine;
using System.IO;

public class ConflictVersionInfo
{
	public int index;
	public string saver;
	public string modificationDate;
}

public class iCloudHelper
{
	/// <summary>
	/// Every path method reads this name at call time, so SetFileName changes where later saves and
	/// loads go.
	/// </summary>
	private static string fileName = "rsk.sav";

	public iCloudHelper ()
	{
	}

	public static void SetFileName(string name)
	{
		fileName = name;
	}

	public static string GetSavedGameFilePath()
	{
		return 	Application.persistentDataPath + "/" + fileName;
	}

	public static void SetLocalizationText()
	{
	}

	public static bool IsiCloudAvailable()
	{
		return true;
	}

	public static bool IsLocalFileExist()
	{
		return File.Exists(GetSavedGameFilePath());
	}

	public static bool IsiCloudFileExist()
	{
		bool isFileExist = true;
		return isFileExist;
	}

	public static bool SaveLocalFile(string contents)
	{
		// Null or empty contents are refused with false; otherwise File.WriteAllText replaces the
		// whole file.
		if(string.IsNullOrEmpty(contents))
		{
			return false;
		}

		File.WriteAllText(GetSavedGameFilePath(), contents);
		return true;
	}

	public static bool SaveiCloudFile(string contents)
	{
		if(string.IsNullOrEmpty(contents))
		{
			return false;
		}
		return true;
	}

	public static string LoadLocalFile()
	{
		// File.ReadAllText throws if the file is missing, so check IsLocalFileExist first.
		string contents = File.ReadAllText(GetSavedGameFilePath());
		return contents;
	}

	public static string LoadiCloudFile()
	{
		string contents = null;
		return contents;
	}
}
