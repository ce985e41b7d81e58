using System;
using System.Linq;
using System.IO;

namespace MultiGas.Common
{
    /// <summary>
    /// 二进制序列化操作类
    /// </summary>
    /// <typeparam name="T">类名</typeparam>
    public class BinarySerializeOpt<T>
    {
        /// <summary>
        /// 对象实例化
        /// </summary>
        /// <param name="fileName">文件名称</param>
        public T Deserialize(string fileName)
        {
            T t = default(T);

            FileStream fs = null;

            try
            {
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter xs = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                t = (T)xs.Deserialize(fs);
                fs.Close();
            }
            catch
            {
                if(fs!=null)     fs.Close();
            }

            return t;
        }

        /// <summary>
        /// 将对象序列化并保存在文件中
        /// </summary>
        /// <param name="cls">想要保存的对象</param>
        /// <param name="fileName">文件名称</param>
        public bool Serialize(T cls, string fileName)
        {
            bool ret = false;

            if (cls == null) throw new Exception("参数错误");

            FileStream fs = null;

            try
            {
                fs = new FileStream(fileName, FileMode.Create);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter xs = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                xs.Serialize(fs, cls);
                fs.Close();
                ret = true;
            }
            catch
            {
                if (fs != null) fs.Close();
            }

            return ret;
        }

        /// <summary>
        /// 对象实例化
        /// </summary>
        /// <param name="data">字节数组</param>
        public T Deserialize(byte[] data)
        {
            T t = default(T);

            MemoryStream fs = null;

            try
            {
                fs = new MemoryStream(data);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter xs = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                fs.Seek(0, SeekOrigin.Begin);
                t = (T)xs.Deserialize(fs);
                fs.Close();
            }
            catch
            {
                if (fs != null) fs.Close();
            }

            return t;
        }

        /// <summary>
        /// 将对象序列化为字节数组
        /// </summary>
        /// <param name="cls">想要保存的对象</param>
        public byte[] Serialize(T cls)
        {
            byte[] byt = null;

            if (cls == null) throw new Exception("参数错误");

            MemoryStream fs = null;

            try
            {
                fs = new MemoryStream();
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter xs = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                xs.Serialize(fs, cls);
                byt = fs.ToArray();
                fs.Close();
            }
            catch
            {
                if (fs != null) fs.Close();
            }

            return byt;
        }
    }
}
