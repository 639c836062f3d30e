/// <summary>
/// 普通单例
/// </summary>
public class Singleton<T> where T : new()
{
    private static T mInstance;

    public static T Instance
    {
        get { return GetInstance(); }
    }

    public static T GetInstance()
    {
        // On the first access the parameterless constructor builds the instance, and every later
        // call returns that same object.
        if (mInstance == null)
        {
            mInstance = new T();
        }
        return mInstance;
    }
}
