/*
 * Pairs a god type with the UISprite that GodSelectScene updates for it.
 */
using UnityEngine;

public class GodSelectItem : MonoBehaviour {

	public GodType type;

	public UISprite sprite;
}
