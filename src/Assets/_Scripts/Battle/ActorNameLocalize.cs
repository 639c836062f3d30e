/*
 * Copies the text of this object's GUILabel onto the displayName label and shows that label, using
 * the localized string when localizedText has a non-empty entry for it. Start caches the source
 * label, and Update repeats the copy every frame, so text changes reach displayName within a
 * frame.
 */
using UnityEngine;
using PixelCrushers.DialogueSystem.UnityGUI;
using PixelCrushers.DialogueSystem;

class ActorNameLocalize : MonoBehaviour
{
    public GUILabel displayName;

    protected GUILabel actorName;
    protected string localizeName;

    void Start()
    {
        actorName = gameObject.GetComponent<GUILabel>();
        Localize();
    }
	
    // Update is called once per frame
    void Update()
    {
        Localize();
    }

    private void Localize()
    {
        if (displayName != null && actorName != null && actorName.text != string.Empty) {
            localizeName = actorName.localizedText[actorName.text];
            // A null or empty lookup result falls back to the raw text.
            if (localizeName != null && localizeName.Length > 0) {
                displayName.text = localizeName;
            }
            else {
                displayName.text = actorName.text;
            }
            displayName.gameObject.SetActive(true);
        }
    }
}
