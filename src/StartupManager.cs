/*
 * Adds, removes or checks a shortcut named ClassiNy2.lnk in the current user's Startup folder, so
 * that the running executable starts at sign-in. Each method rebuilds the same path on its own.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace ClassiNy2
{
    public static class StartupManager
    {
        // スタートアップにショートカットを作成
        public static void CreateStartupShortcut()
        {
            string shortcutPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Startup),
                "ClassiNy2.lnk");

            // EXEの場所
            string exePath = Process.GetCurrentProcess().MainModule.FileName;
            string exeDir = Path.GetDirectoryName(exePath);

            // The shortcut is made through the WScript.Shell COM object, using late binding via
            // dynamic; Save writes the .lnk file to disk.
            dynamic shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell"));
            dynamic link = shell.CreateShortcut(shortcutPath);

            link.TargetPath = exePath;
            // The working directory is set to the executable's folder, so relative paths resolve
            // there when it starts at sign-in.
            link.WorkingDirectory = exeDir;
            link.Save();
        }

        // スタートアップから削除
        public static void RemoveStartupShortcut()
        {
            string shortcutPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Startup),
                "ClassiNy2.lnk");

            if (File.Exists(shortcutPath))
                File.Delete(shortcutPath);
        }

        // 登録状態をチェック
        public static bool IsRegistered()
        {
            string shortcutPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Startup),
                "ClassiNy2.lnk");

            // Only the file's presence counts as registered; its target is not checked.
            return File.Exists(shortcutPath);
        }
    }
}
