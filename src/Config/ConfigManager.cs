/*
 * Keeps the program's settings and its sorting-condition lists in shared static state, and moves
 * the settings between that state and an INI file. Load opens the file and keeps the reader for
 * its private ReadInt and ReadBool helpers. It then fills Current key by key, with defaults for
 * missing or unreadable values. Save rebuilds the whole file from Current as CRLF-joined lines in
 * code page 932 and reports success as a bool. CondList and CondListUndo form a one-step undo
 * through BackupConditionList and UndoConditionList.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ClassiNy2.Config
{
    /// <summary>設定ファイルと振り分け条件の読み書きを管理する</summary>
    public static class ConfigManager
    {
        /// <summary>
        /// Set by Load and used by the private read helpers, which assume Load has already run.
        /// </summary>
        private static IniFile? iniFile;

        /// <summary>アプリケーション設定</summary>
        public static Models.ConfigData Current { get; private set; } = new Models.ConfigData();

        /// <summary>振り分け条件リスト</summary>
        public static List<string> CondList { get; set; } = new List<string>();

        /// <summary>振り分け条件リストのバックアップ</summary>
        public static List<string> CondListUndo { get; set; } = new List<string>();

        /// <summary>インポート中フラグ</summary>
        public static bool ExecImp { get; set; } = false;

        /// <summary>インポートが指示されたか</summary>
        public static bool ImpFlag { get; set; } = false;

        #region INI 読み込み/書き込み

        /// <summary>INIファイルから設定を読み込む</summary>
        /// <param name="iniPath">INIファイルパス</param>
        public static void Load(string iniPath)
        {
            // Each Load replaces the reader, so later helper reads use the newest file.
            iniFile = new IniFile(iniPath);

            // パス設定
            Current.SourceFolders.Clear();
            // The list is cleared first so a repeated Load does not append to it. The Source key
            // is both the chosen folder and the first list entry, and an empty value adds nothing.
            var source = iniFile.Read("Path", "Source", "");
            Current.SourceFolder = source;
            if (!string.IsNullOrEmpty(source))
                Current.SourceFolders.Add(source);
            // Source1 to Source19 are appended only when non-empty, so gaps in the file close up
            // in the list.
            for (int i = 1; i < AppConstants.SRC_FOLDERS_MAX; i++)
            {
                var s = iniFile.Read("Path", "Source" + i, "");
                if (!string.IsNullOrEmpty(s))
                    Current.SourceFolders.Add(s);
            }

            // Export and import paths are stored by slot index 0 to 9 and kept even when empty.
            for (int i = 0; i < AppConstants.EXPIMP_FILE_MAX; i++)
            {
                Current.ExpFiles[i] = iniFile.Read("Path", "ExpFile" + i, "");
                Current.ImpFiles[i] = iniFile.Read("Path", "ImpFile" + i, "");
            }

            // ReadInt falls back to the given default when a key is missing or not an integer,
            // rather than failing the load.
            Current.FormWidth = ReadInt("Size", "FormWidth", 0);
            Current.FormHeight = ReadInt("Size", "FormHeight", 0);
            Current.FormLeft = ReadInt("Size", "FormLeft", 10);
            Current.FormTop = ReadInt("Size", "FormTop", 10);
            Current.ListWidth[0] = ReadInt("Size", "ListWidth0", 80);
            Current.ListWidth[1] = ReadInt("Size", "ListWidth1", 140);
            Current.ListWidth[2] = ReadInt("Size", "ListWidth2", 90);
            Current.ListWidth[3] = ReadInt("Size", "ListWidth3", 140);

            Current.ReportWidth = ReadInt("Size", "ReportWidth", 0);
            Current.ReportHeight = ReadInt("Size", "ReportHeight", 0);
            Current.ReportLeft = ReadInt("Size", "ReportLeft", 50);
            Current.ReportTop = ReadInt("Size", "ReportTop", 50);
            // Report column widths are stored under ReportListWidth keys, the same names Save
            // writes.
            Current.ReportColumnWidth0 = ReadInt("Size", "ReportListWidth0", 80);
            Current.ReportColumnWidth1 = ReadInt("Size", "ReportListWidth1", 150);
            Current.ReportColumnWidth2 = ReadInt("Size", "ReportListWidth2", 120);
            Current.ReportColumnWidth3 = ReadInt("Size", "ReportListWidth3", 200);
            Current.ReportColumnWidth4 = ReadInt("Size", "ReportListWidth4", 120);

            Current.HistoryWidth = ReadInt("Size", "HistoryWidth", 0);
            Current.HistoryHeight = ReadInt("Size", "HistoryHeight", 0);
            Current.HistoryLeft = ReadInt("Size", "HistoryLeft", 100);
            Current.HistoryTop = ReadInt("Size", "HistoryTop", 100);
            Current.HistoryColumnWidth0 = ReadInt("Size", "HistoryListWidth0", 80);
            Current.HistoryColumnWidth1 = ReadInt("Size", "HistoryListWidth1", 180);
            Current.HistoryColumnWidth2 = ReadInt("Size", "HistoryListWidth2", 120);
            Current.HistoryColumnWidth3 = ReadInt("Size", "HistoryListWidth3", 200);
            Current.HistoryColumnWidth4 = ReadInt("Size", "HistoryListWidth4", 200);
            Current.HistoryColumnWidth5 = ReadInt("Size", "HistoryListWidth5", 120);

            // 振り分け条件
            Current.SameName0 = ReadInt("Condition", "SameName0", 1);
            // Values of 3 or more fall back to 1; SameName1 below follows the same rule.
            if (Current.SameName0 >= 3) Current.SameName0 = 1;
            Current.SameName1 = ReadInt("Condition", "SameName1", 1);
            if (Current.SameName1 >= 3) Current.SameName1 = 1;
            // ReadBool without a default treats anything but "1", including a missing key, as
            // false.
            Current.NotExe = ReadBool("Condition", "NotExe");
            Current.NotDouble = ReadBool("Condition", "NotDouble");
            Current.NotClass = ReadBool("Condition", "NotClass");
            Current.DoubtFolder = iniFile.Read("Condition", "DoubtFolder", "");
            Current.NgKeyword = iniFile.Read("Condition", "NgKeyword", "");
            Current.NotIncomplete = ReadBool("Condition", "NotIncomplete");

            Current.CycleExec = ReadBool("Condition", "CycleExec");
            Current.CycleExecTime = ReadInt("Condition", "CycleExecTime", 1);
            // The three-argument ReadBool passes its default as "1" or "0", so a missing key
            // returns that default.
            Current.DustBox = ReadBool("Condition", "DustBox", true);
            Current.StartMin = ReadBool("Condition", "StartMin");
            // ExecAll and ImpIndex are kept in the Path section, where Save writes them too.
            Current.ExecAll = ReadBool("Path", "ExecAll", true);
            Current.ImpIndex = ReadInt("Path", "ImpIndex", 0);

            Current.ArchiveAlarm = ReadBool("Condition", "ArchiveAlarm", true);
            Current.FileComp = ReadBool("Condition", "FileComp");
            Current.HistDel = ReadBool("Condition", "HistDel");
            Current.HistMax = ReadInt("Condition", "HistMax", 5);

            Current.Ny = ReadBool("Condition", "Ny");
            Current.NyFolder = iniFile.Read("Condition", "NyFolder", "");
            Current.FileUsing = ReadBool("Condition", "FileUsing", true);
            Current.MakeFolder = ReadBool("Condition", "MakeFolder");
            // OtherFiler is stored under the key "Filer", matching Save.
            Current.OtherFiler = ReadBool("Condition", "Filer");
            Current.FilerProg = iniFile.Read("Condition", "FilerProg", "");
            Current.ExecChkBox = ReadBool("Condition", "ExecChkBox");
            Current.ReadOnly = ReadBool("Condition", "ReadOnly");
            Current.StartUp = ReadBool("Condition", "StartUp");
            Current.DelDailyBk = ReadBool("Condition", "DelDailyBk");
            Current.DailyBkMax = ReadInt("Condition", "DailyBkMax", 30);
            Current.ShowCondTooltip = ReadBool("Condition", "ShowCondTooltip");

            // バージョン情報
            Current.ClassiNyVer = iniFile.Read("Version", "ClassiNyVer", "");

            // ウィンドウ位置
            Current.HwndTop = ReadBool("WindowPos", "HwndTop");

            // 拡張子変更
            for (int i = 0; i < AppConstants.EXT_CHANGE_MAX; i++)
            {
                var before = iniFile.Read("ExtChange", "ExtBefore" + i, "");
                var after = iniFile.Read("ExtChange", "ExtAfter" + i, "");
                // A pair is taken only when its two sides differ; equal pairs, including two empty
                // ones, leave that slot's current values in place.
                if (before != after)
                {
                    Current.ExtBefore[i] = before;
                    Current.ExtAfter[i] = after;
                }
            }
        }

        /// <summary>設定を INI ファイルに保存する</summary>
        /// <param name="iniPath">INIファイルパス</param>
        /// <returns>保存成功なら <c>true</c></returns>
        public static bool Save(string iniPath)
        {
            // Any exception while building or writing, including one from reading the version or
            // getting the encoding, ends in false.
            try
            {
                // Sections are written in a fixed order (Path, Size, Condition, Version,
                // WindowPos, ExtChange), each followed by an empty line except the last.
                var sb = new List<string>();

                // パス設定
                sb.Add("[Path]");
                // "Source" is the chosen folder, which FormMain keeps first in SourceFolders, and
                // Source{i} is SourceFolders[i], so Load rebuilds the same list in the same order.
                sb.Add("Source=" + Current.SourceFolder);
                sb.Add($"ImpIndex={Current.ImpIndex}");

                // Slots beyond the list are written as empty keys, so every Source1 to Source19
                // line is rewritten and removed entries come back empty on the next Load.
                for (int i = 1; i < AppConstants.SRC_FOLDERS_MAX; i++)
                {
                    var val = i < Current.SourceFolders.Count ? Current.SourceFolders[i] : "";
                    sb.Add($"Source{i}={val}");
                }

                // The length checks write empty values for any slot an array does not have, so all
                // ten keys are always written.
                for (int i = 0; i < AppConstants.EXPIMP_FILE_MAX; i++)
                {
                    var val = i < Current.ExpFiles.Length ? Current.ExpFiles[i] : "";
                    sb.Add($"ExpFile{i}={val}");
                }
                for (int i = 0; i < AppConstants.EXPIMP_FILE_MAX; i++)
                {
                    var val = i < Current.ImpFiles.Length ? Current.ImpFiles[i] : "";
                    sb.Add($"ImpFile{i}={val}");
                }

                sb.Add("ExecAll=" + Bool01(Current.ExecAll));
                sb.Add("");

                sb.Add("[Size]");
                sb.Add($"FormWidth={Current.FormWidth}");
                sb.Add($"FormHeight={Current.FormHeight}");
                sb.Add($"FormLeft={Current.FormLeft}");
                sb.Add($"FormTop={Current.FormTop}");
                sb.Add($"ListWidth0={Current.ListWidth[0]}");
                sb.Add($"ListWidth1={Current.ListWidth[1]}");
                sb.Add($"ListWidth2={Current.ListWidth[2]}");
                sb.Add($"ListWidth3={Current.ListWidth[3]}");
                sb.Add("");

                sb.Add($"ReportWidth={Current.ReportWidth}");
                sb.Add($"ReportHeight={Current.ReportHeight}");
                sb.Add($"ReportLeft={Current.ReportLeft}");
                sb.Add($"ReportTop={Current.ReportTop}");
                sb.Add($"ReportListWidth0={Current.ReportColumnWidth0}");
                sb.Add($"ReportListWidth1={Current.ReportColumnWidth1}");
                sb.Add($"ReportListWidth2={Current.ReportColumnWidth2}");
                sb.Add($"ReportListWidth3={Current.ReportColumnWidth3}");
                sb.Add($"ReportListWidth4={Current.ReportColumnWidth4}");
                sb.Add("");

                sb.Add($"HistoryWidth={Current.HistoryWidth}");
                sb.Add($"HistoryHeight={Current.HistoryHeight}");
                sb.Add($"HistoryLeft={Current.HistoryLeft}");
                sb.Add($"HistoryTop={Current.HistoryTop}");
                sb.Add($"HistoryListWidth0={Current.HistoryColumnWidth0}");
                sb.Add($"HistoryListWidth1={Current.HistoryColumnWidth1}");
                sb.Add($"HistoryListWidth2={Current.HistoryColumnWidth2}");
                sb.Add($"HistoryListWidth3={Current.HistoryColumnWidth3}");
                sb.Add($"HistoryListWidth4={Current.HistoryColumnWidth4}");
                sb.Add($"HistoryListWidth5={Current.HistoryColumnWidth5}");
                sb.Add("");

                sb.Add("[Condition]");
                sb.Add($"SameName0={Current.SameName0}");
                sb.Add($"SameName1={Current.SameName1}");
                sb.Add("NotExe=" + Bool01(Current.NotExe));
                sb.Add("NotDouble=" + Bool01(Current.NotDouble));
                sb.Add("NotClass=" + Bool01(Current.NotClass));
                sb.Add("DoubtFolder=" + Current.DoubtFolder);
                sb.Add("NgKeyword=" + Current.NgKeyword);
                sb.Add("NotIncomplete=" + Bool01(Current.NotIncomplete));
                sb.Add("CycleExec=" + Bool01(Current.CycleExec));
                sb.Add($"CycleExecTime={Current.CycleExecTime}");
                sb.Add("DustBox=" + Bool01(Current.DustBox));
                sb.Add("StartMin=" + Bool01(Current.StartMin));
                sb.Add("ArchiveAlarm=" + Bool01(Current.ArchiveAlarm));
                sb.Add("FileComp=" + Bool01(Current.FileComp));
                sb.Add("HistDel=" + Bool01(Current.HistDel));
                sb.Add($"HistMax={Current.HistMax}");
                sb.Add("Ny=" + Bool01(Current.Ny));
                sb.Add("NyFolder=" + Current.NyFolder);
                sb.Add("FileUsing=" + Bool01(Current.FileUsing));
                sb.Add("MakeFolder=" + Bool01(Current.MakeFolder));
                sb.Add("Filer=" + Bool01(Current.OtherFiler));
                sb.Add("FilerProg=" + Current.FilerProg);
                sb.Add("ExecChkBox=" + Bool01(Current.ExecChkBox));
                sb.Add("ReadOnly=" + Bool01(Current.ReadOnly));
                sb.Add("StartUp=" + Bool01(Current.StartUp));
                sb.Add("DelDailyBk=" + Bool01(Current.DelDailyBk));
                sb.Add($"DailyBkMax={Current.DailyBkMax}");
                sb.Add("ShowCondTooltip=" + Bool01(Current.ShowCondTooltip));
                sb.Add("");

                // The stored version string gets the program name as prefix; Load reads it back as
                // it stands.
                var ver = System.Diagnostics.FileVersionInfo.GetVersionInfo(
                    System.Windows.Forms.Application.ExecutablePath);
                sb.Add("[Version]");
                sb.Add("ClassiNyVer=ClassiNy2 " + ver.ProductVersion);
                sb.Add("");

                sb.Add("[WindowPos]");
                sb.Add("HwndTop=" + Bool01(Current.HwndTop));
                sb.Add("");

                sb.Add("[ExtChange]");
                for (int i = 0; i < AppConstants.EXT_CHANGE_MAX; i++)
                {
                    var val = i < Current.ExtBefore.Length ? Current.ExtBefore[i] : "";
                    sb.Add($"ExtBefore{i}={val}");
                }
                for (int i = 0; i < AppConstants.EXT_CHANGE_MAX; i++)
                {
                    var val = i < Current.ExtAfter.Length ? Current.ExtAfter[i] : "";
                    sb.Add($"ExtAfter{i}={val}");
                }

                // The lines are joined with CRLF and written in code page 932 (Shift_JIS) through
                // FileUtil.SafeWriteFile, whose bool result becomes the return value.
                var content = string.Join("\r\n", sb);
                var ok = Logic.FileUtil.SafeWriteFile(iniPath, content,
                    Encoding.GetEncoding(932));
                // Only after a successful write is a leftover .bak file beside the INI deleted.
                if (ok)
                {
                    // 成功したらバックアップを消す
                    var bakPath = iniPath + ".bak";
                    if (File.Exists(bakPath)) File.Delete(bakPath);
                }
                return ok;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>条件リスト(CondList)の変更前バックアップを取る</summary>
        public static void BackupConditionList()
        {
            // ToList builds a new list, so later edits to CondList do not reach the backup.
            CondListUndo = CondList.ToList();
        }

        /// <summary>条件リスト(CondList)を変更前に戻す</summary>
        public static void UndoConditionList()
        {
            // Copies again instead of sharing the backup list, so the same snapshot can be
            // restored more than once.
            CondList = CondListUndo.ToList();
        }

        /// <summary>起動ディレクトリの ClassiNy.ini に設定を保存する</summary>
        public static void SaveIni()
        {
            // The file lives in the folder the executable starts from; the result of Save is not
            // checked here.
            var iniPath = Path.Combine(System.Windows.Forms.Application.StartupPath,
                "ClassiNy.ini");
            Save(iniPath);
        }

        #endregion

        #region ヘルパー

        private static int ReadInt(string section, string key, int def)
        {
            // The default is passed as text, so a missing key parses back to it.
            var val = iniFile!.Read(section, key, def.ToString());
            return int.TryParse(val, out var result) ? result : def;
        }

        private static bool ReadBool(string section, string key)
        {
            return iniFile!.Read(section, key, "0") == "1";
        }

        /// <summary>
        /// Produces the "1"/"0" form that both ReadBool overloads test for.
        /// </summary>
        private static string Bool01(bool value)
        {
            return value ? "1" : "0";
        }

        /// <summary>
        /// Same test as the two-argument ReadBool, but a missing key returns def.
        /// </summary>
        private static bool ReadBool(string section, string key, bool def)
        {
            return iniFile!.Read(section, key, def ? "1" : "0") == "1";
        }

        #endregion
    }
}
