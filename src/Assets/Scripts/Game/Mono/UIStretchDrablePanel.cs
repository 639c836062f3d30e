/*
 * Every frame, copies the object's y scale into its z scale and leaves x and y unchanged.
 */
using UnityEngine;

public class UIStretchDrablePanel : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        var scale = transform.localScale;
        scale.z = scale.y;
        transform.localScale = scale;
    }
}
