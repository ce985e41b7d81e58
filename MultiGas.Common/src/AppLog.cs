/*
 * Appends timestamped text to a per-day UTF-8 log file in a log folder beside the application. It
 * also holds the process-wide English-version flag that the language lookup reads. Both write
 * methods create the folder when it is missing and swallow every exception, so logging never fails
 * the caller.
 */
using System;
using System.Text;
using System.IO;

namespace MultiGas.Common
{
    public class AppLog
    {
        /// <summary>
        /// 是否是英文版
        /// </summary>
        public static bool IsEnVer = false;
        /// <summary>
        /// 公用的日志记录类
        /// </summary>
        /// <param name="content">记录的内容</param>
        public static void Write(string content)
        {
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                // The file name is the eight-digit current date, so each day starts a new file,
                // and append mode keeps the earlier entries of that day.
                StreamWriter writer = new StreamWriter(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"), true, Encoding.UTF8);
                writer.WriteLine(DateTime.Now.ToShortTimeString() + "\t" + content);
                writer.WriteLine("------------------------------------------------------------------------------");
                writer.Close();
            }
            catch
            { }
        }

        public static void Write(string fileName,string[] lines)
        {
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                // The caller's name is put in front of the date, so fileName "comm" writes to comm
                // plus the eight-digit date with .log, apart from the main daily log.
                StreamWriter writer = new StreamWriter(Path.Combine(dir, fileName+ DateTime.Now.ToString("yyyyMMdd") + ".log"), true, Encoding.UTF8);
                foreach (var item in lines)
                    writer.WriteLine(item);
                writer.WriteLine("------------------------------------------------------------------------------");
                writer.Close();
            }
            catch
            { }
        }
    }
}
