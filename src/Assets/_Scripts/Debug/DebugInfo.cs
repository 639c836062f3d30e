/*
 * Stores a hero's level, experience, attribute points, base attributes, equipment and items as XML
 * through XmlSerializer, using a static SerializeObject as the in-memory copy. Load picks the file
 * path for the platform, writes a default record when no file exists, then reads the file and
 * replaces the cached copy. Load sets the path, so it has to run before the Update methods, which
 * change the cache and rewrite the whole file on every call. The remaining helpers build fixed
 * weapon attributes and put them straight onto the current hero's lists.
 */
using System.IO;
using System.Xml;  //Save、Load需要
using System.Xml.Serialization;
using System.Collections;
using UnityEngine;

/// <summary>
/// Each public field becomes an XML element, and the two arrays are written as Equips and Items
/// wrappers holding Equip and Item children.
/// </summary>
public class SerializeObject
{
    // Xml数据属性  
    public int level;

    public int exp;

    public int attrPoints = 0;

    [XmlArray("Equips"), XmlArrayItem("Equip")]
    public EquipAttribute[] equipList;

    [XmlArray("Items"), XmlArrayItem("Item")]
    public EquipAttribute[] itemList;

    public ActorAttribute baseAttr = null;
}

public class DebugInfo : MonoBehaviour
{
    /// <summary>
    /// Stays empty until InitPath runs, which happens only inside Load.
    /// </summary>
    private static string xmlPath = string.Empty;
    private static SerializeObject xmlData;
	
    private static void InitPath()
    {
        // On iOS the file goes under persistentDataPath; on other platforms the relative name is
        // resolved against the process working directory.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            xmlPath = Application.persistentDataPath + "/info.xml";
        }
        else {
            xmlPath = "info.xml";
        }
    }

    public static void SetLoseInfo(string info, bool isHero) {

    }

    public static void SetLuckyInfo(string info) {

    }

    /// <summary>
    /// Acts only when the file is missing, writing a record with level 1 and exp 45. Load then
    /// reads that file back and replaces this cached object.
    /// </summary>
    private static void CheckAndInit()
    {
        FileInfo fileInfo = new FileInfo(xmlPath);
        if (!fileInfo.Exists) {
            xmlData = new SerializeObject();
            xmlData.level = 1;
            xmlData.exp = 45;
            Save();
        }
    }

    /// <summary>
    /// 读取XML
    /// </summary>
    public static SerializeObject Load()
    {
        InitPath();
        SerializeObject objects;
        CheckAndInit();
        // 创建序列化对象  
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(SerializeObject));
        // 创建文本读取对象  
        TextReader textReader = new StreamReader(xmlPath);
        // 反序列化Xml  
        objects = xmlSerializer.Deserialize(textReader) as SerializeObject;
        // 关闭文本读取对象  
        textReader.Close();
        xmlData = objects;
        return objects;
    }

    /// <summary>
    /// 保存XML
    /// </summary>
    private static void Save()
    {
        // With no cached data there is nothing to write. StreamWriter creates the file or
        // truncates an existing one, so each save replaces the whole document.
        if (xmlData == null) {
            return;
        }
        // 创建文本打写入对象,文件会自动创建  
        TextWriter textWriter = new StreamWriter(xmlPath);
        // 创建序列化对象  
        XmlSerializer xmler = new XmlSerializer(typeof(SerializeObject));
        // 将数据写入文件  
        xmler.Serialize(textWriter, xmlData);
        // 关闭文本写入对象对象  
        textWriter.Close();
    }

    //修改level,exp,attrPoints,baseAttr
    public static void UpdateLvlAndExp(int level, int exp, int attrPoints, ActorAttribute baseAttr)
    {
        // Creates the cache when needed and replaces all four values, while equipList and itemList
        // keep whatever they already held.
        if (xmlData == null) {
            xmlData = new SerializeObject();
        }

        xmlData.level = level;
        xmlData.exp = exp;
        xmlData.attrPoints = attrPoints;
        xmlData.baseAttr = baseAttr;
        Save();
    }

    public static void UpdateEquip(ArrayList equipList)
    {
        if (equipList != null) {
            // The array is sized to the whole list, and entries that are not EquipAttribute stay
            // null; for example, [a, "x", b] becomes [a, null, b]. A null list leaves the stored
            // array unchanged, but the file is still rewritten.
            xmlData.equipList = new EquipAttribute[equipList.Count];
			
            for (int i = 0; i < equipList.Count; i++) {
                EquipAttribute e = equipList[i] as EquipAttribute;
                if (e != null) {
                    xmlData.equipList[i] = e;
                }
            }
        }
        Save();
    }

    public static void UpdateItem(ArrayList itemList)
    {
        if (itemList != null) {
            xmlData.itemList = new EquipAttribute[itemList.Count];
			
            for (int i = 0; i < itemList.Count; i++) {
                EquipAttribute e = itemList[i] as EquipAttribute;
                if (e != null) {
                    xmlData.itemList[i] = e;
                }
            }
        }
        Save();
    }

    //just for debug
    public static void AddEquipments()
    {
        // Writes a fixed hammer into index 0 of the hero's itemList, replacing what was there
        // without going through PickUpEquip.
        Hero hero = Hero.GetCurHero();
        if (hero) {
            EquipAttribute e = new EquipAttribute();
            e.type = EquipType.eOffensive;
            e.weaponByHand = WeaponByHand.eTwoHanded;
            e.slot = EquipSlot.eMainHand;
            e.attackRange = AttackRange.eClose;
            e.classType = EquipClassType.eSwingClass;
            e.minATK = 2;
            e.maxATK = 3;
            e.hp = 5;
            e.qualityLevel = 1;
            e.detail = "A normal hammer but it is usefull.";
            e.name = "hammer_3";
            e.spriteName = "hammer_3";
			
            hero.itemList[0] = e;
        }
    }
	
    /// <summary>
    /// Builds num identical new attributes and passes each one through PickUpEquip; when num is
    /// zero or negative, nothing is added.
    /// </summary>
    public static void AddItemEquipments(int num)
    {
        Hero hero = Hero.GetCurHero();
        if (hero) {
            for (int i = 0; i < num; i++) {
                EquipAttribute e = new EquipAttribute();
                e.type = EquipType.eOffensive;
                e.weaponByHand = WeaponByHand.eTwoHanded;
                e.slot = EquipSlot.eMainHand;
                e.attackRange = AttackRange.eClose;
                e.classType = EquipClassType.eSwingClass;
                e.minATK = 2;
                e.maxATK = 4;
                e.hp = 5;
                e.name = "equip_1";
                e.spriteName = "equip_1";
				
                hero.PickUpEquip(e);
            }
        }
    }
	
    public static void AddEquipment(EquipAttribute attr)
    {
        Actor hero = Hero.GetCurHero();
        if (hero) {
            // The slot enum's integer value is used as the index, so whatever is already equipped
            // in that slot is replaced.
            hero.equipList[(int)attr.slot] = attr;
        }
    }
}
