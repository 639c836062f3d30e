/*
 * Carries what InfoShowFactory.Generate needs for one floating number: its local position under
 * the battle layer, its text and colour, and whether it is a restore or a critical.
 */
using UnityEngine;

// 飘字信息：位置、文字、颜色、是否回复、是否暴击
public class InfoShowObject
{
    public Vector3 position;
    public string info;
    public Color color;
    public bool isRestore;
    public bool isCritical;

    public InfoShowObject(Vector3 position, string info, Color color, bool isRestore, bool isCritical)
    {
        this.position = position;
        this.info = info;
        this.color = color;
        this.isRestore = isRestore;
        this.isCritical = isCritical;
    }
}
