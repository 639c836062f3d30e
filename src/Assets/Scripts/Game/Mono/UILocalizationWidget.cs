/*
 * Base snapshot of one NGUI widget's layout for one language, used by UILocalization. Save copies
 * the target's local transform, size, depth, color, pivot, anchor update mode, and the relative
 * and absolute values of its four anchors. Restore writes them back onto the same target.
 * Subclasses extend both methods with label or sprite content and call these base versions.
 */
using UnityEngine;

public class UILocalizationWidget : MonoBehaviour
{
    /// <summary>
    /// The language this snapshot belongs to, matched when saving and restoring.
    /// </summary>
    public LanguageType type;

    public UIWidget target;

    public Vector3 localPosition;

    public Quaternion localRotation;

    public Vector3 localScale;

    public int width;

    public int height;

    public int depth;

    public Color color;

    public UIWidget.Pivot pivot;

    public UIRect.AnchorUpdate anchorUpdateType;

    /// <summary>
    /// Anchor points are created up front so Save can fill them with Set. Only their relative and
    /// absolute values are kept.
    /// </summary>
    public UIRect.AnchorPoint leftAnchor = new UIRect.AnchorPoint();

    public UIRect.AnchorPoint rightAnchor = new UIRect.AnchorPoint();

    public UIRect.AnchorPoint topAnchor = new UIRect.AnchorPoint();

    public UIRect.AnchorPoint bottomAnchor = new UIRect.AnchorPoint();

    public virtual void Restore()
    {
        target.transform.localRotation = localRotation;
        target.transform.localScale = localScale;
        target.width = width;
        target.height = height;
        target.depth = depth;
        target.color = color;
        target.pivot = pivot;
        // Local position is written after pivot and size, so it is the last transform value
        // applied.
        target.transform.localPosition = localPosition;
        target.updateAnchors = anchorUpdateType;
        target.leftAnchor.Set(leftAnchor.relative, leftAnchor.absolute);
        target.rightAnchor.Set(rightAnchor.relative, rightAnchor.absolute);
        target.topAnchor.Set(topAnchor.relative, topAnchor.absolute);
        target.bottomAnchor.Set(bottomAnchor.relative, bottomAnchor.absolute);
    }

    public virtual void Save()
    {
        localPosition = target.transform.localPosition;
        localRotation = target.transform.localRotation;
        localScale = target.transform.localScale;
        width = target.width;
        height = target.height;
        depth = target.depth;
        color = target.color;
        pivot = target.pivot;
        anchorUpdateType = target.updateAnchors;
        leftAnchor.Set(target.leftAnchor.relative, target.leftAnchor.absolute);
        rightAnchor.Set(target.rightAnchor.relative, target.rightAnchor.absolute);
        topAnchor.Set(target.topAnchor.relative, target.topAnchor.absolute);
        bottomAnchor.Set(target.bottomAnchor.relative, target.bottomAnchor.absolute);
    }
}
