// Stand-in for NGUI (Tasharen): buttons, button colors and event delegates
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    public MonoBehaviour target;
    public string methodName;
    public bool oneShot;
    private Callback mCallback;

    public EventDelegate() { }

    public EventDelegate(Callback call) { mCallback = call; }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
    }

    // Runs the callback, or the target's method of that name (private ones and base classes' too).
    public bool Execute()
    {
        if (mCallback != null) { mCallback(); return true; }
        if (target == null || string.IsNullOrEmpty(methodName)) return false;
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            // Only parameterless methods are found here, so a target method with arguments makes
            // Execute return false. NGUI's EventDelegate also calls methods with parameters,
            // filled from its parameter list.
            MethodInfo mi = t.GetMethod(methodName, flags, null, Type.EmptyTypes, null);
            if (mi != null) { mi.Invoke(target, null); return true; }
        }
        return false;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                del.Execute();
                if (i >= list.Count) break;
                if (list[i] != del) continue;
                if (del.oneShot) { list.RemoveAt(i); continue; }
            }
            ++i;
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        foreach (EventDelegate d in list)
            if (d != null && d.mCallback == callback) return d;
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    public static void Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        list.Add(new EventDelegate(callback));
    }
}

public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }

    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);
    public float duration = 0.2f;

    [NonSerialized] private GameObject mTweenTarget;
    protected State mState = State.Normal;
    protected bool mInitDone;
    private Color mStartingColor = Color.white;
    private Color mDefaultColor = Color.white;

    // NGUI's editor sets the target to the button itself when none is given (kept out of blank filling).
    public GameObject tweenTarget
    {
        get { return mTweenTarget != null ? mTweenTarget : gameObject; }
        set { mTweenTarget = value; }
    }

    public Color defaultColor
    {
        get { if (!mInitDone) OnInit(); return mDefaultColor; }
        set { if (!mInitDone) OnInit(); mDefaultColor = value; SetState(mState); }
    }

    public void ResetDefaultColor() { defaultColor = mStartingColor; }

    protected virtual void Awake() { if (!mInitDone) OnInit(); }

    protected virtual void OnInit()
    {
        mInitDone = true;
        UIWidget w = tweenTarget.GetComponent<UIWidget>();
        if (w != null) mStartingColor = mDefaultColor = w.color;
    }

    public virtual void SetState(State state)
    {
        if (!mInitDone) OnInit();
        mState = state;
        UIWidget w = tweenTarget.GetComponent<UIWidget>();
        if (w == null) return;
        // The color is set at once and duration is never read. NGUI's UIButtonColor fades to the
        // new color over duration with a color tween.
        if (state == State.Normal) w.color = mDefaultColor;
        else if (state == State.Hover) w.color = hover;
        else if (state == State.Pressed) w.color = pressed;
        else w.color = disabledColor;
    }
}

public class UIButton : UIButtonColor, IJoyStickButton
{
    public static UIButton current;

    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    [SerializeField] private string mNormalSprite;
    [SerializeField] private bool mDisabled;

    public string normalSprite
    {
        get { if (!mInitDone) OnInit(); return mNormalSprite; }
        set
        {
            if (!mInitDone) OnInit();
            mNormalSprite = value;
            if (mState == State.Normal) SetSprite(value);
        }
    }

    // NGUI turns the collider off: a disabled button gets no clicks.
    public bool isEnabled
    {
        get { return enabled && !mDisabled; }
        set
        {
            if (isEnabled == value) return;
            mDisabled = !value;
            SetState(value ? State.Normal : State.Disabled);
        }
    }

    // The game's addition: keeps the button shown as pressed while selected.
    public bool Select
    {
        set { SetState(value ? State.Pressed : (isEnabled ? State.Normal : State.Disabled)); }
    }

    protected override void OnInit()
    {
        base.OnInit();
        UISprite sprite = tweenTarget.GetComponent<UISprite>();
        if (sprite != null && string.IsNullOrEmpty(mNormalSprite)) mNormalSprite = sprite.spriteName;
    }

    public override void SetState(State state)
    {
        base.SetState(state);
        if (state == State.Hover) SetSprite(string.IsNullOrEmpty(hoverSprite) ? mNormalSprite : hoverSprite);
        else if (state == State.Pressed) SetSprite(string.IsNullOrEmpty(pressedSprite) ? mNormalSprite : pressedSprite);
        else if (state == State.Disabled) SetSprite(string.IsNullOrEmpty(disabledSprite) ? mNormalSprite : disabledSprite);
        else SetSprite(mNormalSprite);
    }

    private void SetSprite(string name)
    {
        UISprite sprite = tweenTarget.GetComponent<UISprite>();
        if (sprite != null && !string.IsNullOrEmpty(name)) sprite.spriteName = name;
    }

    protected virtual void OnClick()
    {
        if (current == null && isEnabled)
        {
            current = this;
            try { EventDelegate.Execute(onClick); }
            finally { current = null; }
        }
    }

    public void JoyStickSelect() { SetState(State.Hover); }

    public void JoyStickUnSelect() { SetState(isEnabled ? State.Normal : State.Disabled); }

    public bool JoyStickIsActive() { return isEnabled && gameObject.activeInHierarchy; }

    // A click as NGUI delivers it: OnClick to the button's object (this button runs its onClick).
    public void JoyStickClick()
    {
        if (isEnabled) gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }
}
