

/// <summary>
/// Column mapping for passive_skill_templete rows, with name, type, detail and three sprite names.
/// This type declares no query methods of its own.
/// </summary>
[DBTableAttr("passive_skill_templete")]
public class PassiveSkillTempleteAttribute : DbObjectBase<PassiveSkillTempleteAttribute>
{
    public PassiveSkillTempleteAttribute()
    {
    }

    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("name")]
    public string name;

    [DBFieldAttr("type")]
    public PassiveSkillType type;

    [DBFieldAttr("detail")]
    public string detail;

    [DBFieldAttr("normal_sprite")]
    public string normalSprite;

    [DBFieldAttr("hover_sprite")]
    public string hoverSprite;

    [DBFieldAttr("disable_sprite")]
    public string disableSprite;
}
