/*
 * Keeps one lazily created, persistent cursor object that maps each CustomCursorType to a texture.
 * On desktop platforms it applies that texture as the hardware cursor. The first read of Instance
 * loads the prefab from the battle prefab path, keeps it across scene loads and sets the type to
 * eNormal.
 */
using UnityEngine;

public class CustomCursor : MonoBehaviour
{
    public Texture2D attack;
    public Texture2D attacking;
	public Texture2D normal;
    public Texture2D click;
    public Texture2D hammer;
    public Texture2D task;
	public Texture2D shop;
	public Texture2D magicAttack;
	private static CustomCursor mInstance;
	public static CustomCursor Instance
	{
		get 
		{ 
			if (mInstance == null) 
			{
				// If the loaded component is later destroyed, the Unity null check makes the next
				// access build a new one.
				GameObject prefab = Resources.Load(GameData.GetBattlePrefabPath("custom_cursor")) as GameObject;
				GameObject obj = GameObject.Instantiate(prefab) as GameObject;
				obj.name = "custom_cursor";
				Object.DontDestroyOnLoad(obj);
				mInstance = obj.GetComponent<CustomCursor>();
				mInstance.Type = CustomCursorType.eNormal;
			}
			return mInstance; 
		}
	}

	private CustomCursorType mType = CustomCursorType.eNormal;
	public CustomCursorType Type
	{
		get 
		{ 
			return mType; 
		}
		set
		{
			// Setting the type that is already current leaves the cursor texture untouched.
			if (mType != value)
			{
				mType = value;
				// A type with no case leaves the texture null, and a null texture in
				// Cursor.SetCursor restores the default cursor.
				Texture2D texture = null;
				switch (value)
				{
					case CustomCursorType.eAttack:
						texture = attack;
						break;
                    case CustomCursorType.eAttacking:
                        texture = attacking;
                        break;
                    case CustomCursorType.eNormal:
						texture = normal;
						break;
					case CustomCursorType.eClick:
						texture = click;
						break;
                    case CustomCursorType.eHammer:
                        texture = hammer;
                        break;
                    case CustomCursorType.eTask:
                        texture = task;
                        break;
                    case CustomCursorType.eShop:
                        texture = shop;
                        break;
					case CustomCursorType.eMagicAttack:
						texture = magicAttack;
						break;
				}
				// On iOS and Android the new type is still stored, but no cursor texture is set.
				if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
				{
					// Vector2.zero puts the hotspot at the texture's top-left corner.
					Cursor.SetCursor(texture, Vector2.zero, CursorMode.Auto);
				}
            }
		}
	}
}
