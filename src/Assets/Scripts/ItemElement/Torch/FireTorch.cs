/*
 * Removes the torch at start when its mask grid is bound to an NPC.
 */
using UnityEngine;

public class FireTorch : MonoBehaviour {
    public MaskGrid bindMask;

	// Use this for initialization
	void Start () {
		if(bindMask && bindMask.bindType == MaskGridBindType.eNpc)
        {
            NGUITools.Destroy(this.gameObject);
        }
	}
	
}
