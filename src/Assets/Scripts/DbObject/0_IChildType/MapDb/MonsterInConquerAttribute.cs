
/// <summary>
/// Holds a name and a detail string for a monster skill tooltip.
/// </summary>
public class CommonTooltipMonsterSkillAttribute
{
	public string name;
	
	public string detail;
	
	public CommonTooltipMonsterSkillAttribute(){}
}
