// Stand-in for the PixelCrushers Dialogue System core: manager, controller, conversations read from Resources "Dialogue/conversations", Lua observers.
using System.Collections.Generic;
using MoonSharp.Interpreter;
using Newtonsoft.Json;
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    /// <summary>
    /// The Dialogue System's enum also has EveryUpdate. This stub has no per-frame observer checks,
    /// so observers are checked only at dialogue entries and at the end of a conversation.
    /// </summary>
    public enum LuaWatchFrequency { EveryDialogueEntry, EndOfConversation }

    public delegate void LuaChangedDelegate(LuaWatchItem luaWatchItem, Language.Lua.Lua.Result newValue);

    // Calls its handler when the value of its Lua expression changes (checked at each dialogue entry).
    public class LuaWatchItem
    {
        public string luaExpression;
        public LuaWatchFrequency frequency;
        LuaChangedDelegate handler;
        DynValue current;

        public LuaWatchItem(string luaExpression, LuaWatchFrequency frequency, LuaChangedDelegate handler)
        {
            this.luaExpression = luaExpression;
            this.frequency = frequency;
            this.handler = handler;
            current = Evaluate().luaValue.value;
        }

        Language.Lua.Lua.Result Evaluate() { return Language.Lua.Lua.Run("return " + luaExpression); }

        public void Check()
        {
            Language.Lua.Lua.Result result = Evaluate();
            if (result.luaValue.value.Equals(current))
                return;
            current = result.luaValue.value;
            handler(this, result);
        }
    }

    public static class DialogueManager
    {
        static DialogueSystemController instance;

        public static DialogueSystemController Instance
        {
            get
            {
                // When no controller has registered, this stub makes one on a new "Dialogue
                // Manager" object. The Dialogue System's DialogueManager only finds one already in
                // the scene.
                if (instance == null)
                    instance = new GameObject("Dialogue Manager").AddComponent<DialogueSystemController>();
                return instance;
            }
            internal set { instance = value; }
        }

        public static bool isConversationActive { get { return instance != null && instance.isConversationActive; } }

        public static void StartConversation(string title, Transform actor = null, Transform conversant = null)
        {
            Instance.StartConversation(title, actor, conversant);
        }

        public static void AddLuaObserver(string luaExpression, LuaWatchFrequency frequency, LuaChangedDelegate luaChangedHandler)
        {
            Instance.observers.Add(new LuaWatchItem(luaExpression, frequency, luaChangedHandler));
        }
    }

    public class LocalizationSettings
    {
        public string language = string.Empty;
    }

    public class DisplaySettings
    {
        public LocalizationSettings localizationSettings = new LocalizationSettings();
    }

    // Resources/Dialogue/conversations.txt (JSON): {"conversations":[{"title":..,"entries":[{"id","actor","isPlayer","text","conditions","script","links"}]}]}
    public class DialogueDatabase
    {
        public List<Conversation> conversations = new List<Conversation>();

        public static DialogueDatabase Load()
        {
            TextAsset asset = Resources.Load("Dialogue/conversations") as TextAsset;
            if (asset == null)
            {
                Debug.LogWarning("Dialogue System: no Resources/Dialogue/conversations");
                return new DialogueDatabase();
            }
            return JsonConvert.DeserializeObject<DialogueDatabase>(asset.text);
        }

        public Conversation GetConversation(string title)
        {
            return conversations.Find(c => c.title == title);
        }
    }

    public class Conversation
    {
        public string title;
        public List<DialogueEntry> entries = new List<DialogueEntry>();

        public DialogueEntry GetEntry(int id) { return entries.Find(e => e.id == id); }
    }

    // The first entry starts the conversation; an entry without text is passed through.
    public class DialogueEntry
    {
        public int id;
        public string actor;
        public bool isPlayer;
        public string text;
        public string conditions;
        public string script;
        public List<int> links = new List<int>();
    }

    public class Subtitle
    {
        public string speaker;
        public string text;
        public DialogueEntry dialogueEntry;
    }

    public class Response
    {
        public string text;
        public DialogueEntry destinationEntry;
    }

    public class DialogueSystemController : MonoBehaviour
    {
        public DialogueDatabase initialDatabase;
        public DisplaySettings displaySettings = new DisplaySettings();
        internal List<LuaWatchItem> observers = new List<LuaWatchItem>();

        AbstractDialogueUI dialogueUI;
        Conversation conversation;
        string actorName;
        Subtitle subtitle;
        Response[] responses;
        DialogueEntry next;
        float subtitleTime;

        public bool isConversationActive { get { return conversation != null; } }

        public AbstractDialogueUI DialogueUI
        {
            get
            {
                if (dialogueUI == null)
                    dialogueUI = GetComponentInChildren<AbstractDialogueUI>();
                if (dialogueUI == null)
                {
                    GameObject ui = new GameObject("Dialogue UI");
                    ui.transform.parent = transform;
                    dialogueUI = ui.AddComponent<PixelCrushers.DialogueSystem.NGUI.NGUIDialogueUI>();
                }
                return dialogueUI;
            }
            set { dialogueUI = value; }
        }

        void Awake()
        {
            DialogueManager.Instance = this;
            if (initialDatabase == null)
                initialDatabase = DialogueDatabase.Load();
        }

        public void StartConversation(string title, Transform actor, Transform conversant)
        {
            Conversation c = initialDatabase == null ? null : initialDatabase.GetConversation(title);
            if (c == null || c.entries.Count == 0)
            {
                Debug.LogWarning("Dialogue System: no conversation '" + title + "'");
                return;
            }
            StopConversation();
            conversation = c;
            OverrideActorName actorOverride = actor != null ? actor.GetComponent<OverrideActorName>() : null;
            actorName = actorOverride != null ? actorOverride.overrideName : (actor != null ? actor.name : null);
            DialogueUI.Open();
            Enter(c.entries[0]);
        }

        public void StopConversation()
        {
            if (conversation == null)
                return;
            conversation = null;
            DialogueUI.HideResponses();
            DialogueUI.Close();
            CheckObservers(LuaWatchFrequency.EndOfConversation);
        }

        // Runs the entry's script, checks the observers, shows its line, then offers the player's
        // responses or waits for the line's time (or OnContinue) before the next entry.
        void Enter(DialogueEntry entry)
        {
            if (!string.IsNullOrEmpty(entry.script))
                Language.Lua.Lua.Run(entry.script);
            CheckObservers(LuaWatchFrequency.EveryDialogueEntry);
            if (conversation == null)
                return;
            List<DialogueEntry> open = new List<DialogueEntry>();
            foreach (int id in entry.links)
            {
                DialogueEntry e = conversation.GetEntry(id);
                if (e != null && (string.IsNullOrEmpty(e.conditions) || Language.Lua.Lua.Run("return " + e.conditions).AsBool))
                    open.Add(e);
            }
            subtitle = new Subtitle { speaker = entry.isPlayer ? entry.actor : (actorName ?? entry.actor), text = entry.text, dialogueEntry = entry };
            bool hasText = !string.IsNullOrEmpty(entry.text);
            if (hasText)
                DialogueUI.ShowSubtitle(subtitle);
            List<Response> choices = new List<Response>();
            foreach (DialogueEntry e in open)
                if (e.isPlayer)
                    choices.Add(new Response { text = e.text, destinationEntry = e });
            responses = null;
            next = open.Count > 0 ? open[0] : null;
            subtitleTime = hasText ? Mathf.Max(2f, entry.text.Length / 30f) : 0f;
            if (choices.Count > 0)
            {
                responses = choices.ToArray();
                DialogueUI.ShowResponses(subtitle, responses, 0f);
            }
            else if (!hasText)
                Continue();
        }

        // Observers belong to this controller (gone with it, as when "Dialogue Manager" is destroyed); Lua variables stay.
        void CheckObservers(LuaWatchFrequency frequency)
        {
            foreach (LuaWatchItem item in observers.ToArray())
                if (item.frequency == frequency)
                    item.Check();
        }

        internal void Continue()
        {
            if (conversation == null || responses != null)
                return;
            DialogueUI.HideSubtitle(subtitle);
            if (next != null)
                Enter(next);
            else
                StopConversation();
        }

        internal void Choose(Response response)
        {
            if (conversation == null || responses == null)
                return;
            responses = null;
            DialogueUI.HideResponses();
            DialogueUI.HideSubtitle(subtitle);
            Enter(response.destinationEntry);
        }

        internal Response[] Responses { get { return responses; } }

        void Update()
        {
            if (conversation == null || responses != null)
                return;
            subtitleTime -= Time.deltaTime;
            if (subtitleTime <= 0f)
                Continue();
        }
    }

    // Starts its conversation when the object starts (the Npc prefab's trigger).
    public class ConversationTrigger : MonoBehaviour
    {
        public string conversation;

        void Start()
        {
            if (!string.IsNullOrEmpty(conversation))
                DialogueManager.StartConversation(conversation, transform);
        }
    }

    public class OverrideActorName : MonoBehaviour
    {
        public string overrideName;
    }

    // Base of the dialogue UIs: shows lines and responses in the log; OnClick picks a response
    // (a Response, or its number from 1 as shown), OnContinue ends the current line.
    public abstract class AbstractDialogueUI : MonoBehaviour
    {
        public virtual void Awake() { }
        public virtual void Start() { }
        public virtual void Update() { }
        public virtual void Open() { }
        public virtual void Close() { }

        public virtual void ShowSubtitle(Subtitle subtitle)
        {
            Debug.Log("[Dialogue] " + subtitle.speaker + ": " + Localization.Get(subtitle.text));
        }

        public virtual void HideSubtitle(Subtitle subtitle) { }

        public virtual void ShowResponses(Subtitle subtitle, Response[] responses, float timeout)
        {
            for (int i = 0; i < responses.Length; i++)
                Debug.Log("[Dialogue] " + (i + 1) + ") " + Localization.Get(responses[i].text));
        }

        public virtual void HideResponses() { }
        public virtual void ShowAlert(string message, float duration) { Debug.Log("[Dialogue] " + message); }
        public virtual void HideAlert() { }
        public virtual void ShowQTEIndicator(int index) { }
        public virtual void HideQTEIndicator(int index) { }
        public virtual void SetPCPortrait(Texture2D portraitTexture, string portraitName) { }

        public virtual void OnClick(object data)
        {
            DialogueSystemController controller = DialogueManager.Instance;
            Response[] choices = controller.Responses;
            Response response = data as Response;
            int n;
            if (response == null && choices != null && int.TryParse(System.Convert.ToString(data), out n) && n >= 1 && n <= choices.Length)
                response = choices[n - 1];
            if (response != null)
                controller.Choose(response);
        }

        public virtual void OnContinue() { DialogueManager.Instance.Continue(); }
    }
}
