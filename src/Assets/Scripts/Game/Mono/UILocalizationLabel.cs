/*
 * Language snapshot for a UILabel. It adds text, font, typography, gradient and effect settings to
 * the widget state kept by the base class. Save reads them from the target after the base fields.
 * Restore writes them back and then lets the base class reapply size, position and anchors. The
 * target must be a UILabel, because the cast result is used directly.
 */
using UnityEngine;

public class UILocalizationLabel : UILocalizationWidget
{
    public string text;

    public Object ambigiousFont;

    public int fontSize;

    public FontStyle fontStyle;

    public UILabel.Overflow overflowMethod;

    public int spacingX;

    public int spacingY;

    /// <summary>
    /// Defaults to one line before anything has been saved.
    /// </summary>
    public int minLineCount = 1;

    public int maxLineCount;

    public bool supportEncoding;

    public bool applyGradient;

    public Color gradientBottom;

    public Color gradientTop;

    public UILabel.Effect effectStyle;

    public Color effectColor;

    public float effectDistanceX;

    public float effectDistanceY;

    public override void Save()
    {
        base.Save();
        var label = target as UILabel;
        text = label.text;
        ambigiousFont = label.ambigiousFont;
        fontSize = label.fontSize;
        fontStyle = label.fontStyle;
        overflowMethod = label.overflowMethod;
        spacingX = label.spacingX;
        spacingY = label.spacingY;
        minLineCount = label.minLineCount;
        maxLineCount = label.maxLineCount;
        supportEncoding = label.supportEncoding;
        applyGradient = label.applyGradient;
        gradientBottom = label.gradientBottom;
        gradientTop = label.gradientTop;
        effectStyle = label.effectStyle;
        effectColor = label.effectColor;
        effectDistanceX = label.effectDistance.x;
        effectDistanceY = label.effectDistance.y;
    }

    public override void Restore()
    {
        var label = target as UILabel;
        // The text is cleared before the font, size and style change and is set again afterwards,
        // so it is assigned under the restored font rather than the previous one.
        label.text = string.Empty;
        label.ambigiousFont = ambigiousFont;
        label.fontSize = fontSize;
        label.fontStyle = fontStyle;
        label.text = text;
        label.overflowMethod = overflowMethod;
        label.spacingX = spacingX;
        label.spacingY = spacingY;
        label.minLineCount = minLineCount;
        label.maxLineCount = maxLineCount;
        label.supportEncoding = supportEncoding;
        label.applyGradient = applyGradient;
        label.gradientBottom = gradientBottom;
        label.gradientTop = gradientTop;

        label.effectStyle = effectStyle;
        label.effectColor = effectColor;
        // The effect offset is stored as two floats and rebuilt into a Vector2 here.
        label.effectDistance = new Vector2(effectDistanceX, effectDistanceY);

        // Widget geometry, color and anchors are applied after all label settings.
        base.Restore();
    }
}
