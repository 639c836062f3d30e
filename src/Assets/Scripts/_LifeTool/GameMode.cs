using UnityEngine;

public enum GameMode
{
    eUnknow = 0,

    /// <summary>
    /// 普通
    /// </summary>
    eNormal,

    /// <summary>
    /// 无限
    /// </summary>
    eInfinite,

    /// <summary>
    /// 速度+
    /// </summary>
    eDownthrow,

    eMax,

    /// <summary>
    /// 不限 (stored names of eUnknow)
    /// </summary>
    eNone = eUnknow,

    /// <summary>
    /// eNone and eAmbiguous both equal eUnknow, 0, and compare equal to it.
    /// </summary>
    eAmbiguous = eUnknow,
}
