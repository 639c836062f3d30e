/*
 * Keeps a registry of live panels and a cache of loaded prefabs, both keyed by path. AddPanelTo
 * returns the live panel if there is one; otherwise it loads the prefab, instantiates it inactive
 * under parent at zero position and unit scale, and registers it. ClearAll destroys every
 * registered panel and empties the registry, but keeps the prefab cache.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 预制体面板: one instance per prefab path, made on first use under the given parent.
/// </summary>
public class RSKPanel : MonoBehaviour
{
    private static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
    private static Dictionary<string, RSKPanel> panels = new Dictionary<string, RSKPanel>();

    public string PrefabPath { get; private set; }

    public static T AddPanelTo<T>(string path, Transform parent) where T : RSKPanel
    {
        T panel = GetPanel<T>(path);
        if (panel != null)
        {
            return panel;
        }
        GameObject prefab;
        // A cached entry that is null, for example after a failed load, is loaded again.
        if (!prefabs.TryGetValue(path, out prefab) || prefab == null)
        {
            prefab = Resources.Load(path, typeof(GameObject)) as GameObject;
            prefabs[path] = prefab;
        }
        GameObject go = Instantiate(prefab) as GameObject;
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        //面板由 Show()/Init() 打开
        go.SetActive(false);
        panel = go.GetComponent<T>();
        panel.PrefabPath = path;
        panels[path] = panel;
        return panel;
    }

    public static T GetPanel<T>(string path) where T : RSKPanel
    {
        RSKPanel panel;
        // A destroyed panel compares equal to null in Unity, so a stale entry reads as absent and
        // AddPanelTo builds a new one.
        if (path != null && panels.TryGetValue(path, out panel) && panel != null)
        {
            return panel as T;
        }
        return null;
    }

    /// <summary>
    /// 每次切换场景前销毁所有面板
    /// </summary>
    public static void ClearAll()
    {
        foreach (RSKPanel panel in panels.Values)
        {
            if (panel != null)
            {
                Destroy(panel.gameObject);
            }
        }
        panels.Clear();
    }
}
