/*
 * When the type is horizontal, shifts the object each late update so the bounds of its widgets are
 * centered on its starting position.
 */
using UnityEngine;

public class UIWidgetCenterContainer : MonoBehaviour
{
    public CenterContainerType type;

    private Vector3 mOriginPos;

    private void Start()
    {
        mOriginPos = transform.localPosition;
    }

    private void LateUpdate()
    {
        if (type == CenterContainerType.eHorizontal)
        {
            var bounds = NGUIMath.CalculateRelativeWidgetBounds(transform);
            // The offset is taken from the position saved at Start, so it does not accumulate.
            // Bounds centered at x 20 put the object 20 units left of its start.
            transform.localPosition = mOriginPos - new Vector3(bounds.center.x, 0, 0);
        }
    }
}
