/*
 * Turns an object into an XML string and back, building an XmlSerializer for the static type T on
 * each call. Null or empty text reads back as default(T).
 */
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// XML 序列化 (商店装备存入 PlayerPrefs)
/// </summary>
public static class XmlWork
{
    public static T Convert2Obj<T>(string xml)
    {
        if (string.IsNullOrEmpty(xml))
        {
            return default(T);
        }
        using (StringReader reader = new StringReader(xml))
        {
            // Malformed XML is not caught here: XmlSerializer throws InvalidOperationException to
            // the caller.
            return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }

    public static string Convert2String<T>(T obj)
    {
        using (StringWriter writer = new StringWriter())
        {
            new XmlSerializer(typeof(T)).Serialize(writer, obj);
            return writer.ToString();
        }
    }
}
