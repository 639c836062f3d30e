/// <summary>
/// BUFF属性
/// </summary>
[System.Serializable]
public class BuffAttribute : Clonable {
    /// <summary>
    /// 词缀名称
    /// </summary>
    public string name;
    /// <summary>
    /// 英文词缀名称
    /// </summary>
    public string nameEn;
    /// <summary>
    /// 词缀描述
    /// </summary>
    public string detail;
    /// <summary>
    /// 英文词缀描述
    /// </summary>
    public string detailEn;

    /// <summary>
    /// 根据词缀基类构建
    /// </summary>
    /// <param name="attr"></param>
    /// <returns></returns>
    public static BuffAttribute CreateFromAffix(AffixBaseAttribute attr) {
        // Copies only the four display strings from the affix. attr is dereferenced directly and
        // must not be null.
        BuffAttribute buff = new BuffAttribute();
        buff.name = attr.affixName;
        buff.nameEn = attr.affixNameEn;
        buff.detail = attr.affixDetail;
        buff.detailEn = attr.affixDetailEn;

        return buff;
    }

    /// <summary>
    /// 根据技能基类构建
    /// </summary>
    /// <param name="attr"></param>
    /// <returns></returns>
    public static BuffAttribute CreateFromSkill(SkillBaseAttribute attr) {
        // Same mapping for a skill. The strings are taken as they are and are not looked up in
        // localization here.
        BuffAttribute buff = new BuffAttribute();
        buff.name = attr.skillName;
        buff.nameEn = attr.skillNameEn;
        buff.detail = attr.skillDetail;
        buff.detailEn = attr.skillDetailEn;

        return buff;
    }
}
