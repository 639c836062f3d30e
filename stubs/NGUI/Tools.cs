// Stand-in for NGUI (Tasharen): UICamera, UICursor, NGUITools, NGUIMath and RealTime
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public enum ClickNotification { None, Always, BasedOnDelta }

    public class MouseOrTouch
    {
        public ClickNotification clickNotification = ClickNotification.Always;
    }

    // Set by whoever delivers pointer events (the host); nothing is hovered otherwise.
    public static GameObject hoveredObject;

    public static MouseOrTouch currentTouch = new MouseOrTouch();

    // No physics: a ray hits nothing.
    public static bool Raycast(Vector3 inPos, out RaycastHit hit)
    {
        hit = default(RaycastHit);
        return false;
    }
}

public class UICursor : MonoBehaviour
{
    public static void Clear() { }
}

public class RealTime : MonoBehaviour
{
    public static float deltaTime { get { return Time.deltaTime; } }
}

public static class NGUITools
{
    // As NGUI: a game object is deactivated and unparented at once, then destroyed.
    public static void Destroy(Object obj)
    {
        if (!obj) return;
        GameObject go = obj is Transform ? ((Transform)obj).gameObject : obj as GameObject;
        if (go != null)
        {
            go.SetActive(false);
            go.transform.parent = null;
            Object.Destroy(go);
        }
        else Object.Destroy(obj);
    }

    public static void DestroyImmediate(Object obj)
    {
        if (obj) Object.DestroyImmediate(obj);
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }

    // The game's addition: fits the collider to one widget, grown by the padding.
    public static void UpdateWidgetCollider(BoxCollider box, UIWidget w, bool considerInactive, Vector2 padding)
    {
        if (box == null || w == null) return;
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(box.transform, w.transform);
        box.center = b.center;
        box.size = new Vector3(b.size.x + padding.x, b.size.y + padding.y, 0f);
    }
}

public static class NGUIMath
{
    public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
    {
        int i = (int)pv;
        return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        return CalculateRelativeWidgetBounds(trans, trans);
    }

    // Bounds of the enabled widgets under content (active objects), in relativeTo's local space.
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        bool found = false;
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
        {
            if (!w.enabled) continue;
            Vector2 pv = GetPivotOffset(w.pivot);
            float x0 = -pv.x * w.width, y0 = -pv.y * w.height;
            for (int k = 0; k < 4; k++)
            {
                Vector3 corner = new Vector3(x0 + (k & 1) * w.width, y0 + (k >> 1) * w.height, 0f);
                Vector3 p = relativeTo.InverseTransformPoint(w.transform.TransformPoint(corner));
                if (found) b.Encapsulate(p);
                else { b = new Bounds(p, Vector3.zero); found = true; }
            }
        }
        return b;
    }
}
