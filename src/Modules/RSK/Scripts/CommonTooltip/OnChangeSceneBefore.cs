/// <summary>
/// 切换场景前的回调
/// </summary>
public delegate void OnChangeSceneBefore();
