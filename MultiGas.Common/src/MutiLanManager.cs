/*
 * Loads key/value text pairs once from ZH_CN.xml beside the application, through a lazily created
 * shared instance, and translates lookups by key. The indexer returns the stored value only when
 * AppLog.IsEnVer is set and the key exists. Otherwise it returns the key itself, so untranslated
 * text passes through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.IO;

namespace MultiGas.Common
{
    /// <summary>
    /// 多国语言管理类
    /// </summary>
    public class MutiLanManager
    {
        private static volatile MutiLanManager instance;
        private static readonly object locker = new object();

        //存储读取到的信息
        private List<LanguageItem> itemList = new List<LanguageItem>();
        public List<LanguageItem> ItemList { get { return itemList; } }

        public static MutiLanManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            instance = new MutiLanManager();
                        }
                    }
                }
                return instance;
            }
        }

        Dictionary<string, string> _lanDict=new Dictionary<string, string> ();
        private MutiLanManager()
        {
            try
            {
                // If the file is missing or unreadable, Deserialize returns null, the loop throws,
                // and the catch leaves the dictionary empty and ItemList null. A duplicate or null
                // key also stops loading at that item.
                itemList =  new XMLSerializeOpt< List<LanguageItem>>().Deserialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"ZH_CN.xml"));
                foreach (var item in itemList)
                {
                    _lanDict.Add(item.Key, item.Value);
                }
            }
            catch (Exception ex)
            { }
        }

        public string this[string key]
        {
            get
            {
                if (_lanDict.ContainsKey(key) && AppLog.IsEnVer) //当前资源文件包含此key，且是英文版
                    return _lanDict[key]; 
                else
                {
                    return key;
                }
            }
        }
    }


   
}
