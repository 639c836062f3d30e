using UnityEngine;

/// <summary>
/// 单例组件: the instance registered with SetIntance, else one found in the scene, else a new object carrying it.
/// </summary>
public class Singleton2Mono<T> : MonoBehaviour
{
    private static T mInstance;

    public static T instance
    {
        get { return GetInstance(); }
    }

    public static T GetInstance()
    {
        if ((mInstance as Object) == null)
        {
            mInstance = (T)(object)FindObjectOfType(typeof(T));
            if ((mInstance as Object) == null)
            {
                mInstance = (T)(object)new GameObject(typeof(T).Name).AddComponent(typeof(T));
            }
        }
        return mInstance;
    }

    public static void SetIntance(MonoBehaviour inst)
    {
        mInstance = (T)(object)inst;
    }
}
