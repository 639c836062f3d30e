// Stand-in for the Dialogue System's NGUI bridge (PixelCrushers.DialogueSystem.NGUI): a dialogue panel with a label and the game's open tweens.
using UnityEngine;

namespace PixelCrushers.DialogueSystem.NGUI
{
    [System.Serializable]
    public class NGUIDialogueControls
    {
        public GameObject panel;
        public UILabel label;
        public TweenPosition positionTween;
        public TweenScale scaleTween;
    }

    // The panel (child "Dialogue Panel") is shown while a conversation runs; its label holds the line and the numbered responses.
    public class NGUIDialogueUI : AbstractDialogueUI
    {
        public NGUIDialogueControls dialogue = new NGUIDialogueControls();

        public override void Awake()
        {
            if (dialogue.panel != null)
                return;
            dialogue.panel = new GameObject("Dialogue Panel");
            dialogue.panel.transform.parent = transform;
            dialogue.label = dialogue.panel.AddComponent<UILabel>();
            dialogue.positionTween = dialogue.panel.AddComponent<TweenPosition>();
            dialogue.positionTween.enabled = false;
            dialogue.scaleTween = dialogue.panel.AddComponent<TweenScale>();
            dialogue.scaleTween.enabled = false;
            dialogue.panel.SetActive(false);
        }

        public override void Open() { dialogue.panel.SetActive(true); }
        public override void Close() { dialogue.panel.SetActive(false); }

        public override void ShowSubtitle(Subtitle subtitle)
        {
            base.ShowSubtitle(subtitle);
            dialogue.label.text = subtitle.speaker + ": " + Localization.Get(subtitle.text);
        }

        public override void ShowResponses(Subtitle subtitle, Response[] responses, float timeout)
        {
            base.ShowResponses(subtitle, responses, timeout);
            for (int i = 0; i < responses.Length; i++)
                dialogue.label.text += "\n" + (i + 1) + ") " + Localization.Get(responses[i].text);
        }
    }
}
