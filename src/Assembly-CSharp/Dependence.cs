/*
 * Persistent singleton that holds a DependAttribute. Instance returns the live object or else
 * instantiates the "Depend/depend" prefab. In Awake the newest object wins and destroys the
 * earlier Dependence component.
 */
using UnityEngine;

public class Dependence : MonoBehaviour
{
	private static Dependence mInstance;
	public DependAttribute attr = new DependAttribute();

	public static Dependence Instance
	{
		get
		{
			if (mInstance != null) 
			{
				return mInstance;
			}
			GameObject prefab = Resources.Load<GameObject>("Depend/depend");
			GameObject obj = GameObject.Instantiate(prefab) as GameObject;
			mInstance = obj.GetComponent<Dependence>();
			DontDestroyOnLoad(obj);
			return mInstance;
		}
	}

	private void Awake()
	{
		if (mInstance != null && mInstance != this)
		{
			Destroy(mInstance);
		}	
		mInstance = this;
		DontDestroyOnLoad(mInstance);
	}
}
