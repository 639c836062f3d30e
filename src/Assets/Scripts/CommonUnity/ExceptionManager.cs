/*
 * Records the last reported error in static fields and logs it. The instance properties read those
 * shared statics, so every instance reports the same latest error.
 */
using UnityEngine;

/// <summary>
/// C# 捕获异常的主要代码
/// 将异常信息输出到控制台
/// </summary>
public class ExceptionManager
{
    static bool isErrorOccur = false;
    static string errorMessage;
    public static void ErrorTigger(string message)
    {
        isErrorOccur = true;
        errorMessage = message;

        Debug.Log("Error occur => " + errorMessage);
    }

    public bool IsError
    {
        get
        {
            return isErrorOccur;
        }
    }
    public string GetErrorMessage
    {
        get
        {
            return errorMessage;
        }
    }
}
