/*
 * Keeps the sort conditions in the static CondList, mirrors them row for row in listViewCond, and
 * saves them to ClassiNy2.csv after each add, edit, delete and check change, and on closing. The
 * file uses the same row format as import and export. LoadCondList skips three header lines and
 * passes each row through ImportRowFactory, ValidateImportRow and ConvertImportRowToCondition.
 * WriteConditionsCsv writes three header lines and then one row per condition. The form also keeps
 * the source-folder list and starts at most one FormClassify at a time, manually or on a timer. On
 * closing it stores window bounds and column widths in ConfigManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ClassiNy2.Config;
using ClassiNy2.Logic;
using ClassiNy2.Models;
using ClassiNy2.Utility;

namespace ClassiNy2
{
    /// <summary>
    /// メイン画面。振り分け条件リスト（CondList）の表示・編集と振り分け実行の起点。
    /// 条件リストは起動フォルダの ClassiNy2.csv（インポート/エクスポートと同じ CSV 形式）に保存する。
    /// </summary>
    public partial class FormMain : Form, IConditionHost
    {
        /// <summary>起動中のメイン画面</summary>
        public static FormMain Instance { get; private set; }

        /// <summary>振り分け条件リスト</summary>
        public static List<ConditionEditData> CondList { get; } = new();

        /// <summary>Windows の終了で閉じられているとき true（振り分け画面は UI 更新をやめる）</summary>
        public bool _isEndingSession;

        /// <summary>
        /// Holds the open classify form, or null after the user closes it. StartClassify checks
        /// this field to allow only one run at a time.
        /// </summary>
        private FormClassify _classify;
        private bool _doubleClicking;
        /// <summary>
        /// True while RefreshConditionList repopulates the list, so ItemChecked ignores the events
        /// raised by setting Checked on the new rows.
        /// </summary>
        private bool _refreshing;

        private static string CondListPath => Path.Combine(Application.StartupPath, "ClassiNy2.csv");

        /// <summary>CSV の先頭 3 行（インポートは読み飛ばす）の列名行</summary>
        private const string CsvColumnNames =
            "ChkBox,SetName,MainFolder,SrcFolder,SubFolder,KeywordOr,ExcludeOr,Keyword,DestFolder,CopyExec," +
            "DailyBackupMode,IgnoreCase,IgnoreZenkaku,IgnoreKana,Compare,NoHistory,ExtChange,TargetFolder," +
            "SizeLimited1,LimitedSize1,LimitedSizeUnit1,LimitedLowHigh1,SizeLimited2,LimitedSize2,LimitedSizeUnit2,LimitedLowHigh2," +
            "TimeStampFolder,TimeStampPattern,FolderOnly,Regex";

        public FormMain()
        {
            InitializeComponent();
            Instance = this;
            Icon = Properties.Resources.CN2_Normal;

            var cfg = ConfigManager.Current;
            if (cfg.FormWidth > 0)
            {
                StartPosition = FormStartPosition.Manual;
                Bounds = FormUtil.FixBoundsToScreens(new Rectangle(cfg.FormLeft, cfg.FormTop, cfg.FormWidth, cfg.FormHeight));
            }
            // Assumes cfg.ListWidth has at least as many entries as the list's four columns.
            for (int i = 0; i < listViewCond.Columns.Count; i++)
                listViewCond.Columns[i].Width = cfg.ListWidth[i];
            if (cfg.StartMin)
                WindowState = FormWindowState.Minimized;
            TopMost = cfg.HwndTop;

            // LoadCondList must run before ApplySettings, because ApplySettings ends by rebuilding
            // the list view from CondList.
            FillSourceFolders();
            LoadCondList();
            ApplySettings();
        }

        #region 振り分け条件リスト（ClassiNy2.csv）

        /// <summary>ClassiNy2.csv の条件を、インポートと同じ変換で CondList に読み込む</summary>
        public static void LoadCondList()
        {
            // Clearing first means a missing file leaves an empty list, not stale entries.
            CondList.Clear();
            if (!File.Exists(CondListPath))
                return;

            // Code page 932 is Shift_JIS. The three skipped lines are the title, timestamp and
            // column-name lines that WriteConditionsCsv writes. Each row is split on every comma.
            foreach (string line in File.ReadAllLines(CondListPath, Encoding.GetEncoding(932)).Skip(3))
            {
                try
                {
                    CondList.Add(ConvertImportRowToCondition(ValidateImportRow(ImportRowFactory.FromColumns(line.Split(',')))));
                }
                catch (Exception)
                {
                    // 読めない行は飛ばす
                }
            }
        }

        /// <summary>CondList を ClassiNy2.csv に保存する</summary>
        public static void DumpCondList()
        {
            WriteConditionsCsv(CondListPath);
        }

        /// <summary>CondList をインポートで読み戻せる CSV（Shift_JIS、見出し 3 行 + 1 条件 1 行）に書き出す</summary>
        private static bool WriteConditionsCsv(string path)
        {
            // These header lines are what LoadCondList and import skip, so a written file reads
            // back cleanly.
            var lines = new List<string>
            {
                "ClassiNy2 振り分け条件",
                "出力日時," + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
                CsvColumnNames
            };
            // Each condition goes through ExportConverter.ToImportRow and
            // ExportRowFactory.ToColumns, the reverse of the load chain, and the columns are
            // joined by commas.
            lines.AddRange(CondList.Select(d => string.Join(",", ExportRowFactory.ToColumns(ExportConverter.ToImportRow(d)))));
            // Lines are joined with CRLF and end with a CRLF. The result of SafeWriteFile is
            // returned so ExportConditions can stop on failure.
            return FileUtil.SafeWriteFile(path, string.Join("\r\n", lines) + "\r\n", Encoding.GetEncoding(932));
        }

        /// <summary>
        /// 読み込んだ行を FormCondition で表示できる値にそろえる。サイズは 0～9999、単位と比較は 0～2、
        /// タイムスタンプパターンは各桁がコンボボックスの範囲内の 9 桁で、外れた値は新規条件の既定値にする。例外は投げない。
        /// </summary>
        public static ImportRow ValidateImportRow(ImportRow row)
        {
            // Out-of-range values fall back to a fresh default row, the same row MenuAdd_Click
            // uses for a new condition.
            var def = ImportRowDefaults.CreateDefaultImportRow();
            row.SetName ??= "";
            row.SrcFolder ??= "";
            row.Keyword ??= "";
            row.DestFolder ??= "";
            // Example: a LimitedSize1 of 12000 or -1 becomes the default, while 9999 is kept. Unit
            // and low/high accept only 0, 1 or 2.
            row.LimitedSize1 = InRange(row.LimitedSize1, 9999, def.LimitedSize1);
            row.LimitedSizeUnit1 = InRange(row.LimitedSizeUnit1, 2, def.LimitedSizeUnit1);
            row.LimitedLowHigh1 = InRange(row.LimitedLowHigh1, 2, def.LimitedLowHigh1);
            row.LimitedSize2 = InRange(row.LimitedSize2, 9999, def.LimitedSize2);
            row.LimitedSizeUnit2 = InRange(row.LimitedSizeUnit2, 2, def.LimitedSizeUnit2);
            row.LimitedLowHigh2 = InRange(row.LimitedLowHigh2, 2, def.LimitedLowHigh2);

            // 桁ごとの上限: 年 3 種、区切り 4 種、月・日・時・分 2 種（いずれも 1 始まり）
            const string patternMax = "342424242";
            string pattern = row.TimeStampPattern ?? "";
            // Example: "132111111" passes, since every digit lies between '1' and its bound.
            // "152111111" fails at index 1, because '5' is above '4'. A '0' anywhere, a length
            // other than 9, or a null pattern (turned into "") also resets the pattern to the
            // default.
            if (pattern.Length != patternMax.Length || pattern.Where((c, i) => c < '1' || c > patternMax[i]).Any())
                row.TimeStampPattern = def.TimeStampPattern;
            return row;
        }

        /// <summary>
        /// The range is inclusive, 0 to max; any other value yields def.
        /// </summary>
        private static int InRange(int value, int max, int def) => value >= 0 && value <= max ? value : def;

        /// <summary>ImportRow から条件を作り、キーワード欄と表示用キーワードを分解しておく</summary>
        public static ConditionEditData ConvertImportRowToCondition(ImportRow row)
        {
            var data = ConditionEditData.FromImportRow(row);
            KeywordConverter.SplitKeywordToUI(data);
            return data;
        }

        #endregion

        #region IConditionHost

        public int ConditionCount => CondList.Count;

        /// <summary>
        /// Returns -1 when nothing is selected. MultiSelect is off, so there is at most one index.
        /// </summary>
        public int SelectedIndex => listViewCond.SelectedIndices.Count > 0 ? listViewCond.SelectedIndices[0] : -1;

        public bool HasSelection => SelectedIndex >= 0;

        public void ClearConditions() => CondList.Clear();

        public void AddConditions(IEnumerable<ConditionEditData> items) => CondList.AddRange(items);

        public void InsertConditions(int index, IEnumerable<ConditionEditData> items) => CondList.InsertRange(index, items);

        /// <summary>
        /// Adds one row per condition in CondList order, so a list index is also a CondList index.
        /// ItemChecked, MenuEdit_Click and StoreCondition rely on this. The source column shows
        /// ＜基本＞ when UseSourceFolder is false.
        /// </summary>
        public void RefreshConditionList()
        {
            _refreshing = true;
            listViewCond.BeginUpdate();
            listViewCond.Items.Clear();
            foreach (var d in CondList)
            {
                var item = new ListViewItem(d.SetName) { Checked = d.Checked };
                item.SubItems.Add(d.DisplayKeyword);
                item.SubItems.Add(d.Folder);
                item.SubItems.Add(d.UseSourceFolder ? d.SourceFolder : "＜基本＞");
                listViewCond.Items.Add(item);
            }
            listViewCond.EndUpdate();
            _refreshing = false;
        }

        #endregion

        /// <summary>設定値（チェックボックス表示・定周期実行）を画面に反映する</summary>
        private void ApplySettings()
        {
            listViewCond.CheckBoxes = ConfigManager.Current.ExecChkBox;
            // Disabling first means turning CycleExec off stops the timer. Re-enabling restarts
            // the interval count.
            timerCycle.Enabled = false;
            if (ConfigManager.Current.CycleExec)
            {
                // CycleExecTime is in minutes; for example, 5 gives 5 * 60 * 1000 = 300000 ms.
                timerCycle.Interval = ConfigManager.Current.CycleExecTime * 60 * 1000;
                timerCycle.Enabled = true;
            }
            RefreshConditionList();
        }

        #region 振り分け元フォルダ

        private void FillSourceFolders()
        {
            comboBoxSource.Items.Clear();
            comboBoxSource.Items.AddRange(ConfigManager.Current.SourceFolders.ToArray());
            // IndexOf returns -1 when SourceFolder is not in the list, which leaves no item
            // selected.
            comboBoxSource.SelectedIndex = ConfigManager.Current.SourceFolders.IndexOf(ConfigManager.Current.SourceFolder);
        }

        /// <summary>選んだフォルダを振り分け元にし、一覧の先頭に置く（最大 SRC_FOLDERS_MAX 件）</summary>
        private void SetSourceFolder(string path)
        {
            var folders = ConfigManager.Current.SourceFolders;
            // Remove followed by Insert moves an existing entry to the front instead of
            // duplicating it. A new folder added to a list already at SRC_FOLDERS_MAX entries
            // makes it one over, so the last entry is removed.
            folders.Remove(path);
            folders.Insert(0, path);
            if (folders.Count > AppConstants.SRC_FOLDERS_MAX)
                folders.RemoveRange(AppConstants.SRC_FOLDERS_MAX, folders.Count - AppConstants.SRC_FOLDERS_MAX);
            ConfigManager.Current.SourceFolder = path;
            // Refilling shows the new order, with the chosen folder selected at index 0.
            FillSourceFolders();
        }

        private void ComboBoxSource_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted fires only on a user choice, not when FillSourceFolders
            // sets SelectedIndex, so refilling here does not re-enter this handler.
            if (comboBoxSource.SelectedItem is string path)
                SetSourceFolder(path);
        }

        private void ButtonRefSource_Click(object sender, EventArgs e)
        {
            using var dlg = new FolderBrowserDialog();
            dlg.Description = "振り分け元フォルダを選択してください";
            dlg.SelectedPath = ConfigManager.Current.SourceFolder ?? "";
            if (dlg.ShowDialog(this) == DialogResult.OK)
                SetSourceFolder(dlg.SelectedPath);
        }

        #endregion

        #region 振り分け条件の編集

        private void MenuAdd_Click(object sender, EventArgs e)
        {
            var data = ConditionEditData.FromImportRow(ImportRowDefaults.CreateDefaultImportRow());
            data.IsNew = true;
            using var form = new FormCondition(data);
            if (form.ShowDialog(this) == DialogResult.OK)
                StoreCondition(HasSelection ? SelectedIndex + 1 : CondList.Count, form.Result);
        }

        private void MenuEdit_Click(object sender, EventArgs e)
        {
            int index = SelectedIndex;
            if (index < 0)
                return;

            // The dialog edits a clone, so cancelling leaves the stored condition unchanged. On OK
            // the old entry is removed and the result is inserted at the same index.
            var data = CondList[index].Clone();
            KeywordConverter.SplitKeywordToUI(data);
            using var form = new FormCondition(data);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                CondList.RemoveAt(index);
                StoreCondition(index, form.Result);
            }
        }

        private void StoreCondition(int index, ConditionEditData data)
        {
            KeywordConverter.SplitKeywordToUI(data);
            CondList.Insert(index, data);
            // The list is rebuilt before selecting, because index must refer to a row of the
            // refreshed view.
            RefreshConditionList();
            DumpCondList();
            listViewCond.Items[index].Selected = true;
            listViewCond.Items[index].Focused = true;
        }

        private void MenuDelete_Click(object sender, EventArgs e)
        {
            int index = SelectedIndex;
            if (index < 0)
                return;

            // 既定ボタンは「いいえ」
            if (MessageBox.Show("選択した振り分け条件を削除しますか？", "削除確認", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            CondList.RemoveAt(index);
            RefreshConditionList();
            DumpCondList();
        }

        // ダブルクリックは編集。一覧がそのとき切り替えたチェックは元に戻す
        private void ListViewCond_MouseDown(object sender, MouseEventArgs e) => _doubleClicking = e.Clicks > 1;

        private void ListViewCond_MouseUp(object sender, MouseEventArgs e) => _doubleClicking = false;

        private void ListViewCond_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (_refreshing)
                return;
            if (_doubleClicking)
            {
                e.Item.Checked = CondList[e.Item.Index].Checked;
                return;
            }
            // Outside a refresh or a double-click, each check toggle is stored and saved at once.
            // e.Item.Index matches the CondList index because rows are added in order.
            CondList[e.Item.Index].Checked = e.Item.Checked;
            DumpCondList();
        }

        private void MenuImport_Click(object sender, EventArgs e)
        {
            // The import dialog is given this form, which exposes CondList and the list refresh
            // through its IConditionHost members.
            using var form = new FormImportConditions(this);
            form.ShowDialog(this);
        }

        private void MenuExport_Click(object sender, EventArgs e)
        {
            using var dlg = new SaveFileDialog();
            dlg.Title = "エクスポートするCSVファイルを指定してください";
            dlg.Filter = "CSVファイル (*.csv)|*.csv|すべてのファイル (*.*)|*.*";
            // ExpFiles[0] holds the most recent export path. When it is empty, the dialog keeps
            // its own defaults.
            string last = ConfigManager.Current.ExpFiles[0];
            if (!string.IsNullOrEmpty(last))
            {
                dlg.InitialDirectory = Path.GetDirectoryName(last);
                dlg.FileName = Path.GetFileName(last);
            }
            if (dlg.ShowDialog(this) == DialogResult.OK && ExportConditions(dlg.FileName))
            {
                MessageBox.Show("振り分け条件のエクスポートが完了しました。", "ClassiNy2 - 完了",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>全条件を path に書き出し、エクスポート履歴（新しい順に 10 件）の先頭に入れる</summary>
        public static bool ExportConditions(string path)
        {
            if (!WriteConditionsCsv(path))
                return false;

            var files = ConfigManager.Current.ExpFiles;
            // Example: with ExpFiles ["a","b","",…] and path "b", history is ["b","a"], and the
            // remaining slots up to EXPIMP_FILE_MAX are set to "". The loop assumes ExpFiles has
            // at least EXPIMP_FILE_MAX entries. The INI is saved only after a successful write.
            var history = files.Where(f => !string.IsNullOrEmpty(f) && f != path).Prepend(path).ToList();
            for (int i = 0; i < AppConstants.EXPIMP_FILE_MAX; i++)
                files[i] = i < history.Count ? history[i] : "";
            ConfigManager.SaveIni();
            return true;
        }

        #endregion

        #region 振り分け実行

        private void MenuRun_Click(object sender, EventArgs e)
        {
            // The factory runs only after StartClassify has checked that no classify run is
            // active, and it reads SourceFolder at that moment.
            StartClassify(() => new FormClassify(this) { SourceFolder = ConfigManager.Current.SourceFolder });
        }

        private void MenuRunSelected_Click(object sender, EventArgs e)
        {
            int index = SelectedIndex;
            // Runs only the selected condition; nothing happens when no row is selected.
            if (index >= 0)
                StartClassify(() => new FormClassify(this, index));
        }

        /// <summary>振り分け画面を開く。実行中なら何もしない（一度に 1 つ）</summary>
        private void StartClassify(Func<FormClassify> create)
        {
            // An existing but idle classify form is closed and replaced. A running one blocks the
            // new start, including starts from timer ticks.
            if (_classify != null)
            {
                if (_classify.IsRunning)
                    return;
                _classify.Close();
            }

            var form = create();
            var cfg = ConfigManager.Current;
            if (cfg.ReportWidth > 0)
                form.Bounds = new Rectangle(cfg.ReportLeft, cfg.ReportTop, cfg.ReportWidth, cfg.ReportHeight);
            // The busy icon stays while a classify form is open. ClosedByUser clears the slot and
            // restores the normal icon, so the next start is not blocked.
            form.ClosedByUser += () =>
            {
                _classify = null;
                Icon = Properties.Resources.CN2_Normal;
            };
            _classify = form;
            Icon = Properties.Resources.CN2_Busy;
            form.Show(this);
        }

        private void TimerCycle_Tick(object sender, EventArgs e)
        {
            // When no form is open, _classify?.IsRunning is null, which is not true, so a run
            // starts. A tick that arrives during a run is skipped.
            if (_classify?.IsRunning != true)
                MenuRun_Click(sender, e);
        }

        private void MenuOpenFolder_Click(object sender, EventArgs e)
        {
            if (HasSelection)
                FileOpenUtil.OpenFolder(CondList[SelectedIndex].Folder);
        }

        #endregion

        #region その他の画面

        private void MenuHistory_Click(object sender, EventArgs e)
        {
            using var form = new FormHistory();
            form.ShowDialog(this);
        }

        private void MenuOption_Click(object sender, EventArgs e)
        {
            using (var form = new FormOption())
                form.ShowDialog(this);
            // Runs whether or not the option dialog was confirmed, and reapplies the check boxes,
            // the timer and the list.
            ApplySettings();
        }

        private void MenuTestKeyword_Click(object sender, EventArgs e)
        {
            // The keyword test window is modeless and is not disposed here.
            new FormTestKeyword().Show(this);
        }

        private void MenuVersion_Click(object sender, EventArgs e)
        {
            using var form = new FormVersion();
            form.ShowDialog(this);
        }

        private void MenuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set before CancelRunning, so the classify form can see a shutdown is under way while
            // it is cancelled.
            _isEndingSession = e.CloseReason == CloseReason.WindowsShutDown;
            _classify?.CancelRunning();

            var cfg = ConfigManager.Current;
            // When the window is maximized or minimized, RestoreBounds is saved so the next start
            // uses the normal size.
            var rect = FormUtil.FixBoundsToScreens(WindowState == FormWindowState.Normal ? Bounds : RestoreBounds);
            cfg.FormLeft = rect.Left;
            cfg.FormTop = rect.Top;
            cfg.FormWidth = rect.Width;
            cfg.FormHeight = rect.Height;
            for (int i = 0; i < listViewCond.Columns.Count; i++)
                cfg.ListWidth[i] = listViewCond.Columns[i].Width;

            // Both the INI settings and the condition CSV are written on every close, whatever the
            // close reason.
            ConfigManager.SaveIni();
            DumpCondList();
        }
    }
}
