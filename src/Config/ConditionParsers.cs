/*
 * Converts the legacy text form of sorting conditions into ConditionEditData and supplies small
 * string helpers for that form. ParseOldFormat splits the key into keyword and set name. It then
 * reads cond2 as an optional check mark, a folder, flag characters, fixed-width detail blocks
 * through ParseDetailConditions and ParseLimit, and a trailing source folder. FromCondLines reads
 * a tab-separated variant instead. Both finish by splitting the keyword with GetKeyWord into
 * include and exclude lists, while the remaining helpers cut or clean such strings around '/',
 * '//', flag characters and trailing backslashes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClassiNy2.Models;

namespace ClassiNy2.Config
{
    /// <summary>振り分け条件変換</summary>
    public static class ConditionParsers
    {
        #region 条件文字列解析

        /// <summary>
        /// 旧形式の振り分け条件文字列を ConditionEditData に変換する
        /// </summary>
        /// <param name="key">転送条件文字列</param>
        /// <param name="cond2">補助条件文字列</param>
        /// <returns>解析された振り分け条件</returns>
        public static ConditionEditData ParseOldFormat(string key, string cond2)
        {
            var data = new ConditionEditData();

            // Key の解析（キーワード//セット名）
            var doubleSlashIdx = key.IndexOf("//");
            // Only the first "//" splits: "cat dog//Set1" gives keyword "cat dog" and set name
            // "Set1"; without it the set name is empty.
            if (doubleSlashIdx >= 0)
            {
                data.Keyword = key.Substring(0, doubleSlashIdx);
                data.SetName = key.Substring(doubleSlashIdx + 2);
            }
            else
            {
                data.Keyword = key;
                data.SetName = "";
            }

            // Cond2 の解析
            var rest = cond2;

            // ■チェック
            if (rest.Length > 0 && rest[0] == '\b')
            {
                data.Checked = true;
                rest = rest.Substring(1);
            }

            // 区切り文字を検出
            var delims = new[] { '*', '?', '|', '<', '>', '"',
                '\u0001', '\u0002', '\u0003', '\u0004', '\u0005', '\u0006',
                '\u0007', '\u0010', '\u0011', '\u0013', '\u0014', '\u0015',
                '\u0016', '\u0017', '\u0018', '\u0019', '"', '/' };

            // The folder ends at the first flag or detail marker; a folder name containing '*',
            // '?', '|', '<', '>', '"' or '/' would be cut short at that character.
            var delimIdx = rest.IndexOfAny(delims);
            // No flag or marker at all means the whole remainder is the folder and the flag part
            // is empty.
            if (delimIdx < 0)
                delimIdx = rest.Length;

            // 転送先フォルダ
            data.Folder = rest.Substring(0, delimIdx);

            // 残りのフラグ部分を解析
            var flags = rest.Substring(delimIdx);

            // Each flag is true if its character appears anywhere after the folder, so the order
            // of the flag characters does not matter.
            data.SubFolder = flags.Contains(">");
            data.IgnoreZenkaku = flags.Contains("*");
            data.IgnoreCase = flags.Contains("?");
            data.IncludeOr = flags.Contains("|");
            data.IgnoreKana = flags.Contains("\u0010");
            data.ExcludeOr = flags.Contains("\u0011");
            data.CompareMode = flags.Contains("\u0001");
            data.CopyExec = flags.Contains("\u0004");
            data.NoHistory = flags.Contains("\u0007");
            data.ExtChange = flags.Contains("\"");
            data.TargetFolder = flags.Contains("\u0003");
            data.FolderOnly = flags.Contains("\u0018");
            data.IsRegexMode = flags.Contains("\u0019");

            // 詳細条件
            ParseDetailConditions(flags, data);

            // 転送先フォルダ指定（ナビゲーション）
            var angleIdx = flags.IndexOf('<');
            var slashIdx = flags.IndexOf('/');
            // '<' wins over '/': it sets UseSourceFolder, while '/' restores a folder that is
            // stored but not used. Either way the folder runs from just after the marker to the
            // end of the string.
            if (angleIdx >= 0)
            {
                data.UseSourceFolder = true;
                data.SourceFolder = flags.Substring(angleIdx + 1);
            }
            else if (slashIdx >= 0)
            {
                data.UseSourceFolder = false;
                data.SourceFolder = flags.Substring(slashIdx + 1);
            }

            // キーワードの展開
            GetKeyWord(data.Keyword, out var keys, out var notKeys);
            data.IncludeKeywords = keys;
            data.ExcludeKeywords = notKeys;

            return data;
        }

        /// <summary>
        /// CondList の2行表記形式から ConditionEditData を生成する
        /// </summary>
        /// <param name="key">cond1 文字列</param>
        /// <param name="cond2">cond2 文字列（\t区切り）</param>
        /// <returns>解析された振り分け条件</returns>
        public static ConditionEditData FromCondLines(string key, string cond2)
        {
            var data = new ConditionEditData();

            // Key の解析
            var doubleSlashIdx = key.IndexOf("//");
            // Only SetName from this split survives; Keyword is replaced below by the first tab
            // field of cond2.
            if (doubleSlashIdx >= 0)
            {
                data.Keyword = key.Substring(0, doubleSlashIdx);
                data.SetName = key.Substring(doubleSlashIdx + 2);
            }
            else
            {
                data.Keyword = key;
                data.SetName = "";
            }

            // Cond2 はタブ区切り: キーワード\t転送先フォルダ\t取得元フォルダ
            var parts = cond2.Split('\t');
            // Example: "cat /dog" + tab + "D:\Out" gives keyword "cat /dog", folder "D:\Out" and,
            // with no third field, the default "＜基本＞".
            data.Keyword = parts.Length > 0 ? parts[0] : "";
            data.Folder = parts.Length > 1 ? parts[1] : "";

            var src = parts.Length > 2 ? parts[2] : "＜基本＞";
            // The placeholder "＜基本＞" maps to UseSourceFolder false and an empty SourceFolder; any
            // other third field becomes the source folder in use.
            data.UseSourceFolder = src != "＜基本＞";
            data.SourceFolder = data.UseSourceFolder ? src : "";

            // フラグ文字の判定
            data.IsRegexMode = data.Keyword.Contains("\u0019");
            data.IncludeOr = data.Keyword.Contains("\u0010");
            data.ExcludeOr = data.Keyword.Contains("\u0011");

            // キーワードの展開
            GetKeyWord(data.Keyword, out var keys, out var notKeys);
            data.IncludeKeywords = keys;
            data.ExcludeKeywords = notKeys;

            return data;
        }

        /// <summary>詳細条件（サイズ/日時/更新日の制限）を解析する</summary>
        private static void ParseDetailConditions(string flags, ConditionEditData data)
        {
            // ファイルサイズ1
            var sizeIdx = flags.IndexOf('\u0005');
            if (sizeIdx >= 0 && flags.Length >= sizeIdx + 8)
            {
                data.Size1.Enabled = flags[sizeIdx + 1] == '1';
                data.Size1.Size = int.Parse(flags.Substring(sizeIdx + 2, 4));
                data.Size1.Unit = flags[sizeIdx + 6] - '0';
                data.Size1.Compare = flags[sizeIdx + 7] - '0';
            }

            // ファイルサイズ2
            sizeIdx = flags.IndexOf('\u0006');
            if (sizeIdx >= 0 && flags.Length >= sizeIdx + 8)
            {
                data.Size2.Enabled = flags[sizeIdx + 1] == '1';
                data.Size2.Size = int.Parse(flags.Substring(sizeIdx + 2, 4));
                data.Size2.Unit = flags[sizeIdx + 6] - '0';
                data.Size2.Compare = flags[sizeIdx + 7] - '0';
            }

            // 日付フォルダ
            var dateIdx = flags.IndexOf('\u0013');
            // The date-folder block is 6 characters: marker, enabled digit, then one digit each
            // for year format, separator, month format and day format.
            if (dateIdx >= 0 && flags.Length >= dateIdx + 6)
            {
                data.TimestampFolder.Enabled = flags[dateIdx + 1] == '1';
                data.TimestampFolder.YFormat = flags[dateIdx + 2] - '0';
                data.TimestampFolder.Sep = flags[dateIdx + 3] - '0';
                data.TimestampFolder.MFormat = flags[dateIdx + 4] - '0';
                data.TimestampFolder.DFormat = flags[dateIdx + 5] - '0';
            }

            // フォルダ更新日/ファイル更新日の制限
            ParseLimit(flags, '\u0014', data.Limit1);
            // Each of the four limits has its own marker and may be in date or count form;
            // ParseLimit decides this per block.
            ParseLimit(flags, '\u0015', data.Limit2);
            ParseLimit(flags, '\u0016', data.Limit3);
            ParseLimit(flags, '\u0017', data.Limit4);
        }

        /// <summary>制限条件を解析する</summary>
        private static void ParseLimit(string flags, char marker,
            ConditionEditData.TimestampLimitCondition limit)
        {
            var idx = flags.IndexOf(marker);
            // A missing marker leaves the limit at its current values.
            if (idx < 0) return;

            // The character after the marker is the enabled flag; only '1' turns it on.
            limit.Enabled = flags[idx + 1] == '1';

            // Date mode is YYYYMMDD followed by a compare digit; the count form is a two-digit
            // number, a mode digit and a compare digit, so only the date form has a digit at
            // idx + 6.
            if (flags.Length > idx + 6 && char.IsDigit(flags[idx + 6]))
            {
                // 日付指定モード
                limit.Year = int.Parse(flags.Substring(idx + 2, 4));
                // Date form: year from idx + 2, month from idx + 6, day from idx + 8 and the
                // compare digit at idx + 10, eleven characters counted from the marker.
                limit.Month = int.Parse(flags.Substring(idx + 6, 2));
                limit.Day = int.Parse(flags.Substring(idx + 8, 2));
                limit.Compare = flags[idx + 10] - '0';
            }
            else
            {
                limit.Number = int.Parse(flags.Substring(idx + 2, 2));
                limit.Mode = flags[idx + 4] - '0';
                limit.Compare = flags[idx + 5] - '0';
            }
        }

        #endregion

        #region キーワード操作

        /// <summary>文字列から転送キーワードを取得する（分離）</summary>
        /// <param name="src">転送条件文字列</param>
        /// <param name="keys">取得キーワード</param>
        /// <param name="notKeys">除外キーワード</param>
        public static void GetKeyWord(string src, out List<string> keys, out List<string> notKeys)
        {
            keys = new List<string>();
            notKeys = new List<string>();

            // Null, empty or all-whitespace input gives two empty lists.
            if (string.IsNullOrWhiteSpace(src)) return;

            var work = src;

            // Example: cat "big dog" /mouse "/red fox" gives keys cat and big dog and excluded
            // keys mouse and red fox.
            while (work.Length > 0)
            {
                work = work.Trim();
                if (work.Length == 0) break;

                // A quoted token runs to the next quote and may contain spaces; with no closing
                // quote it takes the rest of the string. An empty pair of quotes adds an empty
                // keyword.
                if (work.StartsWith("\""))
                {
                    work = work.Substring(1);
                    var endQuote = work.IndexOf("\"");
                    string keyword;
                    if (endQuote < 0)
                    {
                        keyword = work;
                        work = "";
                    }
                    else
                    {
                        keyword = work.Substring(0, endQuote);
                        work = work.Substring(endQuote + 1);
                    }

                    // A slash just inside the opening quote also marks an excluded keyword.
                    if (keyword.StartsWith("/"))
                        notKeys.Add(keyword.Substring(1));
                    else
                        keys.Add(keyword);
                }
                else
                {
                    // Only an ASCII space ends an unquoted token; after Trim a space cannot sit at
                    // index 0, so a positive index means a real split.
                    var spaceIdx = work.IndexOf(' ');
                    string keyword;
                    if (spaceIdx > 0)
                    {
                        keyword = work.Substring(0, spaceIdx);
                        work = work.Substring(spaceIdx + 1);
                    }
                    else
                    {
                        keyword = work;
                        work = "";
                    }

                    // A lone "/" adds an empty string to the exclude list.
                    if (keyword.StartsWith("/"))
                        notKeys.Add(keyword.Substring(1));
                    else
                        keys.Add(keyword);
                }
            }
        }

        /// <summary>振り分け条件文字列(第一語)からセット名を取り出す</summary>
        /// <param name="cond1">第一語</param>
        /// <returns>セット名</returns>
        public static string GetSetName(string cond1)
        {
            // Returns the text after the first "//" untrimmed, or empty when there is none.
            if (string.IsNullOrEmpty(cond1)) return "";
            var idx = cond1.IndexOf("//");
            if (idx < 0) return "";
            return cond1.Substring(idx + 2);
        }

        /// <summary>ワイルドカードやフラグ文字を除去する</summary>
        /// <param name="s">対象文字列</param>
        /// <returns>除去後の文字列</returns>
        public static string DeleteAstaHatena(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";

            // These single-character flags are removed one by one; the detail markers below then
            // go together with their fixed-width payload.
            var charsToRemove = new[] {
                '*', '?', '|', '<', '>', '"',
                '\u0007', '\u0001', '\u0002', '\u0003', '\u0004', '\u0010',
                '\u0011', '\u0018', '\b', '\u0019'
            };

            foreach (var c in charsToRemove)
            {
                int idx;
                while ((idx = s.IndexOf(c)) >= 0)
                    s = s.Remove(idx, 1);
            }

            // 詳細条件
            s = RemoveMultiByte(s, '\u0005', 8);
            s = RemoveMultiByte(s, '\u0006', 8);
            s = RemoveMultiByte(s, '\u0013', 11);
            s = RemoveMultiByte(s, '\u0014', 11);
            s = RemoveMultiByte(s, '\u0015', 11);
            s = RemoveMultiByte(s, '\u0016', 6);
            s = RemoveMultiByte(s, '\u0017', 6);

            s = s.Trim();

            // 先頭の全角スペースを除去
            while (s.StartsWith("　", StringComparison.Ordinal))
            {
                if (s.Length >= 2)
                    s = s.Substring(2).Trim();
                else
                    s = string.Empty;
            }

            return s;
        }

        /// <summary>指定文字から指定文字数を削除する</summary>
        private static string RemoveMultiByte(string s, char marker, int count)
        {
            int idx;
            while ((idx = s.IndexOf(marker)) >= 0)
            {
                var removeCount = Math.Min(count, s.Length - idx);
                s = s.Remove(idx, removeCount);
            }
            return s;
        }

        /// <summary>スラッシュ以降を削除する</summary>
        /// <param name="s">対象文字列</param>
        /// <returns>「/」削除後の文字列</returns>
        public static string DeleteAfterSlash(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            // Cuts at the first '/', so "a//b" gives "a" and a string starting with '/' gives an
            // empty result.
            var idx = s.IndexOf('/');
            if (idx < 0) return s;
            return s.Substring(0, idx);
        }

        /// <summary>末尾で重複した「\」を1つにまとめる</summary>
        /// <param name="s">対象文字列</param>
        /// <returns>「\」削除後の文字列</returns>
        public static string DeleteYen(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            s = s.Trim();
            // Only doubled trailing backslashes collapse: D:\Music\\\ shrinks one character per
            // pass to D:\Music\, while C:\ keeps its backslash because ':' precedes it.
            while (s.EndsWith("\\", StringComparison.Ordinal))
            {
                if (s.Length <= 1 || s[s.Length - 2] == ':')
                    break;
                if (s[s.Length - 2] != '\\')
                    break;
                s = s.Substring(0, s.Length - 1);
            }
            return s;
        }

        /// <summary>ダブルスラッシュ前を取得する</summary>
        /// <param name="s">対象文字列</param>
        /// <returns>ダブルスラッシュ前</returns>
        public static string GetBeforeDoubleSlash(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            var idx = s.IndexOf("//");
            // With no "//" the whole trimmed string is returned, whereas GetAfterDoubleSlash then
            // returns empty.
            if (idx < 0) return s.Trim();
            return s.Substring(0, idx).Trim();
        }

        /// <summary>スラッシュ以降を取得する</summary>
        /// <param name="s">対象文字列</param>
        /// <returns>「/」以降の文字列</returns>
        public static string GetAfterSlash(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            var idx = s.IndexOf('/');
            // Uses the first '/', so "a//b" gives "/b".
            if (idx < 0) return "";
            return s.Substring(idx + 1);
        }

        /// <summary>ダブルスラッシュ以降を取得する</summary>
        /// <param name="s">対象文字列</param>
        /// <returns>ダブルスラッシュ以降</returns>
        public static string GetAfterDoubleSlash(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            var idx = s.IndexOf("//");
            if (idx < 0) return "";
            // Trimmed, unlike GetSetName, which returns the same text as it stands.
            return s.Substring(idx + 2).Trim();
        }

        #endregion
    }
}
