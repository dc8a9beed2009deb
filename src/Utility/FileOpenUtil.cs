/*
 * Opens a folder in a file manager: the configured program when the settings enable it and its
 * file exists, otherwise Explorer. A missing folder shows an error box and opens nothing.
 */
using System.Windows.Forms;
using ClassiNy2.Config;
using System.IO;
using System.Diagnostics;

namespace ClassiNy2.Utility
{
    public static class FileOpenUtil
    {
        public static void OpenFolder(string folderPath)
        {
            // フォルダが無い場合はリターン
            if (!Directory.Exists(folderPath))
            {
                MessageBox.Show("フォルダが存在しないため、開けません…", "ClassiNy2", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // OtherFiler の取得とチェック
            string otherFiler = ConfigManager.Current.FilerProg;
            // FilerProg is ignored unless OtherFiler is on; blanking it makes the check below fall
            // through to Explorer.
            otherFiler = ConfigManager.Current.OtherFiler ? otherFiler : "";

            if (!string.IsNullOrWhiteSpace(otherFiler) && File.Exists(otherFiler))
            {
                try
                {
                    // The folder is quoted so a path with spaces arrives as one argument; any
                    // exception from starting the configured program drops through to the Explorer
                    // launch.
                    Process.Start(
                        new ProcessStartInfo
                        {
                            FileName = otherFiler,
                            Arguments = "\"" + folderPath + "\"",
                            UseShellExecute = true
                        }
                    );
                    return;
                }
                catch
                {
                    // 起動失敗時は既定のファイラにフォールバック
                }
            }

            // 既定のファイラ
            Process.Start(
                new ProcessStartInfo
                {
                    FileName = "explorer.exe",
                    Arguments = "\"" + folderPath + "\"",
                    UseShellExecute = true
                }
            );
        }
    }
}
