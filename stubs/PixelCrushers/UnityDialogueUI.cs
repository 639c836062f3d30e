// Stand-in for the Dialogue System's Unity GUI bridge (PixelCrushers.DialogueSystem.UnityGUI): UnityDialogueUI and GUILabel.
using System.Collections.Generic;
using UnityEngine;

namespace PixelCrushers.DialogueSystem.UnityGUI
{
    public class UnityDialogueUI : AbstractDialogueUI
    {
        public virtual void HideContinueButton(Subtitle subtitle) { }
        protected virtual void SetSubtitle(Subtitle subtitle, bool value) { }
    }

    public class GUILabel : MonoBehaviour
    {
        public string text = string.Empty;
        public LocalizedTextTable localizedText = new LocalizedTextTable();
    }
}

namespace PixelCrushers.DialogueSystem
{
    // Translations by field name for the current language; null when absent.
    public class LocalizedTextTable
    {
        public Dictionary<string, string> texts = new Dictionary<string, string>();

        public string this[string field]
        {
            get
            {
                string s;
                return field != null && texts.TryGetValue(field, out s) ? s : null;
            }
        }
    }
}
