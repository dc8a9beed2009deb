/*
 * Stores the history of file operations as one tab-separated UTF-8 line per record, with a
 * one-time migration from an older Shift-JIS line-based file. The static constructor runs the
 * migration before first use. Load parses the file, and Save trims to the configured limit and
 * rewrites it whole. Append, AppendRange and CommitTempHistory each load, add and save. Records
 * produced during a batch wait in TempHistoryList. Load(true) returns null on an I/O error so that
 * these callers skip saving instead of overwriting history they could not read.
 */
using ClassiNy2.Config;
using ClassiNy2.Logic;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace ClassiNy2
{
	public static class HistoryManager
	{
		// store HistoryItem
		public class HistoryItem
		{
			public DateTime Time { get; set; }
			public string Process { get; set; }
			public string FileName { get; set; }
			public string SrcFolder { get; set; }
			public string DestFolder { get; set; }
			// 設定ファイル名（.xml）
			public string SettingName { get; set; }
		}

		// =========================
		// パス
		// =========================
		static readonly string OldHistoryPath = "History.dat";
		/// <summary>
		/// Both paths are relative, so they resolve against the process's current directory.
		/// </summary>
		static readonly string NewHistoryPath = "History.cnh";

		static readonly UTF8Encoding Utf8NoBom = new UTF8Encoding(false);
		/// <summary>
		/// Save writes this exact format and Load requires it through TryParseExact; lines in any
		/// other format are skipped.
		/// </summary>
		const string TimeFormat = "yyyy/MM/dd HH:mm:ss";

		// =========================
		// History.dat 読み込み（TSV）
		// =========================
		static List<HistoryItem> LoadOldHistoryDat()
		{
			var list = new List<HistoryItem>();

			if (!File.Exists(OldHistoryPath))
				return list;

			var encoding = Encoding.GetEncoding(932); // Shift-JIS
			string[] lines = File.ReadAllLines(OldHistoryPath, encoding);

			int i = 0;
			// A record is a timestamp line, process, file name, a Dest*Src line and an optional
			// setting name; for [T1, 移動, a.txt, D:\x*C:\y, s.xml, T2, …] the first record ends at
			// index 4 and the next starts at 5.
			while (i < lines.Length)
			{
				if (!DateTime.TryParse(lines[i], out var time))
				{
					// Unparseable lines are skipped one at a time until the next timestamp, which
					// resynchronizes the reader.
					i++; // タイムスタンプが読めない行はスキップ
					continue;
				}

				// A record cut short at the end of the file is dropped.
				if (i + 3 >= lines.Length)
					break; // 最低4行必要

				var item = new HistoryItem
				    {
					    Time = time,
					    Process = lines[i + 1],
					    FileName = lines[i + 2]
				    };

				// DestFolder*SrcFolder
				var folders = lines[i + 3].Split('*');
				// With any other split count, both folders stay unset.
				if (folders.Length == 2)
				{
					item.DestFolder = folders[0];
					item.SrcFolder  = folders[1];
				}

				// settingName 読み取り
				string settingName = "";
				// The fifth line is treated as a setting name only when it does not parse as a
				// date; otherwise it is the next record's timestamp.
				if (i + 4 < lines.Length && !DateTime.TryParse(lines[i + 4], out _))//  → history.datのheader timestampと判定を分けるのに、上のbreakとif (i + 3 >= lines.Length)で別れてる
				{
					// SettingName
					settingName = lines[i + 4];
					i += 5;
				}
				else
				{
					i += 4; // 固定アイテム(4行)
				}

				item.SettingName = settingName;

				list.Add(item);
			}

			return list;
		}

		// =========================
		// 起動時に自動移行
		// =========================
		static HistoryManager()
		{
			TryMigrateOldHistory();
		}

		static void TryMigrateOldHistory()
		{
			// すでに新形式があるなら何もしない
			if (File.Exists(NewHistoryPath))
				return;

			// 旧形式がなければ何もしない
			if (!File.Exists(OldHistoryPath))
				return;

			// 読み込み → 保存
			var list = LoadOldHistoryDat();
			// Save applies the history limit, so migration can drop the oldest records. Once the
			// new file exists, migration does not run again, even if deleting the old one fails.
			Save(list);

			// ★ 旧形式は「完全奪取」
			try
			{
				File.Delete(OldHistoryPath);
			}
			catch
			{
				// 削除失敗しても無視
			}
		}

		// =========================
		// Load
		// =========================
		public static List<HistoryItem> Load(bool forSave = false)
		{
			var list = new List<HistoryItem>();

			try
			{
				if (!File.Exists(NewHistoryPath))
					return list;

				foreach (var line in File.ReadLines(NewHistoryPath, Utf8NoBom))
				{
					if (string.IsNullOrWhiteSpace(line))
						continue;

					var cols = line.Split('\t');
					// Lines with fewer than six columns are skipped, and extra columns are
					// ignored.
					if (cols.Length < 6)
						continue;

					if (!DateTime.TryParseExact(
						cols[0],
						TimeFormat,
						null,
						DateTimeStyles.None,
						out var time))
						continue;

					list.Add(new HistoryItem
					    {
						    Time = time,
						    Process = cols[1],
						    FileName = cols[2],
						    SrcFolder = cols[3],
						    DestFolder = cols[4],
						    SettingName = cols[5]
					    });
				}
			}
			catch (IOException)
			{
				// まだ吐かれていない・削除された場合
				// 空リストを返し振り分け作業だけは続けられるようにひとまずしとく
				// 保存のための読み込みでは null を返し、読めなかった履歴を上書きしない
				return forSave ? null : new List<HistoryItem>();
			}

			return list;
		}

		// =========================
		// Save
		// =========================
		public static bool Save(List<HistoryItem> list)
		{
			// When HistDel is off, the limit is 0, meaning unlimited; when it is on with HistMax
			// 5, the newest 500 records are kept.
			int maxCount = ConfigManager.Current.HistDel
			    ? ConfigManager.Current.HistMax * 100
			    : 0;
			list = ApplyHistoryLimit(list, maxCount);

			var sb = new StringBuilder();

			foreach (var h in list)
			{
				sb.Append(h.Time.ToString(TimeFormat)).Append('\t');
				sb.Append(h.Process).Append('\t');
				sb.Append(h.FileName).Append('\t');
				sb.Append(h.SrcFolder).Append('\t');
				sb.Append(h.DestFolder).Append('\t');
				sb.Append(h.SettingName).Append('\n');
			}

			try
			{
				// The .bak file is removed only after the write reports success; a false result is
				// returned so callers keep their data.
				if (FileUtil.SafeWriteFile(NewHistoryPath, sb.ToString(), Utf8NoBom))
				{
					string backup = NewHistoryPath + ".bak";
					if (File.Exists(backup))
						File.Delete(backup);
				}
				else
					return false;
			}
			catch (IOException)
			{
			}
			return true;
		}


		// =========================
		// Append
		// =========================
		public static void Add(HistoryItem item)
		{
			// Only buffers the item; nothing reaches the file until the buffer is committed or
			// appended.
			TempHistoryList.Add(item);
		}

		public static void Append(HistoryItem item)
		{
			// A null result means the file could not be read, and the item is dropped instead of
			// overwriting the history.
			var list = Load(true);
			if (list == null)
				return;
			list.Add(item);
			Save(list);
		}

		public static void AppendRange(IEnumerable<HistoryItem> items)
		{
			var list = Load(true);
			if (list == null)
				return;
			list.AddRange(items);
			Save(list);
		}


		// =========================
		// HistoryDel処理（HistMaxの値で調整して上書き）
		// =========================
		public static List<HistoryItem> ApplyHistoryLimit(
	    List<HistoryItem> list,
	    int maxCount)
		{
			// With 520 records and a limit of 500, the list is sorted oldest first and the first
			// 20 are removed; the stable OrderBy keeps equal timestamps in file order. Lists
			// within the limit are returned unsorted.
			if (maxCount <= 0)
				return list;

			if (list.Count <= maxCount)
				return list;

			// メインのソート
			var sorted = list
			    .OrderBy(h => h.Time)
			    .ToList();

			int removeCount = sorted.Count - maxCount;
			sorted.RemoveRange(0, removeCount);

			return sorted;
		}


		// =========================
		// TempHistoryList
		// =========================
		public static List<HistoryItem> TempHistoryList { get; } = new();

		public static void CommitTempHistory()
		{
			if (TempHistoryList.Count == 0)
				return;

			// An unreadable or unwritten history keeps the buffer, so the next commit tries again.
			var list = Load(true);
			if (list == null)
				return;
			list.AddRange(TempHistoryList);

			// The buffer is cleared only when Save reports success.
			if (Save(list))
				TempHistoryList.Clear();
		}

		// Utility functions
		static string CsvEscape(string s)
		{
			if (string.IsNullOrEmpty(s))
				return "";

			if (s.Contains(",") ||
			    s.Contains("\"") ||
			    s.Contains("\n") ||
			    s.Contains("\r"))
			{
				return "\"" + s.Replace("\"", "\"\"") + "\"";
			}

			return s;
		}

		static List<string> CsvParseLine(string? line)
		{
			var result = new List<string>();

			if (line == null)
				return result;

			var sb = new StringBuilder();
			bool inQuotes = false;

			for (int i = 0; i < line.Length; i++)
			{
				char c = line[i];

				if (inQuotes)
				{
					if (c == '"')
					{
						// 連続 "" はエスケープ
						if (i + 1 < line.Length && line[i + 1] == '"')
						{
							sb.Append('"');
							i++; // 次の " をスキップ
						}
						else
						{
							inQuotes = false;
						}
					}
					else
					{
						sb.Append(c);
					}
				}
				else
				{
					if (c == ',')
					{
						result.Add(sb.ToString());
						sb.Clear();
					}
					else if (c == '"')
					{
						inQuotes = true;
					}
					else
					{
						sb.Append(c);
					}
				}
			}

			result.Add(sb.ToString()); // 最後の要素
			return result;
		}
	} // public static class HistoryManager


	


	/*以下のコードを使って、INIファイルからKeyを取得することが出来ます。*/
	class IniFile
	{
		// ファイル操作のためのWindowsのAPIを使用する
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		private static extern long WritePrivateProfileString(string section, string key, string value, string filePath);

		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		private static extern int GetPrivateProfileString(string section, string key, string defaultValue, System.Text.StringBuilder retVal, int size, string filePath);

		// iniファイルのパスをメンバで保持
		private readonly string path;

		public IniFile(string iniPath)
		{
			path = iniPath;
		}

		// 書き込みメソッド
		public void Write(string section, string key, string value)
		{
			WritePrivateProfileString(section, key, value, path);
		}

		// 読み込みメソッド
		public string Read(string section, string key, string defaultValue = "")
		{
			// キャパシティを256に設定する
			System.Text.StringBuilder str = new System.Text.StringBuilder(256);

			// A missing key yields defaultValue, and a value longer than 255 characters comes back
			// truncated to the buffer size.
			GetPrivateProfileString(section, key, defaultValue, str, str.Capacity, path);

			return str.ToString();
		}
	}
}
