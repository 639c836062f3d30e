/*
 * Looks up the monster_scene_templete row for one floor and returns it as a SceneMonsterAttribute,
 * the same result type that the downthrow and infinite monster lookups return.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class SceneMosnterNormalTemplete : DbObjectBase<SceneMosnterTemplete>
{
    public SceneMosnterNormalTemplete()
    { }

    /// <summary>
    /// 通过楼层获取
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public static SceneMonsterAttribute GetByFloor(int index)
    {
        List<SceneMosnterTemplete> rst = null;
        List<TripleItem> fields = new List<TripleItem>();
        fields.Add(new TripleItem("scene_floor", DbConstants.SIGN_EQUAL, index.ToString()));
        rst = GetDataFromDb(fields);
        if (rst != null && rst.Count > 0)
        {
            SceneMosnterTemplete item = rst[0];
            SceneMonsterAttribute attr = new SceneMonsterAttribute();
            // The public fields of SceneMonsterAttribute, the new attr and the row are passed to
            // CommonUtils.IteratorFields. Afterwards attr is returned, so callers never see the
            // table row type. A floor with no row gives null.
            FieldInfo[] fieldInfos = attr.GetType().GetFields(BindingFlags.Static | BindingFlags.Public
                                                                                               | BindingFlags.Instance);
            CommonUtils.IteratorFields(fieldInfos, null, attr, item);
            return attr;
        }
        return null;
    }
}
