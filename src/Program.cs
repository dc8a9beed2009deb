using System;
using System.IO;
using System.Windows.Forms;
using ClassiNy2.Config;

namespace ClassiNy2
{
    internal static class Program
    {
        /// <summary>
        /// アプリケーションのエントリポイント。起動フォルダの ClassiNy.ini を読み込んでからメインフォームを開く。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ConfigManager.Load(Path.Combine(Application.StartupPath, "ClassiNy.ini"));
            Application.Run(new FormMain());
        }
    }
}
