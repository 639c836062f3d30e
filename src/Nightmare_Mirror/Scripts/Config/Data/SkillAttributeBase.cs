using UnityEngine;

/// <summary>
/// Generic base that gives skill tables of row type T their id, name and detail columns.
/// </summary>
[DBTableAttr("table_name")]
public class SkillAttributeBase<T> : DbObjectBase<T>
{
    /// <summary>
    /// id列
    /// </summary>
    [DBFieldAttr("id")] 
    public int id;

    /// <summary>
    /// 技能名称
    /// </summary>
    [DBFieldAttr("name")]
    public string skillName;

    /// <summary>
    /// 技能描述
    /// </summary>
    [DBFieldAttr("detail")] 
    public string skillDetail;

    public SkillAttributeBase()
    {
			
	}

}
