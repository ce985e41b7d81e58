using System;
using System.IO;
using System.Collections.Generic;

namespace MultiGas.Common
{
    /// <summary>
    /// 应用国际化多语言管理类　
    /// </summary>
    public class MutiLanManager
    {
        private static readonly object locker = new object();

        //类型MutiLanManager类型的变量实例instance，使用volatile关键字修饰，是在多线程环境下为了检测instance变量是否被初始化。
        private static volatile MutiLanManager instance;//当前类动态实例

        private List<LanguageItem> itemList = new List<LanguageItem>();
        public List<LanguageItem> ItemList
        {
            get { return itemList; }
        }
        /// <summary>
        /// 获取实例化本类的对象
        /// </summary>
        public static MutiLanManager Instance//单例
        {
            get
            {
                if (instance == null)
                {
                    lock (locker)
                    {
                        // Checked again inside the lock so two threads that both saw null build
                        // only one instance.
                        if (instance == null)
                        {
                            instance = new MutiLanManager();
                        }
                    }
                }
                return instance;
            }   
        }

        Dictionary<string,string> _lanDict=new Dictionary<string, string>();
        private MutiLanManager()
        {
            try
            {
                // Any load failure leaves both collections empty, so every lookup falls back to
                // returning its key.
                itemList = new XMLSerializeOpt<List<LanguageItem>>().Deserialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZH_CN.xml"));
                foreach (var item in itemList)
                {
                    // Keys must be unique; a duplicate or null key throws here, the catch swallows
                    // it, and only entries before it stay in the dictionary while ItemList keeps
                    // the whole file.
                    _lanDict.Add(item.Key,item.Value);
                }
            }
            catch (Exception)
            {
                
            }
        }

        public string this[string key]
        {
            get
            {
                if(_lanDict.ContainsKey(key))return _lanDict[key];
                else
                {
                    // An untranslated key is shown as-is, e.g. "Save" yields "Save".
                    return key;
                }
            }
        } 
    }
}
