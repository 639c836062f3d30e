// Stand-in for NGUI (Tasharen): widgets, sprites, labels, panels and atlases (nothing is drawn; values are kept)
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    [System.Serializable]
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;

        public AnchorPoint() { }

        public AnchorPoint(float relative) { this.relative = relative; }

        public void Set(float relative, float absolute)
        {
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }
    }

    public enum AnchorUpdate { OnEnable, OnUpdate, OnStart }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint(1f);
    public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

    public abstract float alpha { get; set; }

    // Anchoring only places what is drawn: nothing to do here.
    public void UpdateAnchors() { }

    public void Update() { }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public Color color = Color.white;
    public Pivot pivot = Pivot.Center;
    public int width = 100;
    public int height = 100;
    public int depth;
    public bool needMutiLanguageSetting;

    private UIPanel mPanel;

    public UIDrawCall drawCall { get; set; }

    public override float alpha
    {
        get { return color.a; }
        set { Color c = color; c.a = value; color = c; }
    }

    public UIPanel panel
    {
        get
        {
            if (mPanel == null) mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
            return mPanel;
        }
        set { mPanel = value; }
    }
}

public class UISprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }

    public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }

    public enum AdvancedType { Invisible, Sliced, Tiled }

    // Not serialized here, so that no blank atlas is made for it; null means no atlas data, as in NGUI.
    [System.NonSerialized] public UIAtlas atlas;
    public string spriteName;
    public Type type = Type.Simple;
    public FillDirection fillDirection = FillDirection.Radial360;
    public float fillAmount = 1f;
    public AdvancedType centerType = AdvancedType.Sliced;
    public AdvancedType leftType = AdvancedType.Sliced;
    public AdvancedType rightType = AdvancedType.Sliced;
    public AdvancedType topType = AdvancedType.Sliced;
    public AdvancedType bottomType = AdvancedType.Sliced;

    /// <summary>
    /// Empty here, so width and height stay as set. NGUI's MakePixelPerfect sizes the widget to its
    /// sprite's pixel size.
    /// </summary>
    public void MakePixelPerfect() { }

    public void MakePixelPerfect(bool keepSize) { }
}

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }

    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    [SerializeField] private string mText = "";

    public Object ambigiousFont;
    public int fontSize = 16;
    public FontStyle fontStyle;
    public Overflow overflowMethod = Overflow.ShrinkContent;
    public int spacingX;
    public int spacingY;
    public int minLineCount;
    public int maxLineCount;
    public bool supportEncoding = true;
    public bool applyGradient;
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f, 1f);
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public Vector2 effectDistance = Vector2.one;

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    // No font to measure with: all of the text fits.
    public string processedText { get { return mText; } }

    public void SetDisplayTextWithElipsis()
    {
        string shown = processedText;
        if (shown.Length < mText.Length) text = shown.Substring(0, System.Math.Max(0, shown.Length - 3)) + "...";
    }
}

public class UIPanel : UIRect
{
    public int depth;
    [SerializeField] private float mAlpha = 1f;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public void RebuildAllDrawCalls() { }
}

public class UIDrawCall : MonoBehaviour
{
    public Renderer Render { get; set; }
}

public class UISpriteData
{
    public string name = "Sprite";
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();
}
