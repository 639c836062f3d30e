/// <summary>
/// Maps monster_book rows, each pairing an entry id with a monster id.
/// </summary>
[DBTableAttr("monster_book")]
public class MonsterBookAttribute : DbObjectBase<MonsterBookAttribute> {
	[DBFieldAttr("id")]
	public int id;

	[DBFieldAttr("monster_id")]
	public int monsterId;

	public MonsterBookAttribute() { }
}
