// Stand-in for NGUI (Tasharen): Localization, read from the Resources text asset "Localization" as NGUI does
using System.Collections.Generic;
using System.Text;
using UnityEngine;

// "Localization" is CSV: a header "KEY,<language>,<language>..." then one key a row.
// A language missing there is read, as NGUI's older format, from a Resources text asset named
// after it with "key = value" lines. A key without text answers the key itself.
public static class Localization
{
    private static bool mLoaded;
    private static string[] mLanguages = new string[0];
    private static Dictionary<string, string[]> mDictionary = new Dictionary<string, string[]>();
    private static Dictionary<string, string> mOldDictionary = new Dictionary<string, string>();
    private static string mLanguage;
    private static int mIndex = -1;

    public static string language
    {
        get
        {
            Load();
            if (string.IsNullOrEmpty(mLanguage) && mLanguages.Length > 0) return mLanguages[0];
            return mLanguage;
        }
        set
        {
            Load();
            // The choice is neither saved nor announced. NGUI stores it in PlayerPrefs under
            // "Language" and broadcasts OnLocalize so labels refresh.
            mLanguage = value;
            mIndex = System.Array.IndexOf(mLanguages, value);
            mOldDictionary.Clear();
            if (mIndex >= 0 || string.IsNullOrEmpty(value)) return;
            TextAsset asset = Resources.Load<TextAsset>(value);
            if (asset == null) return;
            foreach (string line in asset.text.Split('\n'))
            {
                int eq = line.IndexOf('=');
                if (eq > 0) mOldDictionary[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
            }
        }
    }

    public static string Get(string key)
    {
        if (string.IsNullOrEmpty(key)) return key;
        Load();
        string val;
        if (mOldDictionary.TryGetValue(key, out val)) return val;
        string[] vals;
        int index = mIndex >= 0 || !string.IsNullOrEmpty(mLanguage) ? mIndex : 0;
        if (index >= 0 && mDictionary.TryGetValue(key, out vals) && index < vals.Length && !string.IsNullOrEmpty(vals[index])) return vals[index];
        return key;
    }

    private static void Load()
    {
        if (mLoaded) return;
        mLoaded = true;
        TextAsset asset = Resources.Load<TextAsset>("Localization");
        if (asset == null) asset = Resources.Load<TextAsset>("language");   // the game's own language table, same form
        if (asset == null) return;
        string text = asset.text;
        List<string> row = new List<string>();
        StringBuilder cell = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i <= text.Length; i++)
        {
            char c = i < text.Length ? text[i] : '\n';
            if (quoted)
            {
                if (c != '"') cell.Append(c);
                else if (i + 1 < text.Length && text[i + 1] == '"') { cell.Append('"'); i++; }
                else quoted = false;
            }
            else if (c == '"') quoted = true;
            else if (c == ',' || c == '\n')
            {
                row.Add(cell.ToString().Replace("\\n", "\n"));
                cell.Length = 0;
                if (c == '\n') { AddRow(row); row = new List<string>(); }
            }
            else if (c != '\r') cell.Append(c);
        }
    }

    private static void AddRow(List<string> row)
    {
        if (row.Count < 2 || string.IsNullOrEmpty(row[0])) return;
        string[] vals = row.GetRange(1, row.Count - 1).ToArray();
        if (mLanguages.Length == 0) mLanguages = vals;
        else mDictionary[row[0]] = vals;
    }
}
