using System;
using System.Text;
using System.IO;

namespace MultiGas.Common
{
    /// <summary>
    /// 日志记录类
    /// </summary>
    public class AppLog
    {
        /// <summary>
        /// 写入日志文件
        /// </summary>
        /// <param name="content">日志内容</param>
        public static void Write(string content)
        {
            try
            {
                string logDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
                if (!Directory.Exists(logDir)) Directory.CreateDirectory(logDir);
                StreamWriter sw = new StreamWriter(Path.Combine(logDir, DateTime.Now.ToString("yyyyMMdd") + ".log"), true, Encoding.UTF8);
                sw.WriteLine(DateTime.Now.ToShortTimeString() + "\t" + content);
                sw.WriteLine("------------------------------------------------------------------------------");
                sw.Close();
            }
            catch { }
        }

        /// <summary>
        /// 写入日志文件
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <param name="lines">字符串数组</param>
        public static void Write(string fileName,string[] lines)
        {
            try
            {
                string logDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
                if (!Directory.Exists(logDir)) Directory.CreateDirectory(logDir);
                StreamWriter sw = new StreamWriter(Path.Combine(logDir, fileName + DateTime.Now.ToString("yyyyMMdd") + ".log"), true, Encoding.UTF8);
                foreach (string line in lines)
                    sw.WriteLine(line);
                sw.WriteLine("------------------------------------------------------------------------------");
                sw.Close();
            }
            catch { }
        }
    }
}
