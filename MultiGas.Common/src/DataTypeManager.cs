/*
 * Provides one shared table that maps data type display names to integer codes, created lazily on
 * first access to Instance. The private constructor fills it once with fifteen entries coded 0
 * through 14. Lookups by name go through the indexer, which returns -1 for a name not in the
 * table.
 */
using System;
using System.Collections.Generic;
using System.Resources;

namespace MultiGas.Common
{
    /// <summary>
    /// 数据类型管理类
    /// </summary>
    public class DataTypeManager
    {
        private static volatile DataTypeManager instance;
        private static readonly object locker = new object();
        public static DataTypeManager Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops a second waiting thread from building another one;
                // volatile makes the finished object visible to every thread.
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            instance = new DataTypeManager();
                        }
                    }
                }
                return instance;
            }
        }

        public Dictionary<string, int> dictTypes = new Dictionary<string, int>();

        private DataTypeManager()
        {
            try
            {
                LoadDataTypes();
            }
            catch (Exception ex)
            { }
        }

        private void LoadDataTypes()
        {
            dictTypes.Add("16位无符号整型大端", 0);
            dictTypes.Add("16位无符号整型小端", 1);
            dictTypes.Add("16位有符号整型大端", 2);
            dictTypes.Add("16位有符号整型小端", 3);
            dictTypes.Add("32位无符号整型大端", 4);
            dictTypes.Add("32位无符号整型小端", 5);
            dictTypes.Add("32位无符号整型低Word高Byte", 6);
            dictTypes.Add("32位有符号整型大端", 7);
            dictTypes.Add("32位有符号整型小端", 8);
            dictTypes.Add("32位有符号整型低Word高Byte", 9);
            dictTypes.Add("浮点型大端", 10);
            dictTypes.Add("浮点型小端", 11);
            dictTypes.Add("浮点型低Word高Byte", 12);
            dictTypes.Add("开关量型", 13);
            dictTypes.Add("遥调", 14);
        }
        public int this[string key]
        {
            get
            {
                // A null key throws from ContainsKey instead of returning -1.
                if (dictTypes.ContainsKey (key))
                    return dictTypes[key];
                return -1;
            }
        }
    }




   
}
