/*
 * Maps asset paths to Unity objects using two parallel serialized lists, where the object at each
 * index belongs to the path at the same index.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Depend attribute.
/// </summary>

[Serializable]
public class DependAttribute
{
	[UnityEngine.SerializeField]
	List<string> keyList = new List<string>();
	
	[UnityEngine.SerializeField]
	List<UnityEngine.Object> valueList = new List<UnityEngine.Object>();
	
	public DependAttribute()
	{
	}
	
	public UnityEngine.Object Get(string assetPath)
	{
		if (keyList.Contains(assetPath))
		{
			return valueList[keyList.IndexOf(assetPath)];
		}
		return null;
	}
	
    public void Add(string assetPath, UnityEngine.Object obj)
    {
        // A path already present is ignored, so the first object added for it is kept.
        if (!keyList.Contains(assetPath))
        {
            keyList.Add(assetPath);
            valueList.Add(obj);
        }
    }
	
	public void Reset()
	{
		// Both lists are cleared together so their indexes stay aligned.
		keyList.Clear();
		valueList.Clear();
	}
}
