/*
 * Generic reflection helpers for the constant classes, each addressed by its full type name.
 * GetName finds the field whose value matches an ID, and GetList builds a value-to-name dictionary
 * of all public fields, which 管理区分 uses for its name list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace TalveLio.Common.Const.SysManageCommon
{
    public class ConstName
    {
        /// <summary>
        /// INTとCONSTの定義名を比較
        /// </summary>
        /// <param name="id"></param>
        /// <param name="typeNm"></param>
        /// <returns></returns>
        public static string GetName(object id, string typeNm)
        {
            Type type = Type.GetType(typeNm);
            
            if (type == null)
            {
                // The type name must resolve through Type.GetType, meaning it is in this assembly
                // or is assembly-qualified. Otherwise an exception is thrown.
                throw new Exception(typeNm + "が見つからない");
            }

            foreach (FieldInfo fi in type.GetFields())
            {
                // Values are compared as text, so a short 2 and the string "2" both match a field
                // holding 2. A null id throws here.
                if (fi.GetValue(null).ToString() == id.ToString())
                {
                    return fi.Name;
                }
            }

            return "";
        }


        public static System.Collections.Generic.Dictionary<object, string> GetList(string typeNm)
        {

            System.Collections.Generic.Dictionary<object, string> rtDic = new Dictionary<object, string>();

            Type type = Type.GetType(typeNm);
            if (type == null)
            {
                throw new Exception(typeNm + "が見つからない");
            }

            foreach (FieldInfo fi in type.GetFields())
            {
                object val = fi.GetValue(null);
                // Dictionary.Add throws on a repeated value. A class whose constants share a
                // value, such as MenuId with 306, cannot be listed this way.
                rtDic.Add(val, fi.Name);
            }

            return rtDic;
        }
    }
}
