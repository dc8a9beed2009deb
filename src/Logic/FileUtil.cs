/*
 * File helpers. IsFileLocked opens the file exclusively and retries once. Delete sends the path to
 * the Recycle Bin through shell32's SHFileOperation when ConfigManager.Current.DustBox is on, and
 * otherwise deletes it directly. SafeWriteFile writes a .tmp file first, then moves it onto or
 * replaces the target, keeping the previous version as .bak. Delete discards every failure, while
 * SafeWriteFile reports one in a message box and returns false.
 */
using System;
using System.Runtime.InteropServices;
using ClassiNy2.Config;

namespace ClassiNy2.Logic
{
    public static class FileUtil
    {
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        static extern int SHFileOperation(ref SHFILEOPSTRUCT FileOp);

        /// <summary>
        /// These are Win32 values: FO_DELETE selects a delete operation. The three flags are OR-ed
        /// into fFlags as 0x0004 | 0x0010 | 0x0040 = 0x0054, which fits in its short.
        /// </summary>
        const int FO_DELETE = 0x0003;
        const int FOF_SILENT = 0x0004;
        const int FOF_NOCONFIRMATION = 0x0010;
        const int FOF_ALLOWUNDO = 0x0040;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            [MarshalAs(UnmanagedType.U4)] public int wFunc;
            public string pFrom;
            public string pTo;
            public short fFlags;
            [MarshalAs(UnmanagedType.Bool)] public bool fAnyOperationsAborted;
            public IntPtr hNameMappings;
            public string lpszProgressTitle;
        }

        /// <summary>
        /// ファイルが他プロセスから使用中かを非破壊的に判定する
        /// （FileShare.None で開こうとして IOException なら使用中）。
        /// </summary>
        public static bool IsFileLocked(string path)
        {
            if (!IsLockedCore(path))
            {
                return false;
            }

            // 一時的な誤検知を避けるため、30ms 待って 1 回再判定する。
            System.Threading.Thread.Sleep(30);
            // The result is true only when the file is seen locked twice, 30 ms apart. A lock
            // released within that pause counts as unlocked.
            return IsLockedCore(path);
        }

        private static bool IsLockedCore(string path)
        {
            try
            {
                // A missing file or folder also throws an IOException subclass here, so a
                // nonexistent path is reported as locked.
                using (var stream = new System.IO.FileStream(path,
                    System.IO.FileMode.Open,
                    System.IO.FileAccess.Read,
                    System.IO.FileShare.None))
                {
                    return false;
                }
            }
            catch (System.IO.IOException)
            {
                // 使用中（ロック）の典型
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return true;
            }
        }

        /// <summary>
        /// ファイル削除メソッド。
        /// 設定項目・DustBoxに応じてゴミ箱に移動、または直接削除を行う。
        /// </summary>
        public static void Delete(string path)
        {
            // Any exception, including one from the Recycle Bin call, is swallowed, so callers
            // cannot tell whether the path was removed. In direct mode, a path that exists as
            // neither file nor folder does nothing.
            try
            {
                if (ConfigManager.Current.DustBox)
                {
                    DeleteToRecycleBin(path);
                }
                else if (System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.Delete(path, true);
                }
                else if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }
            }
            catch
            {
                // 削除失敗は無視する
            }
        }

        /// <summary>
        /// SHFileOperation を使い適切にゴミ箱へ移動します。
        /// </summary>
        public static void DeleteToRecycleBin(string path)
        {
            // hwnd stays zero and pTo stays null, since a delete does not use them. FOF_ALLOWUNDO
            // is what sends items to the Recycle Bin instead of removing them.
            SHFILEOPSTRUCT s = new SHFILEOPSTRUCT
            {
                wFunc = FO_DELETE,
                // パスの後ろに NULL を 2 つ付けて終端する
                pFrom = path + '\0' + '\0',
                fFlags = FOF_SILENT | FOF_NOCONFIRMATION | FOF_ALLOWUNDO
            };
            SHFileOperation(ref s);
        }

        /// <summary>
        /// 破壊を防ぐ安全な上書き保存（一時ファイル → Move / Replace の2段階）。
        /// </summary>
        public static bool SafeWriteFile(string targetPath, string content, System.Text.Encoding encoding)
        {
            // Sibling names are fixed: saving "list.csv" uses "list.csv.tmp" and "list.csv.bak". A
            // leftover .tmp is overwritten by WriteAllText.
            string tempPath = targetPath + ".tmp";
            string backupPath = targetPath + ".bak";

            try
            {
                // 1. 安全のため、まず一時ファイルに書き込む
                System.IO.File.WriteAllText(tempPath, content, encoding);

                // 2. 旧ファイルが無い場合は、新規に出力（Move）
                if (!System.IO.File.Exists(targetPath))
                {
                    // A .bak from an earlier save is deleted when there is no current target to
                    // back up.
                    if (System.IO.File.Exists(backupPath))
                    {
                        System.IO.File.Delete(backupPath);
                    }
                    System.IO.File.Move(tempPath, targetPath);
                    return true;
                }

                // 3. 旧ファイルがある場合は、バックアップを取りながら上書き（Replace）
                System.IO.File.Replace(tempPath, targetPath, backupPath);
                return true;
            }
            catch (Exception ex)
            {
                // 書き込み・置換エラー時は処理を止め、旧ファイルを守る
                System.Windows.Forms.MessageBox.Show($"保存エラーが発生しました。\nファイル：{targetPath}\n\n{ex.Message}",
                    "ファイル保存エラー！",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                // The message box blocks until it is closed. A .tmp written before the failure
                // stays on disk until the next save overwrites it.
                return false;
            }
        }

        public static bool SafeWriteFile(string targetPath, string content)
        {
            // UTF8Encoding(false) writes no byte order mark.
            return SafeWriteFile(targetPath, content, new System.Text.UTF8Encoding(false));
        }
    }
}
