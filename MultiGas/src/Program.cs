/*
 * Starts the main form as a single instance after reading the IsEnVer setting into AppLog.
 */
using MultiGas.Common;
using System;
using System.Configuration;
using System.Windows.Forms;

namespace MultiGas
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点，只运行一个实例
        /// </summary>
        [STAThread]
        static void Main()
        {
            // A missing or unparsable setting leaves IsEnVer false.
            bool.TryParse(ConfigurationManager.AppSettings["IsEnVer"], out AppLog.IsEnVer);
            if (!MutexOpt.Create())
            {
                MessageBox.Show(MutiLanManager.Instance["程序已经在运行"]);
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
            // Release runs only after the form closes and Run returns.
            MutexOpt.Release();
        }
    }
}
