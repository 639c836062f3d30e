/*
 * Base for buttons that react to selection. Both hooks do nothing unless a subclass overrides
 * them.
 */
using UnityEngine;

public class UISelectButton : MonoBehaviour
{
    public virtual void Select()
    {
    }

    public virtual void UnSelect()
    {
    }
}
