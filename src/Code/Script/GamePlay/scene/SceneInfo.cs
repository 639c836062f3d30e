/*
 * Holds a scene object together with its type and its scene stack.
 */
using UnityEngine;

public class SceneInfo
{
    public SceneStack stack;

    public GameObject scene;

    public SceneType type;

    public SceneInfo()
    {
    }
}
