/// <summary>
/// 场景组类的数据
/// </summary>
public class SpecialSceneGroupAttribute : Clonable {

    /// <summary>
    /// id列
    /// </summary>
    [DBFieldAttr("id")]
    public int id;


    /// <summary>
    /// main id
    /// </summary>
    [DBFieldAttr("main_id")]
    public int mainId;

    /// <summary>
    /// 场景类型
    /// </summary>
    [DBFieldAttr("special_scene_type")]
    public SpecialSceneType sceneType;

    /// <summary>
    /// Base without a DBTableAttr; each subclass names its own group table.
    /// </summary>
    public SpecialSceneGroupAttribute()
    {

    }

}
