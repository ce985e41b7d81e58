/*
 * Extension helpers for hex text, big-endian 16-bit reads and MD5 checksums over byte data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace MultiGas.Common
{
    public static class Extensions
    {
        /// <summary>
        /// 转换为16进制字符串
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string ToHexStr(this IEnumerable<byte> data, bool addSpace = true)
        {
            // Each byte becomes two uppercase hex digits, so {0x0A, 0xFF} gives "0A FF", or "0AFF"
            // when addSpace is false.
            var result = data.Select(d => d.ToString("X2")).ToList();
            return string.Join(addSpace ? " " : "", result);
        }

        /// <summary>
        /// 转换为字节数组
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static byte[] ToHexBytes(this string source)
        {
            try
            {
                // An odd length is padded with a leading zero, so "ABC" becomes "0ABC" and yields
                // {0x0A, 0xBC}. Non-hex text or a null source is caught and returns null.
                if (source.Length % 2 != 0)
                    source = "0" + source;
                byte[] result = new byte[source.Length / 2];
                for (int i = 0; i < source.Length / 2; i++)
                {
                    result[i] = Convert.ToByte(source.Substring(2 * i, 2), 16);
                }
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 从字节数据中获取16位短整形数据 大端 高byte在前
        /// </summary>
        /// <param name="data"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static short ToShortBig(this byte[] data, int offset)
        {
            // Returns 0 when the two bytes would run past the end. Otherwise the high byte comes
            // first and the cast keeps the sign, so {0xFF, 0xFE} at offset 0 gives -2.
            if (offset + 1 >= data.Length)
                return 0;
            return (short)((data[offset] << 8) | (data[offset + 1]));
        }

        /// <summary>
        /// 计算MD5
        /// </summary>
        public static byte[] ComputeMd5(this byte[] data)
        {
            using (MD5 md5 = MD5.Create())
                return md5.ComputeHash(data);
        }

        /// <summary>
        /// 在末尾追加数据的MD5
        /// </summary>
        public static void AppendMd5(this List<byte> data)
        {
            // Hashes a snapshot of the current contents and then appends the 16-byte digest, so
            // the checksum covers only the data before it.
            data.AddRange(data.ToArray().ComputeMd5());
        }
    }
}
