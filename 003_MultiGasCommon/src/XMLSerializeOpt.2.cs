using System;
using System.IO;
using System.Xml.Serialization;

namespace MultiGas.Common
{
    /// <summary>
    /// XML序列化操作类
    /// </summary>
    /// <typeparam name="T">类名</typeparam>
    public class XMLSerializeOpt<T>
    {
        /// <summary>
        /// 对象实例化
        /// </summary>
        /// <param name="xmlFile">Xml文件</param>
        public T Deserialize(string xmlFile)
        {
            T t =default(T);

            FileStream fs = null;

            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(T));
                fs = new FileStream(xmlFile, FileMode.Open, FileAccess.Read);
                t= (T)xs.Deserialize(fs);
                fs.Close();
            }
            catch(Exception){
                if(fs!=null)     fs.Close();
            }

            return t;
        }

        /// <summary>
        /// 将对象序列化并保存在XML文件中
        /// </summary>
        /// <param name="cls">想要保存的对象</param>
        /// <param name="xmlFile">XML文件</param>
        public bool Serialize(T cls,string xmlFile)
        {
            bool ret = false ;

            if (cls == null) throw new Exception("参数错误");

            FileStream fs = null ; 

            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(T));
                fs = new FileStream(xmlFile, FileMode.Create, FileAccess.Write);
                xs.Serialize(fs, cls);
                fs.Close();
                ret = true ;
            }
            catch (Exception)
            {
                if(fs!=null)    fs.Close();
            }

            return ret;
        }
    }
}
