/*
 * Holds the loading door closed from its Awake in the newly loaded scene until its first Update,
 * then releases it and destroys its own object.
 */
using UnityEngine;

public class CommonTooltipLoadingDelay : MonoBehaviour
{
    private bool mUsed = false;

    void Awake()
    {
        CommonTooltipLoading.delayDoorOpen = true;
    }

    void Update()
    {
        if (!mUsed)
        {
            mUsed = true;
            CommonTooltipLoading.delayDoorOpen = false;
            Destroy(this.gameObject);
        }
    }
}
