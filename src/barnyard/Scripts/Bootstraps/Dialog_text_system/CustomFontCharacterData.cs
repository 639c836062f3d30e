/*
 * Keeps glyph entries in an untyped Hashtable that starts empty.
 */
using System.Collections;

public class CustomFontCharacterData
{
    public Hashtable m_character_infos;

    public CustomFontCharacterData()
    {
        m_character_infos = new Hashtable();
    }
}
