/*
 * Plain holder for a palace's type, name, detail and sprite name, with no table mapping.
 */
using Newtonsoft.Json;



public class PalaceAttribute {
	public ScenePalaceType type;
	public string name;
	public string detail;
	public string spriteName;



	public PalaceAttribute() {}
}
