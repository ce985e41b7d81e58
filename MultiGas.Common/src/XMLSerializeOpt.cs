/*
 * Reads and writes objects of type T as XML files with XmlSerializer. Failures do not throw:
 * Deserialize returns default(T) and Serialize returns false. A null object passed to Serialize
 * throws before the file is touched.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace MultiGas.Common
{
    /// <summary>
    /// XML序列化操作类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class XMLSerializeOpt<T>
    {
        /// <summary>
        /// 将数据从Xml文件中反序列化
        /// </summary>
        /// <param name="xmlFile">xml文件名</param>
        public T Deserialize(string xmlFile)
        {
            T result = default(T);
            FileStream fs = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                // A missing or locked file throws here and ends as default(T).
                fs = new FileStream(xmlFile, FileMode.Open, FileAccess.Read);
                // DTDs are ignored and no resolver is set, so DOCTYPE declarations are skipped and
                // no external resource is loaded while reading.
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                using (XmlReader reader = XmlReader.Create(fs, settings))
                {
                    // Malformed XML or a root element that does not match T throws here and also
                    // ends as default(T).
                    result = (T)serializer.Deserialize(reader);
                }
                fs.Close();
            }
            catch (Exception)
            {
                if (fs != null)
                    fs.Close();
            }
            return result;
        }

        /// <summary>
        /// 将数据序列化到Xml文件中
        /// </summary>
        /// <param name="cls">T 实体类</param>
        /// <param name="xmlFile">要序列化的文件 </param>
        /// <returns></returns>
        public bool Serialize(T cls,string xmlFile)
        {
            bool result = false;
            if (cls == null)
                throw new Exception("参数错误");
            FileStream fs = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                // FileMode.Create truncates an existing file before writing. The writer uses the
                // XmlSerializer defaults, not the reader settings above.
                fs = new FileStream(xmlFile, FileMode.Create, FileAccess.Write);
                serializer.Serialize(fs,cls);
                fs.Close();
                result = true;
            }
            catch (Exception)
            {
                if (fs != null)
                    fs.Close();
            }
            return result;
        }

    }
}
