/*
 * Static helpers shared across the game. They provide DES encryption and decryption of byte arrays
 * and Base64 strings keyed from the "encrypt_pwd" config entry, de-duplicating list insertion,
 * random-chance and range checks, and in-place min/max clamping. They also provide a reflection
 * walk that copies same-named fields from a source object into a destination, and dotted
 * version-string comparison. The crypto methods read GameData.configMap on every call, so that map
 * must hold the key first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
/*==========================
* 此类为通用工具类，只存放静态方法
* 
*/
public class CommonUtils
{
    /// <summary>
    /// Serves as the initialisation vector for all four crypto methods, so encrypt and decrypt
    /// share it and a round trip works.
    /// </summary>
    static byte[] Keys = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
    //GUID 特征类型过滤器(过滤BaseExtAttribute和BaseAttribute类本身)
    protected static List<string> typeList = new List<string>() { typeof(BaseAttribute).Name, typeof(BaseExtAttribute).Name };

    #region 加密压缩相关方法

    /// <summary>
    /// DES加密
    /// </summary>
    /// <param name="inputByteArray"></param>
    /// <returns></returns>
    public static byte[] EncryptData(byte[] inputByteArray)
    {
        // DES requires an 8-byte key, so the UTF-8 bytes of the configured password must total 8
        // or the encryptor cannot be created. A missing entry throws KeyNotFoundException.
        byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(GameData.configMap["encrypt_pwd"]);
        byte[] rgbIV = Keys;
        DESCryptoServiceProvider dcsp = new DESCryptoServiceProvider();
        MemoryStream mStream = new MemoryStream();
        CryptoStream cStream = new CryptoStream(mStream, dcsp.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
        cStream.Write(inputByteArray, 0, inputByteArray.Length);
        // FlushFinalBlock writes the padded last block. Under the default PKCS7 padding, 5 input
        // bytes give 8 output bytes and 8 input bytes give 16.
        cStream.FlushFinalBlock();
        return mStream.ToArray();
    }

    /// <summary>
    /// DES解密
    /// </summary>
    /// <param name="inputByteArray"></param>
    /// <returns></returns>
    public static byte[] DecryptData(byte[] inputByteArray)
    {
        byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(GameData.configMap["encrypt_pwd"]);
        byte[] rgbIV = Keys;
        DESCryptoServiceProvider dcsp = new DESCryptoServiceProvider();
        MemoryStream mStream = new MemoryStream();
        // The decryptor also runs in Write mode: ciphertext goes in and plaintext collects in
        // mStream. FlushFinalBlock strips the padding and throws CryptographicException if the key
        // or data do not match.
        CryptoStream cStream = new CryptoStream(mStream, dcsp.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
        cStream.Write(inputByteArray, 0, inputByteArray.Length);
        cStream.FlushFinalBlock();
        return mStream.ToArray();
    }

    /// <summary>
    /// DES加密
    /// </summary>
    /// <param name="encryptString"></param>
    /// <returns></returns>
    public static string EncryptData(string encryptString)
    {
        byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(GameData.configMap["encrypt_pwd"]);
        byte[] rgbIV = Keys;
        byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
        DESCryptoServiceProvider dcsp = new DESCryptoServiceProvider();
        MemoryStream mStream = new MemoryStream();
        CryptoStream cStream = new CryptoStream(mStream, dcsp.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
        cStream.Write(inputByteArray, 0, inputByteArray.Length);
        cStream.FlushFinalBlock();
        // The ciphertext is Base64-encoded so it can be stored as text; DecryptData(string)
        // reverses this exact chain.
        return Convert.ToBase64String(mStream.ToArray());
    }

    /// <summary>
    /// DES解密
    /// </summary>
    /// <param name="decryptString"></param>
    /// <returns></returns>
    public static string DecryptData(string decryptString)
    {
        byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(GameData.configMap["encrypt_pwd"]);
        byte[] rgbIV = Keys;
        // The input must be valid Base64 or this throws FormatException before any decryption.
        byte[] inputByteArray = Convert.FromBase64String(decryptString);
        DESCryptoServiceProvider dcsp = new DESCryptoServiceProvider();
        MemoryStream mStream = new MemoryStream();
        CryptoStream cStream = new CryptoStream(mStream, dcsp.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
        cStream.Write(inputByteArray, 0, inputByteArray.Length);
        cStream.FlushFinalBlock();
        return Encoding.UTF8.GetString(mStream.ToArray());
    }

    #endregion

    #region List

    /// <summary>
    /// 列表唯一插入
    /// </summary>
    /// <typeparam name="T">类型参数</typeparam>
    /// <param name="dest">目标序列</param>
    /// <param name="src">源序列</param>
    public static void UniqueInsert<T>(List<T> dest, List<T> src)
    {
        // Each item is searched in dest by Equals as dest grows, so repeats inside src are added
        // once. For example, dest [1,2] with src [2,3,3] becomes [1,2,3]. The cost grows with dest
        // size times src size.
        foreach (T item in src)
        {
            if (dest.IndexOf(item) == -1)
            {
                dest.Add(item);
            }
        }
    }

    #endregion

    #region Calculate

    /// <summary>
    /// 检查RATE
    /// </summary>
    public static bool CheckRate(float rate)
    {
        // A rate of 0 always fails. Unity's float Random.Range includes both ends, so a rate of 1
        // always passes and 0.3 passes about 30% of calls.
        if (rate != 0)
        {
            float randomVal = UnityEngine.Random.Range(0f, 1f);
            if (randomVal >= 0 && randomVal <= rate) return true;
        }
        return false;
    }

    /// <summary>
    /// 检查RATE
    /// </summary>
    public static bool CheckRate(float rate, float minRate, float maxRate)
    {
        // The range is half-open (minRate, maxRate]. With 0.5 to 1, a rate of 0.5 fails and 1.0
        // passes.
        if (rate > minRate && rate <= maxRate)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 设置最小值
    /// </summary>
    /// <param name="val"></param>
    /// <param name="min"></param>
    public static void ClampMinimum2Int(ref int val, int min = 0)
    {
        // This only raises the value: with min 0, -3 becomes 0 and 7 stays 7.
        if (val < min) { val = min; }
    }

    /// <summary>
    /// 设置最小值
    /// </summary>
    /// <param name="val"></param>
    /// <param name="min"></param>
    public static void ClampMinimum2Float(ref float val, float min = 0)
    {
        if (val < min) { val = min; }
    }

    /// <summary>
    /// 设置最大值
    /// </summary>
    /// <param name="max"></param>
    public static void ClampMaximum2Int(ref int val, int max = 999)
    {
        // A max of zero or below disables the cap. val 1200 with the default 999 becomes 999, but
        // with max 0 it stays 1200.
        if (max > 0 && val > max) { val = max; }
    }

    /// <summary>
    /// 设置最大值
    /// </summary>
    /// <param name="max"></param>
    public static void ClampMaximum2Float(ref float val, float max = 1.0f)
    {
        // Same rule as the int version: the default cap is 1.0 and a non-positive max leaves val
        // unchanged.
        if (max > 0 && val > max) { val = max; }
    }

    #endregion

    #region GUID

    /// <summary>
    /// 检查类型是否已经存在于GUID类型集合中
    /// 有效类型目前有"BaseAttribute", "BaseExtAttribute"
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static bool CheckTypeExist(System.Type type)
    {
        // Types match on their simple Name only, so namespaces play no part.
        if (typeList.IndexOf(type.Name) != -1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 遍历一个类对象的字段集合
    /// 成员数量为0是递归结束条件
    /// </summary>
    /// <param name="fields"></param>
    public static void IteratorFields(FieldInfo[] fields, FieldInfo curField, System.Object destObj, System.Object srcObj)
    {
        // 对属性集合进行迭代
        if (fields.Length > 0)
        {
            // Fields whose type is in typeList are descended into using their current value as the
            // new destination; other fields recurse with the same destination.
            foreach (FieldInfo field in fields)
            {
                //已过过滤的Type则获取子级属性集进行迭代
                FieldInfo[] ffields = null;
                if (CheckTypeExist(field.FieldType) == true)
                {
                    // The nested attribute object must already exist in destObj, because a null
                    // value throws at GetType.
                    System.Object ifield = field.GetValue(destObj);
                    ffields = ifield.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                    if (ffields.Length > 0)
                    {
                        IteratorFields(ffields, field, ifield, srcObj);
                    }
                }
                else
                {
                    //若不在过滤列表中则获取自身属性集进行迭代
                    ffields = ((System.Object)field).GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                    // This lists the public fields of the FieldInfo object's own runtime type.
                    // When that list is empty, the call lands in the leaf branch below with this
                    // field as curField and copies it.
                    IteratorFields(ffields, field, destObj, srcObj);
                }
            }
        }
        else
        {
            // curField is null only on a top-level call with an empty array, which copies nothing.
            if (curField != null)
            {
                FieldInfo srcField = null;
                // The match is by name among the source's public fields. Destination fields with
                // no same-named source field keep their value.
                if ((srcField = srcObj.GetType().GetField(curField.Name)) != null)
                {
                    // 若为枚举类型，字段名字相同，就不用转化
                    if ( curField.FieldType.BaseType.Name == typeof(Enum).Name )
                    {
                        // Enum fields are assigned the source value as is, without
                        // Convert.ChangeType, so the source field must hold a value of the same
                        // enum type.
                        curField.SetValue(destObj, srcField.GetValue(srcObj));
                    }
                    else
                    {
                        // The source value is converted to the destination type. An int 5 into a
                        // float field becomes 5f, while a non-numeric string into an int field
                        // throws FormatException.
                        curField.SetValue(destObj, Convert.ChangeType(srcField.GetValue(srcObj), curField.FieldType));
                    }
                }
            }
        }
    }
    #endregion

    #region 其它工具方法

    /// <summary>
    /// 检查List是否有效(不为空并且元素不为0)
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public static bool IsListValid<T>(List<T> list)
    {
        // This returns true only for a non-null list with at least one element.
        return list != null && list.Count > 0 ? true : false;
    }

    /// <summary>
    /// 比较版本号大小
    /// </summary>
    /// <param name="newVersion">新版本号</param>
    /// <param name="oldVersion">旧版本号</param>
    /// <returns></returns>
    public static EquationSign VersionCompare(string newVersion, string oldVersion)
    {
        // Parts are compared as integers, so "1.2.10" is newer than "1.2.9". Parts missing from
        // oldVersion count as 0.
        string[] newVer = newVersion.Split('.');
        string[] oldVer = oldVersion.Split('.');
        // The loop walks only newVersion's parts, so "1.2" against "1.2.1" returns eEqual. A
        // non-numeric part throws FormatException.
        for (int i = 0; i < newVer.Length; ++i)
        {
            int newV = int.Parse(newVer[i]);
            int oldV = i < oldVer.Length ? int.Parse(oldVer[i]) : 0;
            if (newV > oldV)
            {
                return EquationSign.eGreatThan;
            }
            else if (newV < oldV)
            {
                return EquationSign.eLessThan;
            }
        }
        return EquationSign.eEqual;
    }

    #endregion
}
