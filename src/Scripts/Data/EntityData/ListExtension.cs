/*
 * IsListValid is true only for a non-null list with at least one element.
 */
using System.Collections.Generic;

public static class ListExtension
{
    /// <summary>
    /// 列表非空且有元素
    /// </summary>
    public static bool IsListValid<T>(this List<T> list)
    {
        return list != null && list.Count > 0;
    }
}
