/*
 * Converts objects of type T to and from BinaryFormatter data, stored either in a file or in a
 * byte array. Each method catches its own failures and reports them through the return value
 * instead of throwing. Deserializing returns default(T), saving to a file returns false, and
 * converting to bytes returns null. Only a null object passed to either Serialize throws, and it
 * does so before any stream is opened.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace MultiGas.Common
{
    /// <summary>
    /// 二进制序列化操作类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class BinarySerializeOpt<T>
    {
        /// <summary>
        /// 反序列化 读取出内存对象
        /// </summary>
        public T Deserialize(string fileName)
        {
            T result = default(T);
            FileStream fs = null;
            try
            {
                // The file is opened read-only with FileShare.Read, so other readers may hold it
                // at the same time. A missing file, bad data or an object that does not cast to T
                // all end in the catch and yield default(T).
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                BinaryFormatter bf = new BinaryFormatter();
                result = (T)bf.Deserialize(fs);
                fs.Close();
            }
            catch
            {
                if (fs != null)
                    fs.Close();
            }
            return result;
        }

        /// <summary>
        /// 序列化操作 保存为文件
        /// </summary>
        public bool Serialize(T cls, string fileName)
        {
            bool result = false;
            if (cls == null)
                throw new Exception("参数错误");
            FileStream fs = null;
            try
            {
                // FileMode.Create truncates an existing file, so the file is already emptied if
                // serializing then fails and false is returned.
                fs = new FileStream(fileName, FileMode.Create);
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, cls);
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

        /// <summary>
        /// 反序列化 读取出内存对象
        /// </summary>
        public T Deserialize(byte[] data)
        {
            T result = default(T);
            MemoryStream ms = null;
            try
            {
                // A null array throws here and is caught, giving default(T).
                ms = new MemoryStream(data);
                BinaryFormatter bf = new BinaryFormatter();
                ms.Seek(0, SeekOrigin.Begin);
                result = (T)bf.Deserialize(ms);
                ms.Close();
            }
            catch
            {
                if (ms != null)
                    ms.Close();
            }
            return result;
        }

        /// <summary>
        /// 序列化操作 转换为二进制数组
        /// </summary>
        public byte[] Serialize(T cls)
        {
            byte[] result = null;
            if (cls == null)
                throw new Exception("参数错误");
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, cls);
                // ToArray copies the written bytes out before the stream is closed.
                result = ms.ToArray();
                ms.Close();
            }
            catch
            {
                if (ms != null)
                    ms.Close();
            }
            return result;
        }
    }
}
