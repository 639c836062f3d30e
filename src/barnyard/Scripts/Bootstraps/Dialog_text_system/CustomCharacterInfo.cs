/*
 * Holds one glyph's layout data; ScaleClone returns a copy whose vertex rectangle and width are
 * divided by scale, with UV and the flip flag unchanged.
 */
using UnityEngine;

public class CustomCharacterInfo
{
    public bool flipped;
    public float width;
    public Rect uv;
    public Rect vert;

    public CustomCharacterInfo ScaleClone(float scale)
    {
        CustomCharacterInfo output, input;

        input = this;
        output = new CustomCharacterInfo();

        output.flipped = input.flipped;

        output.uv = new Rect(input.uv);
        output.vert = new Rect(input.vert);
        output.width = input.width;

        // Scale divides rather than multiplies: a scale of 2 turns a width of 10 into 5.
        output.vert.x /= scale;
        output.vert.y /= scale;
        output.vert.width /= scale;
        output.vert.height /= scale;

        output.width /= scale;

        return output;
    }
}
