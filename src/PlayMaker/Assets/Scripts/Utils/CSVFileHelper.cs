/*
 * Builds a key-to-text map for one language column. It decodes the asset as UTF-8, drops a leading
 * BOM and splits on the newline, so a quoted field cannot span lines. The header row then locates
 * the column by its name.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 多语言表: the Resources text asset "language" is CSV with the header `key,en,chs,jap,ger,fr,spa,por,rus`;
/// a field holding commas or quotes is quoted ("..." with "" for a quote). An empty text falls back to en.
/// </summary>
public static class CSVFileHelper
{
    public const string LANGUAGE_FILE = "language";

    public static Dictionary<string, string> GetLanguage(string lang)
    {
        Dictionary<string, string> map = new Dictionary<string, string>();
        TextAsset asset = Resources.Load(LANGUAGE_FILE) as TextAsset;
        if (asset == null)
        {
            return map;
        }
        string[] lines = Encoding.UTF8.GetString(asset.bytes).TrimStart('\uFEFF').Split('\n');
        // Column 0 holds the key, so the col > 0 test below rejects both an unknown language (-1)
        // and the key column.
        int col = SplitLine(lines[0]).IndexOf(lang);
        for (int i = 1; i < lines.Length; i++)
        {
            List<string> fields = SplitLine(lines[i]);
            // Rows with fewer than two fields or an empty key are skipped, and a later duplicate
            // key overwrites an earlier one.
            if (fields.Count < 2 || fields[0] == string.Empty)
            {
                continue;
            }
            // Example: with the header key,en,chs and lang chs, col is 2. The row hello,Hello, has
            // an empty third field, so hello maps to Hello.
            string text = col > 0 && col < fields.Count ? fields[col] : string.Empty;
            map[fields[0]] = text != string.Empty ? text : fields[1];
        }
        return map;
    }

    private static List<string> SplitLine(string line)
    {
        List<string> fields = new List<string>();
        StringBuilder field = new StringBuilder();
        bool quoted = false;
        // Removes the carriage return that is left when CRLF text is split on the newline.
        line = line.TrimEnd('\r');
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            // Inside quotes, a doubled quote becomes one literal quote, so "a""b" gives a"b.
            if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
            {
                field.Append('"');
                i++;
            }
            else if (c == '"')
            {
                quoted = !quoted;
            }
            else if (c == ',' && !quoted)
            {
                fields.Add(field.ToString());
                field.Length = 0;
            }
            else
            {
                field.Append(c);
            }
        }
        fields.Add(field.ToString());
        return fields;
    }
}
