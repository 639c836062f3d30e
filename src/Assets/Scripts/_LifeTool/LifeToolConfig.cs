/// <summary>
/// 删减与增加动画类型
/// </summary>
public enum AnimatePerOptions
{
    /// <summary>
    /// 按字删减
    /// </summary>
    LETTER,
    /// <summary>
    /// 按单词删减
    /// </summary>
    WORD,
    /// <summary>
    /// 按行删减
    /// </summary>
    LINE
}

/// <summary>
/// 动画播放方向
/// </summary>
public enum LOOP_TYPE
{
    /// <summary>
    /// 顺序
    /// </summary>
    LOOP = 0,
    /// <summary>
    /// 逆序
    /// </summary>
    LOOP_REVERSE = 1,
}

/// <summary>
/// 动画计时方式
/// </summary>
public enum AnimationTime
{
    /// <summary>
    /// 游戏时间
    /// </summary>
    GAME_TIME,
    /// <summary>
    /// 真实时间
    /// </summary>
    REAL_TIME
}

/// <summary>
/// 参与动画的字符
/// </summary>
public enum LETTERS_TO_ANIMATE
{
    /// <summary>
    /// ALL_LETTERS is 0, the default; CUSTOM is 7.
    /// </summary>
    ALL_LETTERS,
    FIRST_LETTER,
    FIRST_LETTER_WORDS,
    FIRST_LETTER_LINES,
    LAST_LETTER,
    LAST_LETTER_WORDS,
    LAST_LETTER_LINES,
    CUSTOM
}

/// <summary>
/// 字符动画状态
/// </summary>
public enum LETTER_ANIMATION_STATE
{
    /// <summary>
    /// PLAYING is 0, so a fresh state starts as playing, not stopped.
    /// </summary>
    PLAYING,
    STOPPED,
    WAITING
}
