/*
 * Saves and restores per-language layouts for NGUI widgets across a transform hierarchy. Saving
 * walks every descendant and stores the widget's state in a UILocalizationWidget subclass
 * component tagged with the chosen language. Restoring walks the same tree and applies the stored
 * component for a language, or a fallback language when a node has none. Awake applies the
 * configured default language to this object's subtree.
 */
using UnityEngine;

public class UILocalization : MonoBehaviour
{
    private void Awake()
    {
        DoRestore(transform, RuneStoneConfig.DefaultLanguageType);
    }

    public static void DoSave(Transform root, LanguageType type)
    {
        SaveSelf(root, type);
    }

    private static void SaveWidget<T>(Transform t, LanguageType type, UIWidget w) where T : UILocalizationWidget
    {
        // Reuses the first component of type T already tagged with this language, so saving again
        // overwrites it instead of adding a duplicate.
        var comList = t.GetComponents<T>();
        T com = null;
        var find = false;
        for (int i = 0; i < comList.Length; i++)
        {
            if (comList[i].type == type)
            {
                com = comList[i];
                find = true;
                break;
            }
        }

        if (!find)
        {
            com = t.gameObject.AddComponent<T>();
            com.type = type;
            com.target = w;
        }

        com.Save();
    }

    private static void SaveSelf(Transform t, LanguageType type)
    {
        var w = t.GetComponent<UIWidget>();
        if (w != null)
        {
            // Labels are always saved, while sprites and other widgets are saved only when
            // needMutiLanguageSetting is set. The exact type comparison sends subclasses of
            // UILabel or UISprite to the generic widget branch.
            if (w.GetType() == typeof(UILabel))
            {
                SaveWidget<UILocalizationLabel>(t, type, w);
            }
            else
            {
                if (w.needMutiLanguageSetting)
                {
                    if (w.GetType() == typeof(UISprite))
                    {
                        SaveWidget<UILocalizationSprite>(t, type, w);
                    }
                    else
                    {
                        SaveWidget<UILocalizationWidget>(t, type, w);
                    }
                }
            }
        }

        for (int i = 0; i < t.childCount; i++)
        {
            SaveSelf(t.GetChild(i), type);
        }
    }

    public static void DoRestore(Transform root, LanguageType type)
    {
        // Chinese falls back to English, Japanese to Chinese and Russian to English. Every other
        // language restores English, with English as its own fallback.
        if (type == LanguageType.eChs)
        {
            RestoreSelf(root.transform, LanguageType.eChs, LanguageType.eEn);
        }
        else if (type == LanguageType.eJap)
        {
            RestoreSelf(root.transform, LanguageType.eJap, LanguageType.eChs);
        }
        else if (type == LanguageType.eRus)
        {
            RestoreSelf(root.transform, LanguageType.eRus, LanguageType.eEn);
        }
        else
        {
            RestoreSelf(root.transform, LanguageType.eEn);
        }
    }

    private static void RestoreSelf(
        Transform t,
        LanguageType type,
        LanguageType defaultType = LanguageType.eEn)
    {
        var coms = t.GetComponents<UILocalizationWidget>();
        var exit = false;
        var defaultExit = false;
        var defaultIndex = 0;
        // A match for the requested language is restored and ends the scan. Otherwise the last
        // fallback-language component seen is restored. A node with neither is left unchanged, but
        // its children are still visited.
        for (int i = 0; i < coms.Length; i++)
        {
            if (coms[i].type == type)
            {
                coms[i].Restore();
                exit = true;
                break;
            }
            else if (coms[i].type == defaultType)
            {
                defaultExit = true;
                defaultIndex = i;
            }
        }

        if (!exit && defaultExit)
        {
            coms[defaultIndex].Restore();
        }

        for (int i = 0; i < t.childCount; i++)
        {
            RestoreSelf(t.GetChild(i), type, defaultType);
        }
    }
}
