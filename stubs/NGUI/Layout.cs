// Stand-in for NGUI (Tasharen): scroll views, grids, tables, progress bars and sliders
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    [SerializeField] private float mValue = 1f;

    public float value
    {
        get { return mValue; }
        // This setter only stores the clamped value. NGUI also redraws the foreground, snaps to
        // numberOfSteps and runs its onChange delegates.
        set { mValue = Mathf.Clamp01(value); }
    }
}

public class UISlider : UIProgressBar { }

// Without drawn content there are no bounds: the drag amount is kept and shown by the scroll bars.
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public UIProgressBar horizontalScrollBar;
    public UIProgressBar verticalScrollBar;
    public OnDragNotification onDragFinished;

    private bool mHasOrigin;
    private Vector3 mOrigin;
    private Vector2 mDragAmount;

    public bool shouldMoveHorizontally { get { return movement != Movement.Vertical; } }

    public bool shouldMoveVertically { get { return movement != Movement.Horizontal; } }

    private void KeepOrigin()
    {
        if (mHasOrigin) return;
        mHasOrigin = true;
        mOrigin = transform.localPosition;
    }

    public void ResetPosition()
    {
        KeepOrigin();
        transform.localPosition = mOrigin;
        SetDragAmount(0f, 0f, true);
    }

    public void MoveRelative(Vector3 relative)
    {
        KeepOrigin();
        transform.localPosition += relative;
    }

    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        mDragAmount = new Vector2(x, y);
        if (updateScrollbars) UpdateScrollbars(true);
    }

    public void UpdateScrollbars(bool recalculateBounds)
    {
        if (horizontalScrollBar != null) horizontalScrollBar.value = mDragAmount.x;
        if (verticalScrollBar != null) verticalScrollBar.value = mDragAmount.y;
    }
}

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;

    public void Reposition()
    {
        int x = 0, y = 0;
        foreach (Transform t in transform)
        {
            if (hideInactive && !t.gameObject.activeSelf) continue;
            float z = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, z)
                : new Vector3(cellWidth * y, -cellHeight * x, z);
            if (maxPerLine > 0 && ++x >= maxPerLine) { x = 0; ++y; }
            else if (maxPerLine <= 0) ++x;
        }
    }
}

// Lays children out in rows of `columns` cells (0: one row), each cell as large as its widgets.
public class UITable : MonoBehaviour
{
    public int columns;
    public Vector2 padding = Vector2.zero;
    public bool hideInactive = true;

    public void Reposition()
    {
        List<Transform> list = new List<Transform>();
        foreach (Transform t in transform)
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        if (list.Count == 0) return;
        int cols = columns > 0 ? columns : list.Count;
        Bounds[] b = new Bounds[list.Count];
        float[] colW = new float[cols];
        float[] rowH = new float[(list.Count + cols - 1) / cols];
        for (int i = 0; i < list.Count; i++)
        {
            b[i] = NGUIMath.CalculateRelativeWidgetBounds(list[i], list[i]);
            colW[i % cols] = Mathf.Max(colW[i % cols], b[i].size.x);
            rowH[i / cols] = Mathf.Max(rowH[i / cols], b[i].size.y);
        }
        float y = 0f;
        for (int r = 0; r < rowH.Length; r++)
        {
            float x = 0f;
            for (int c = 0; c < cols && r * cols + c < list.Count; c++)
            {
                int i = r * cols + c;
                Transform t = list[i];
                t.localPosition = new Vector3(x + padding.x - b[i].min.x, -y - padding.y - b[i].max.y, t.localPosition.z);
                x += colW[c] + padding.x * 2f;
            }
            y += rowH[r] + padding.y * 2f;
        }
    }
}

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }

    private void Update()
    {
        float f = 1f - Mathf.Pow(1f - Mathf.Clamp01(0.001f * strength), Mathf.Min(RealTime.deltaTime, 1f) * 1000f);
        // Only the local position moves here. NGUI's SpringPanel also shifts the panel's clip
        // offset by the same amount and updates the scroll view's bars.
        transform.localPosition = Vector3.Lerp(transform.localPosition, target, f);
        if (Vector3.Distance(transform.localPosition, target) < 0.01f)
        {
            transform.localPosition = target;
            enabled = false;
            if (onFinished != null) onFinished();
        }
    }
}
