/*
 * Sorts files and folders for one saved condition or for all of them on a background task, and
 * shows each outcome as a row in a list view. StartFuriwakeAsync is started from the Load handler
 * and hands RunFuriwakeWorker to the thread pool. The worker resolves source folders for each
 * condition and calls RunFuriwakeCore, which matches names by keyword, applies skip rules, and
 * then copies, moves, overwrites, renames, quarantines or backs up each entry. Worker code writes
 * result rows into LogBuffer under _logLock, a 100 ms UI timer moves them into the list, and label
 * changes are posted through SafeUI. A CancellationTokenSource made for each run lets the stop
 * button end the work, and the history gathered through HistoryManager is committed when the run
 * ends.
 */
using ClassiNy2.Config;
using ClassiNy2.Logic;
using ClassiNy2.Models;
using ClassiNy2.Utility;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace ClassiNy2
{
    /// <summary>
    /// 振り分け処理を実行するメインフォーム。
    /// 
    /// 【図】処理の流れイメージ
    ///
    /// ① FormMain
    ///     ↓ 条件設定をもとに実行
    /// ② FormClassify（このフォーム）
    ///     - ソースフォルダを走査（ファイル・フォルダ）
    ///     - 拡張子変更
    ///     - キーワード判定
    ///     - 移動・コピー処理
    ///     ↓ 結果をListViewに表示
    /// </summary>
    public class FormClassify : Form
    {
        /// <summary>
        /// Folder chosen by the caller. ResolveSourceFolders uses it only when the condition has no
        /// source folder of its own, ExecAll is off, and the folder exists on disk. It is hidden
        /// from designer serialization, so the designer never stores a value for it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SourceFolder { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SilentMode { get; set; }

        /// <summary>
        /// Cast straight from the integer settings SameName0 (files) and SameName1 (folders). The
        /// order 0 Skip, 1 Rename, 2 Overwrite must therefore stay in step with the stored values.
        /// </summary>
        public enum SameNameAction
        {
            Skip,       // スキップ
            Rename,     // リネーム
            Overwrite   // 上書き保存
        }

        /// <summary>
        /// Result of ShouldSkipFile and ShouldSkipFolder. None means the entry goes on to be
        /// processed. Any other value is turned into list text by GetSkipDisplayText.
        /// </summary>
        public enum SkipReason
        {
            None,        // 正常
            NGKeyword,   // NGキーワード
            Incomplete,  // _incomplete
            Locked,      // FileIsUsing
            Hidden,      // 隠し / システム
            Other        // Other
        }

        /// <summary>
        /// Lower-case extensions without dots, searched by IsDoubleExtension. On each pass the
        /// first entry in this order that stands as a whole dot-part of the name is the one
        /// removed.
        /// </summary>
        private static readonly string[] KnownExtensions = new string[]
        {
            "wmv","wma","avi","mpg","mpeg","bmp","jpg","jpeg",
            "gif","png","svg","heic","scr","cur","dll","ocx",
            "vbx","drv","sys","mp3","wav","aac","flac","qt",
            "rm","ram","mp4","mkv","mov","m2p","exe","com",
            "bat","vbs","js","lnk","lzh","zip","cab","rar",
            "7z","tar","jar","dat","reg","ini","inf","cfg",
            "pwl","bin","txt","csv","doc","docx","ppt","pptx",
            "xls","xlsx","hlp","htm","html","css","pdf",
            "gid","jxw","jsw","jtd","mpa","pif","tif",
            "jaw","jbw","folder","gjb","json"
        };

        /// <summary>
        /// One row of the result list. SetName fills column 0 and the other fields fill columns 1
        /// to 4, with Time shown as yyyy/MM/dd HH:mm:ss. Worker code creates these rows and
        /// AddListViewItemSafe renders them.
        /// </summary>
        public class LogItem
        {
            public string SetName;    // 条件名
            public string FileName;
            public string Result;
            public string Dest;
            public DateTime Time;
        }

        /// <summary>
        /// Result type shared by SafeOverwriteFileAsync and SafeOverwriteFolderAsync. Success false
        /// tells the caller the overwrite did not go through. PartialFail marks a finished
        /// operation in which some entries stayed behind or failed.
        /// </summary>
        public class FolderOverwriteResult
        {
            public bool Success { get; set; }
            public bool PartialFail { get; set; }
        }

        /// <summary>
        /// Set in StartFuriwakeAsync's finally block before the last buffered rows are added. This
        /// stops AddListViewItemSafe from replacing the final status message with the running
        /// count.
        /// </summary>
        private bool _isCompleted = false;

        /// <summary>
        /// Guards LogBuffer. Worker threads append to the buffer while LogTimer_Tick swaps it out
        /// on the UI thread.
        /// </summary>
        private readonly Lock _logLock = new();
        /// <summary>
        /// Form-level list that collects HistoryManager.TempHistoryList entries before they are
        /// passed to HistoryManager.AppendRange. The daily-backup file path also reads its last
        /// item to label extension changes.
        /// </summary>
        private readonly List<HistoryManager.HistoryItem> HistoryList = [];
        /// <summary>
        /// Created in the constructor and appended after the designer's status items. It is shown
        /// only while a file comparison is reporting progress.
        /// </summary>
        private readonly ToolStripProgressBar compareProgressBar;
        private readonly ToolStripStatusLabel compareStatusLabel;
        private readonly HashSet<string> _failedFolders = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Rows produced but not yet shown. They are drained on every timer tick and once more when
        /// the run ends.
        /// </summary>
        public readonly List<LogItem> LogBuffer = [];
        /// <summary>
        /// Index into FormMain.CondList for a single-condition run. Null means every condition is
        /// run.
        /// </summary>
        private readonly int? _singleIndex = null;
        /// <summary>
        /// Created in the Load handler with a 100 ms interval and stopped in StartFuriwakeAsync's
        /// finally block.
        /// </summary>
        private System.Windows.Forms.Timer logTimer;

        public enum ClassifyMode
        {
            AllConditions,
            SingleCondition
        }
        /// <summary>
        /// Stays at its default, AllConditions, unless the single-condition constructor sets it. It
        /// picks the window titles and bypasses the checked-state filter in RunFuriwakeWorker.
        /// </summary>
        private readonly ClassifyMode _mode;
        private readonly string _singleSetName;

        // 親フォームの参照
        private readonly FormMain main;
        /// <summary>
        /// Raised from the FormClosed handler so the owner learns the window is gone, including
        /// after the OK button closes it.
        /// </summary>
        public event Action ClosedByUser;


        /// <summary>
        /// Arguments are the source file name, the name of the destination file being compared, and
        /// a percentage. A null percentage hides the progress controls again.
        /// </summary>
        public event Action<string, string, int?> CompareProgress;

        /// <summary>
        /// Runs the parameterless constructor first, so controls and handlers exist before the
        /// owner is stored. The mode stays AllConditions and _singleIndex stays null.
        /// </summary>
        public FormClassify(FormMain main) : this()
        {
            this.main = main;
        }

        private async void FormClassify_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Null between runs. CancelRunning and BtnStop_Click cancel through it while a run is
        /// active.
        /// </summary>
        private CancellationTokenSource? _cts; // 実行ごとに生成・破棄

        /// <summary>
        /// True from the start of StartFuriwakeAsync until its finally block runs.
        /// </summary>
        public bool IsRunning { get; private set; } = false;

        /// <summary>
        /// Every constructor passes through here. It builds the designer controls, hooks the extra
        /// handlers, adds the compare progress controls, and restores the saved column widths.
        /// </summary>
        public FormClassify() : base()
        {
            InitializeComponent();

            // Hooks Shown, Load and the stop button. The Load handler is what starts the run.
            InitializeMyComponents();

            // The compare progress bar and label are added at run time after
            // toolStripStatusLabel1, so they appear to its right in the status strip.
            compareProgressBar = new ToolStripProgressBar
            {
                Visible = false,
                Minimum = 0,
                Maximum = 100,
                Value = 0
            };
            statusStrip1.Items.Add(compareProgressBar);
            compareStatusLabel = new ToolStripStatusLabel
            {
                Visible = false,
                Text = ""
            };
            statusStrip1.Items.Add(compareStatusLabel);

            // 列幅の保存・復元
            listView1.Columns[0].Width = ConfigManager.Current.ReportColumnWidth0;
            // The widths for columns 0 to 4 come from ConfigManager.Current and are written back
            // in OnFormClosing, so a resized column keeps its width next time.
            listView1.Columns[1].Width = ConfigManager.Current.ReportColumnWidth1;
            listView1.Columns[2].Width = ConfigManager.Current.ReportColumnWidth2;
            listView1.Columns[3].Width = ConfigManager.Current.ReportColumnWidth3;
            listView1.Columns[4].Width = ConfigManager.Current.ReportColumnWidth4;

            // フォームが閉じられたとき
            FormClosed += (s, e) =>
            {
                // FormClosed fires however the form is closed, so the owner is told even when a
                // run was interrupted.
                ClosedByUser?.Invoke();  // 親フォームに伝える
            };

            // 比較進捗イベント
            CompareProgress += (src, dst, progress) =>
            {
                // The event is raised on worker threads, so the controls are changed only inside
                // SafeUI on the UI thread.
                SafeUI(() =>
                {
                    // RunFuriwakeCore sends null after each compared candidate, so the bar
                    // disappears between comparisons and after the last one.
                    if (progress == null)
                    {
                        compareProgressBar.Visible = false;
                        compareStatusLabel.Visible = false;
                        return;
                    }
                    compareStatusLabel.Visible = true;
                    compareStatusLabel.Text = $"ファイルコンペア中... ({src} → {dst}) {progress}%";
                    compareProgressBar.Visible = true;
                    // The value must stay within the bar's 0 to 100 range, because
                    // ToolStripProgressBar throws on values outside Minimum and Maximum.
                    compareProgressBar.Value = progress.Value;
                }
                );
            };


        }

        // 単一条件用
        public FormClassify(FormMain mainForm, int singleIndex) : this()
        {
            // Calls the parameterless constructor first, so all controls exist before the index
            // and mode are set.
            this.main = mainForm;
            _singleIndex = singleIndex;
            _mode = ClassifyMode.SingleCondition;

            // The condition's name is read now for the window title. An index outside CondList
            // throws here, before the form is shown.
            _singleSetName = FormMain.CondList[singleIndex].SetName;
        }

        /// <summary>
        /// Called from the parameterless constructor right after InitializeComponent.
        /// </summary>
        private void InitializeMyComponents()
        {
            Shown += FormClassify_Shown;
            Load += FormClassify_Load;
            btnStop.Click += BtnStop_Click;
        }


        /// <summary>
        /// Starts the log timer, turns on double buffering for the list, and then starts the run
        /// without awaiting it.
        /// </summary>
        private void FormClassify_Load(object? sender, EventArgs e)
        {
            // A WinForms timer ticks on the UI thread, so LogTimer_Tick can add list rows directly
            // through SafeUI without waiting.
            logTimer = new System.Windows.Forms.Timer { Interval = 100 };
            logTimer.Tick += LogTimer_Tick;
            logTimer.Start();

            // ちらつき防止
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(listView1, true, null);

            // 非同期開始
            StartFuriwakeAsync();
        }

        private void FormClassify_FormClosing(object? sender, FormClosingEventArgs e)
        {
        }


        /// <summary>
        /// Saves the window bounds and the five column widths into ConfigManager.Current after the
        /// base handler has run. The bounds first pass through FormUtil.FixBoundsToScreens.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            var rect = FormUtil.FixBoundsToScreens(this.Bounds);
            ConfigManager.Current.ReportLeft = rect.Left;
            ConfigManager.Current.ReportTop = rect.Top;
            ConfigManager.Current.ReportWidth = rect.Width;
            ConfigManager.Current.ReportHeight = rect.Height;


            // 列幅の保存
            ConfigManager.Current.ReportColumnWidth0 = listView1.Columns[0].Width;
            ConfigManager.Current.ReportColumnWidth1 = listView1.Columns[1].Width;
            ConfigManager.Current.ReportColumnWidth2 = listView1.Columns[2].Width;
            ConfigManager.Current.ReportColumnWidth3 = listView1.Columns[3].Width;
            ConfigManager.Current.ReportColumnWidth4 = listView1.Columns[4].Width;
        }


        // 振り分け開始の指揮者
        private async Task StartFuriwakeAsync()
        {
            // Tells the finally block whether to keep the cancellation message or write the
            // completion message.
            bool stopFlag = false;
            IsRunning = true;

            // The title names the single condition or says that all conditions run. The finally
            // block later replaces it with the matching completion title.
            Text = _mode == ClassifyMode.SingleCondition
                ? $"振り分け実行 -［{_singleSetName}］"
                : $"振り分け実行 -［すべての条件］";

            // ここで停止ボタンを押せる状態に
            btnStop.Text = "STOP！";
            btnStop.Enabled = true;
            btnStop.BackColor = Color.Red;
            btnStop.ForeColor = Color.White;
            // Focus moves to the stop button so that pressing Enter or Space stops the run at
            // once.
            btnStop.Select();

            // 実行ごとに CancellationTokenSource を生成
            _cts = new CancellationTokenSource();
            // The token goes to every await and loop in the worker, so cancelling _cts stops the
            // work between entries or inside a copy.
            var token = _cts.Token;

            int result;

            try
            {
                // The worker runs on the thread pool. The await resumes on the UI thread, so the
                // code that follows may touch controls directly.
                result = await Task.Run(() => RunFuriwakeWorker(token));
            }
            catch (OperationCanceledException)
            {
                // Only cancellation is caught here. It switches the status text to the interrupted
                // message.
                stopFlag = true;
                // The count is the number of rows already in the list, taken before the final
                // buffer flush below.
                toolStripStatusLabel1.Text = $"中断されました（処理件数: {listView1.Items.Count}件）";
            }
            finally
            {
                IsRunning = false;
                // Disposed and set to null, so a later CancelRunning finds nothing to cancel.
                _cts?.Dispose();
                _cts = null;
                // タイマー停止＆最終残りを反映
                logTimer.Stop();
                // Set before the final flush so the rows added next leave the status text alone.
                _isCompleted = true;

                // --- 最後のバッファを確実に反映 ---
                if (LogBuffer.Count > 0)
                {
                    // The worker has returned by this point and the timer is stopped. These are
                    // the last rows, copied and cleared before they are posted.
                    var remains = new List<LogItem>(LogBuffer);
                    LogBuffer.Clear();

                    foreach (var log in remains)
                    {
                        // AddListViewItemSafe posts through BeginInvoke, so these rows are
                        // actually added only after this method yields at the delay below.
                        AddListViewItemSafe(log); // そのまま反映でOK
                    }
                }

                // 完了処理
                btnStop.Text = "OK";
                // The same button now reads OK. BtnStop_Click checks this text and closes the form
                // instead of cancelling.
                btnStop.Enabled = true;
                btnStop.BackColor = Color.RoyalBlue;
                btnStop.ForeColor = Color.White;
                btnStop.Select();

                // Awaiting lets the message loop run the rows posted above, so the count read next
                // includes them.
                await Task.Delay(50); // UI反映

                if (!stopFlag)
                {
                    // A cancelled run keeps its interrupted message. Otherwise the final count is
                    // shown.
                    toolStripStatusLabel1.Text = $"振り分け完了（処理件数: {listView1.Items.Count}件）";
                }

                // Clears the labels showing the current folder and file, since nothing is being
                // processed any more.
                lblProcFolder.Text = "";
                lblProcFile.Text = "";

                Text =
                    _mode == ClassifyMode.SingleCondition
                        ? $"振り分け完了 -［{_singleSetName}］"
                        : "振り分け完了 -［すべての条件］";

                // Commits the history gathered during this run, whether it finished or was
                // cancelled.
                HistoryManager.CommitTempHistory();

                // Flashes the window so a finished run is noticed when the form is in the
                // background.
                FlashWindowHelper.Flash(this.Handle);

            }
        }

        /// <summary>
        /// Lets the owner stop a run from outside. Between runs it does nothing, because _cts is
        /// null then.
        /// </summary>
        public void CancelRunning()
        {
            try
            {
                // Any exception is ignored, for example when the token source is disposed at the
                // same moment the run ends.
                _cts?.Cancel();
            }
            catch
            {
            }
        }

        // バッファに溜まったログを一定間隔でListViewへ反映
        private void LogTimer_Tick(object? sender, EventArgs e)
        {
            List<LogItem> items;
            // The buffer is copied and cleared under the lock and rendered outside it, so the
            // worker waits only for the copy.
            lock (_logLock)
            {
                if (LogBuffer.Count == 0) return;

                items = new List<LogItem>(LogBuffer);
                LogBuffer.Clear();
            }

            foreach (var item in items)
            {
                if (item != null)
                {
                    AddListViewItemSafe(item);
                }
            }
        }

        /// <summary>
        /// Chooses the icon from the result text: index 2 when it contains 失敗 or エラー, 1 when it
        /// contains スキップ, otherwise 0. These match the success, skip and error images in
        /// imageList1. For example 処理失敗（ファイル使用中） gets the error icon and red text, and スキップ（同名あり）
        /// gets the skip icon and grey text.
        /// </summary>
        private void AddListViewItemSafe(LogItem log)
        {
            SafeUI(() =>
            {
                int imageIndex = 0;
                string result = log.Result;
                if (result.Contains("失敗") || result.Contains("エラー"))
                {
                    imageIndex = 2;
                }
                else if (result.Contains("スキップ"))
                {
                    imageIndex = 1;
                }

                var item = new ListViewItem(log.SetName, imageIndex);
                item.SubItems.Add(log.FileName);
                item.SubItems.Add(log.Result);
                item.SubItems.Add(log.Dest);
                item.SubItems.Add(log.Time.ToString("yyyy/MM/dd HH:mm:ss"));

                if (imageIndex == 2)
                {
                    item.ForeColor = Color.Red;
                }
                else if (imageIndex == 1)
                {
                    item.ForeColor = ColorTranslator.FromHtml("#666666");
                }

                listView1.Items.Add(item);
                // Scrolls to the new last row so the newest result stays in view.
                listView1.EnsureVisible(listView1.Items.Count - 1);

                if (!_isCompleted)
                {
                    // While the run is active the status text shows the growing row count. After
                    // completion StartFuriwakeAsync writes the final text instead.
                    toolStripStatusLabel1.Text = $"振り分け処理実行中...（処理件数: {listView1.Items.Count}件）";
                }
            });
        }

        // UIスレッドへ安全に処理を渡す
        private void SafeUI(Action action)
        {
            // Drops the action while FormMain reports that the session is ending, so no UI work is
            // queued during shutdown.
            if (FormMain.Instance != null && FormMain.Instance._isEndingSession) return;
            // A form without a window handle, or one being disposed, cannot accept BeginInvoke, so
            // the update is simply dropped.
            if (!IsHandleCreated || Disposing || IsDisposed) return;

            try
            {
                // BeginInvoke queues the action and returns at once, even when called on the UI
                // thread. Errors from a form closing at the same moment are swallowed.
                BeginInvoke(action);
            }
            catch
            {
            }
        }


        // 実処理はここ
        private async Task<int> RunFuriwakeWorker(CancellationToken token)
        {
            // Sums the results of RunFuriwakeCore over every selected condition and every source
            // folder it resolves to.
            token.ThrowIfCancellationRequested();

            int total = 0;
            List<int> condsToRun;

            // A null _singleIndex builds the list 0 to Count-1. For example, three conditions give
            // 0, 1, 2.
            if (_singleIndex == null)
            {
                // すべての条件
                condsToRun = Enumerable.Range(0, FormMain.CondList.Count).ToList();
            }
            else
            {
                // 単一条件
                condsToRun = new List<int> { _singleIndex.Value };
            }

            // ここで select or checked の条件を回す
            foreach (int condIndex in condsToRun)
            {
                token.ThrowIfCancellationRequested();

                // The clone supplies the folder resolution and names for this iteration, while
                // RunFuriwakeCore reads the live entry at the same index.
                var data = FormMain.CondList[condIndex].Clone();

                // 条件選択モードなら指定条件のみ処理
                if (_mode == ClassifyMode.SingleCondition
                    || ConfigManager.Current.ExecChkBox == false
                    || data.Checked)
                {
                    token.ThrowIfCancellationRequested();

                    // 処理対象フォルダ取得
                    // ワーカー内：ローカル変数でフォルダ取得
                    var (sourceFolders, subFolder) = ResolveSourceFolders(data, SourceFolder);

                    // sourceFolders may be empty, in which case this condition does nothing.
                    // subFolder is true only when the condition uses its own source folder and
                    // asks for subfolders.
                    token.ThrowIfCancellationRequested();

                    // 疑わしいファイル機能が有効か
                    bool suspiciousFeatureEnabled =
                        ConfigManager.Current.NotExe ||
                        ConfigManager.Current.NotDouble;

                    // 設定されている隔離フォルダを取得
                    string doubtNorm = NormalizePath(ConfigManager.Current.DoubtFolder);

                    // 条件ごとの処理対象フォルダすべてを振り分け処理へ
                    foreach (string targetFolder in sourceFolders)
                    {
                        token.ThrowIfCancellationRequested();

                        // ① 隔離フォルダ自身は処理しない
                        if (suspiciousFeatureEnabled 
                            && ConfigManager.Current.NotClass == false 
                            && !string.IsNullOrEmpty(doubtNorm))
                        {
                            // This check applies only when a suspicious-file rule is on,
                            // suspicious files are moved rather than skipped, and DoubtFolder is
                            // set. Both sides pass through NormalizePath, so case and trailing
                            // backslashes do not matter.
                            string normTarget = NormalizePath(targetFolder);
                            if (normTarget == doubtNorm)
                            {
                                lock (_logLock) LogBuffer.Add(new LogItem
                                {
                                    Time = DateTime.Now,
                                    FileName = "",
                                    Dest = targetFolder,
                                    Result = "スキップ（振り分け対象外の隔離フォルダ）",
                                    SetName = data.SetName
                                });
                                continue;
                            }
                        }

                        // ② cond ベースで振り分け処理
                        try
                        {
                            // Each folder has its own try, so a failing folder is logged and the
                            // other folders and conditions still run. The filter lets cancellation
                            // through, which ends the whole run.
                            total += await RunFuriwakeCore(targetFolder, condIndex, token, subFolder).ConfigureAwait(false);
                        }
                        catch (Exception ex) when (ex is not OperationCanceledException)
                        {
                            // 振り分け元フォルダが無いなどの失敗は一覧に出し、次のフォルダ・条件へ進む
                            lock (_logLock) LogBuffer.Add(new LogItem
                            {
                                Time = DateTime.Now,
                                FileName = "",
                                Dest = targetFolder,
                                Result = "処理失敗 " + ex.Message,
                                SetName = data.SetName
                            });
                        }
                    }
                }
            }
            // The sum returned to StartFuriwakeAsync or StartFuriwakeCoreAsync.
            return total;
        }

        // 対象フォルダを処理する実体処理
        private async Task<int> RunFuriwakeCore(
                                        string targetFolder,
                                        int condIndex,
                                        CancellationToken token,
                                        bool subFolder)
        {
            // Value handed back to the worker as this folder's contribution to the total.
            int processed = 0;
            // The live condition is read here, not the clone made by the worker.
            var data = FormMain.CondList[condIndex];
            // Holds source folders whose folder operation failed in this call. Files whose
            // directory path starts with one of them are left out of the file stage below.
            HashSet<string> failedFolders = new(StringComparer.OrdinalIgnoreCase);
            /*================= 条件取得 =================*/
            string keywordRaw = data.Keyword;
            bool includeOrMode = data.IncludeOr;
            bool excludeOrMode = data.ExcludeOr;
            bool ignoreCase = data.IgnoreCase;
            bool ignoreZenkaku = data.IgnoreZenkaku;
            bool ignoreKana = data.IgnoreKana;
            bool isRegex = data.IsRegexMode;

            string baseDstFolder = data.Folder;
            // Without a destination folder nothing is done and nothing is logged for this source
            // folder.
            if (string.IsNullOrWhiteSpace(baseDstFolder)) return processed;

            bool folderOnly = data.FolderOnly;

            // デイリーバックアップモード優先
            if (data.DailyBackupMode)
            {
                // Daily backup copies only the top level of the source, whatever the condition's
                // subfolder setting.
                subFolder = false;
            }

            // Created on the first matching entry and reused for every later entry in this call,
            // folders and files alike, so one call makes at most one backup folder.
            string? dailyBackupFolder = null; // ★ ここがポイント
            // Kept so that a timestamp subfolder chosen for one entry does not carry over to the
            // next.
            string baseDstFolderOriginal = baseDstFolder; // ★ 最初の振り分け先ルート

            /*================= フォルダ単位処理 =================*/
            if (folderOnly || data.TargetFolder)
            {
                // The folder stage runs when the condition targets folders. With FolderOnly it
                // returns at the end of this block; otherwise the file stage follows.
                if (!Directory.Exists(targetFolder)) return processed;
                if (!Directory.Exists(baseDstFolder))
                    Directory.CreateDirectory(baseDstFolder);

                // Only the direct subfolders of the source are matched. Names rather than full
                // paths are kept for keyword matching.
                var folderList = Directory.GetDirectories(targetFolder, "*", SearchOption.TopDirectoryOnly)
                    .Where(dir => !failedFolders.Any(f =>
                        dir.StartsWith(f, StringComparison.OrdinalIgnoreCase)))
                    .Select(Path.GetFileName)
                    .ToList();

                foreach (string folderName in folderList)
                {
                    // A short asynchronous pause per folder, followed by a cancellation check, so
                    // STOP takes effect between entries.
                    await Task.Delay(1);
                    token.ThrowIfCancellationRequested();

                    string srcPath = Path.Combine(targetFolder, folderName);

                    token.ThrowIfCancellationRequested();
                    // Posted to the UI thread so the labels show which folder is being looked at.
                    // The file label is cleared because no file is in progress yet.
                    SafeUI(() =>
                    {
                        lblProcFolder.Text = "検索中フォルダ： " + srcPath;
                        lblProcFile.Text = "";
                    });


                    // ---------------- キーワード判定 ----------------
                    if (IsMatchKeyword(folderName, keywordRaw, ignoreCase,
                        ignoreZenkaku, ignoreKana, includeOrMode,
                        excludeOrMode, isRegex))
                    {
                        // ★★★ ここで NG 判定 ★★★
                        var ngArray = (ConfigManager.Current.NgKeyword ?? "")
                            .Split(' ', StringSplitOptions.RemoveEmptyEntries);

                        // NG words come from the settings as space-separated words with empties
                        // dropped. A folder whose name contains any of them, ignoring case, is
                        // logged as skipped.
                        var skipReason = ShouldSkipFolder(folderName, ngArray);
                        if (skipReason != SkipReason.None)
                        {
                            LogSkip(GetSkipDisplayText(skipReason), folderName, baseDstFolder, data.SetName);
                            continue;
                        }
                        // ------------------ 毎回ルートに戻す ------------------
                        baseDstFolder = baseDstFolderOriginal;

                        // サブフォルダ作成（フォルダ名用）
                        string? subFolderName = null;
                        // With timestamp folders on, the folder's last write time picks a
                        // subfolder under the original root. An empty pattern keeps the root
                        // itself.
                        if (data.TimestampFolder.Enabled)
                        {
                            var dirInfo = new DirectoryInfo(srcPath);
                            subFolderName = BuildTimestampFolderName(dirInfo.LastWriteTime, data.TimestampFolder);
                            if (!string.IsNullOrEmpty(subFolderName))
                            {
                                // ルート振り分け先に作成
                                baseDstFolder = Path.Combine(baseDstFolderOriginal, subFolderName);
                                if (!Directory.Exists(baseDstFolder))
                                    Directory.CreateDirectory(baseDstFolder);
                            }
                        }

                        // The destination keeps the source folder's name, under the root or the
                        // timestamp subfolder chosen above.
                        string dstPath = Path.Combine(baseDstFolder, folderName);
                        // Daily backup always copies, even when the condition is set to move.
                        bool isCopy = data.CopyExec || data.DailyBackupMode;

                        // 親子関係・同一フォルダチェック
                        if (!data.DailyBackupMode)
                        {
                            // Skips when the destination lies inside the source folder, because a
                            // folder cannot be copied or moved into itself.
                            if (IsSubPath(srcPath, dstPath))
                            {
                                string why = isCopy ? "スキップ（フォルダコピー/親子関係）" : "スキップ（フォルダ移動/親子関係）";
                                LogSkip(why, folderName, baseDstFolder, data.SetName);
                                continue;
                            }
                            else if (Path.GetFullPath(srcPath).Equals(Path.GetFullPath(dstPath), StringComparison.OrdinalIgnoreCase))
                            {
                                string why = isCopy ? "スキップ（フォルダコピー/同一フォルダ）" : "スキップ（フォルダ移動/同一フォルダ）";
                                LogSkip(why, folderName, baseDstFolder, data.SetName);
                                continue;
                            }
                        }

                        // ---------------- デイリーバックアップモードは特別処理 ----------------
                        if (data.DailyBackupMode)
                        {
                            // The backup folder is created once per call; later matches reuse it.
                            if (dailyBackupFolder == null)
                            {
                                // タイムスタンプを計算する
                                var tsClone = data.TimestampFolder.Clone();
                                tsClone.Enabled = true;             // ★ Enabledチェックを無視して強制サフィックス
                                // BuildTimestampFolderName returns an empty string while Enabled
                                // is false, so the clone is forced on to get a backup name every
                                // time. The stored condition is not changed.
                                string backupPattern = BuildTimestampFolderName(DateTime.Now, tsClone);

                                // フォルダ名に、そのタイムスタンプを利用する。
                                string parentRoot = baseDstFolder;
                                // GenerateBackupFolderName appends [n] when a folder with the same
                                // name already exists. It also creates intermediate folders when
                                // the pattern contains backslashes.
                                string folderBase = GenerateBackupFolderName(backupPattern, parentRoot);
                                dailyBackupFolder = Path.Combine(parentRoot, folderBase);

                                // デイリーバックアップフォルダを作成
                                Directory.CreateDirectory(dailyBackupFolder);

                                //--- 古いバックアップ削除 ---
                                if (ConfigManager.Current.DelDailyBk)
                                {
                                    SafeUI(() =>
                                    {
                                        lblProcFolder.Text = "デイリーバックアップフォルダ削除確認中...";
                                        lblProcFile.Text = "";
                                    });

                                    // Runs after the new backup folder exists, so that folder
                                    // counts among the DailyBkMax folders that are kept.
                                    var deleted = CleanupOldBackups(backupPattern, parentRoot, ConfigManager.Current.DailyBkMax);
                                    // Each deleted backup folder gets a history entry unless the
                                    // condition turns history off.
                                    if (data.NoHistory == false)
                                    {
                                        foreach (var folder in deleted)
                                        {
                                            HistoryManager.Add(new HistoryManager.HistoryItem
                                            {
                                                SettingName = data.SetName,
                                                FileName = Path.GetFileName(folder),
                                                SrcFolder = parentRoot,
                                                DestFolder = "",
                                                Time = DateTime.Now,
                                                Process = ProcessIconHelper.AddIcon("バックアップフォルダ自動削除")
                                            });
                                        }
                                    }
                                }
                            }

                            // ★★★ デイリーバックアップ自身を振り分け対象にしない ★★★
                            if (NormalizePath(srcPath) == NormalizePath(dailyBackupFolder))
                            {
                                // A source entry that is the backup folder itself is not copied
                                // into itself.
                                LogSkip(
                                    "スキップ（バックアップ先フォルダ自身）",
                                    folderName,
                                    dailyBackupFolder,
                                    data.SetName
                                );
                                continue;
                            }

                            string dstBackupPath = Path.Combine(dailyBackupFolder, folderName);

                            try
                            {
                                // An entry already present in the backup folder is skipped, not
                                // replaced.
                                if (Directory.Exists(dstBackupPath))
                                {
                                    lock (_logLock) LogBuffer.Add(new LogItem
                                    {
                                        Time = DateTime.Now,
                                        FileName = folderName,
                                        Dest = dailyBackupFolder,
                                        Result = "スキップ（フォルダコピー/同名あり）",
                                        SetName = data.SetName
                                    });
                                    continue;
                                }

                                // Passing true for isDailyBackupMode makes
                                // DirectoryCopyCancellableAsync delete the partial copy if copying
                                // fails.
                                await DirectoryCopyCancellableAsync(srcPath, dstBackupPath, true, true, token);

                                lock (_logLock) LogBuffer.Add(new LogItem
                                {
                                    Time = DateTime.Now,
                                    FileName = folderName,
                                    Dest = dailyBackupFolder,
                                    Result = "フォルダコピー",
                                    SetName = data.SetName
                                });

                                if (data.NoHistory == false)
                                {
                                    HistoryManager.Add(new HistoryManager.HistoryItem
                                    {
                                        SettingName = data.SetName,
                                        FileName = folderName,
                                        SrcFolder = targetFolder,
                                        DestFolder = dailyBackupFolder,
                                        Time = DateTime.Now,
                                        Process = ProcessIconHelper.AddIcon("フォルダコピー")
                                    });
                                }

                            }
                            catch (Exception ex)
                            {
                                // The source is added to failedFolders below, so the file stage
                                // leaves its contents alone.
                                lock (_logLock) LogBuffer.Add(new LogItem
                                {
                                    Time = DateTime.Now,
                                    FileName = folderName,
                                    Dest = baseDstFolder,   // ★ ここは意図的
                                    Result = "フォルダコピー失敗: " + ex.Message,
                                    SetName = data.SetName
                                });
                                failedFolders.Add(srcPath);
                            }

                        }
                        else if (Directory.Exists(srcPath) && (File.GetAttributes(srcPath) & (FileAttributes.Hidden | FileAttributes.System)) == 0)
                        {
                            // ---------------- 通常フォルダ処理 ----------------
                            /*================= 共通メタ =================*/
                            isCopy = data.CopyExec;

                            // ① dest フォルダが存在しない場合
                            if (!Directory.Exists(dstPath))
                            {
                                var dirInfo = new DirectoryInfo(srcPath);
                                // Creation and write times are read before the copy, so they can
                                // be put back on the new folder, which the copy would otherwise
                                // stamp with the current time.
                                var origCreate = dirInfo.CreationTime;
                                var origWrite = dirInfo.LastWriteTime;

                                try
                                {
                                    if (isCopy)
                                    {
                                        // Subfolders are included. Passing false means a failed
                                        // copy leaves whatever was already copied.
                                        await DirectoryCopyCancellableAsync(srcPath, dstPath, true, false, token);

                                        var dstDir = new DirectoryInfo(dstPath);
                                        dstDir.CreationTime = origCreate;
                                        dstDir.LastWriteTime = origWrite;
                                    }
                                    else
                                    {
                                        // On the same drive the folder is renamed in place; across
                                        // drives it is copied and then deleted. See
                                        // MoveFolderHybridAsync.
                                        await MoveFolderHybridAsync(srcPath, dstPath, token);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lock (_logLock) LogBuffer.Add(new LogItem
                                    {
                                        Time = DateTime.Now,
                                        FileName = folderName,
                                        Dest = baseDstFolder,
                                        Result = (isCopy ? "フォルダコピー失敗" : "フォルダ移動失敗") + ": " + ex.Message,
                                        SetName = data.SetName
                                    });
                                    failedFolders.Add(srcPath);
                                    // continue skips the success row and history entry for this
                                    // folder.
                                    continue;
                                }

                                lock (_logLock) LogBuffer.Add(new LogItem
                                {
                                    Time = DateTime.Now,
                                    FileName = folderName,
                                    Dest = baseDstFolder,
                                    Result = isCopy ? "フォルダコピー" : "フォルダ移動",
                                    SetName = data.SetName
                                });

                                // A history entry is written unless the condition turns history
                                // off. It records the source root and the destination used.
                                if (data.NoHistory == false)
                                {
                                    HistoryManager.Add(new HistoryManager.HistoryItem
                                    {
                                        SettingName = data.SetName,
                                        FileName = folderName,
                                        SrcFolder = targetFolder,
                                        DestFolder = baseDstFolder,
                                        Time = DateTime.Now,
                                        Process = ProcessIconHelper.AddIcon(isCopy ? "フォルダコピー" : "フォルダ移動")
                                    });
                                }
                            }
                            else
                            {
                                // ---------------- dest が存在する場合の重複処理 ----------------
                                var dirInfo = new DirectoryInfo(srcPath);
                                var origCreate = dirInfo.CreationTime;
                                var origWrite = dirInfo.LastWriteTime;

                                // Cast from the setting. A value outside 0 to 2 matches no case
                                // below, so the folder is passed over with no log row.
                                SameNameAction sameNameAction = (SameNameAction)ConfigManager.Current.SameName1;

                                switch (sameNameAction)
                                {
                                    case SameNameAction.Skip:
                                        LogSkip(isCopy ? "スキップ（フォルダコピー/同名あり）" : "スキップ（フォルダ移動/同名あり）", folderName, baseDstFolder, data.SetName);
                                        continue;

                                    case SameNameAction.Rename:
                                        {
                                            // Finds the first free name: folder, then folder[1],
                                            // folder[2] and so on under the destination. For
                                            // example, with folder and folder[1] present,
                                            // folder[2] is used.
                                            string newName = GetUniqueFolderName(baseDstFolder, folderName);
                                            string newDst = Path.Combine(baseDstFolder, newName);

                                            try
                                            {
                                                if (isCopy)
                                                {
                                                    await DirectoryCopyCancellableAsync(srcPath, newDst, true, false, token);
                                                    var newDirInfo = new DirectoryInfo(newDst);
                                                    newDirInfo.CreationTime = origCreate;
                                                    newDirInfo.LastWriteTime = origWrite;
                                                }
                                                else
                                                {
                                                    await MoveFolderHybridAsync(srcPath, newDst, token);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                lock (_logLock) LogBuffer.Add(new LogItem
                                                {
                                                    Time = DateTime.Now,
                                                    FileName = folderName,
                                                    Dest = baseDstFolder,
                                                    Result = (isCopy ? "フォルダコピー失敗" : "フォルダ移動失敗") + ": " + ex.Message,
                                                    SetName = data.SetName
                                                });
                                                failedFolders.Add(srcPath);
                                                continue;
                                            }

                                            lock (_logLock) LogBuffer.Add(new LogItem
                                            {
                                                Time = DateTime.Now,
                                                FileName = newName,
                                                Dest = baseDstFolder,
                                                Result = isCopy ? "フォルダコピー（リネーム）" : "フォルダ移動（リネーム）",
                                                SetName = data.SetName
                                            });

                                            if (data.NoHistory == false)
                                            {
                                                HistoryManager.Add(new HistoryManager.HistoryItem
                                                {
                                                    SettingName = data.SetName,
                                                    FileName = newName,
                                                    SrcFolder = targetFolder,
                                                    DestFolder = baseDstFolder,
                                                    Time = DateTime.Now,
                                                    Process = ProcessIconHelper.AddIcon(isCopy ? "フォルダコピー（リネーム）" : "フォルダ移動（リネーム）")
                                                });
                                            }
                                            break;
                                        }

                                    case SameNameAction.Overwrite:
                                        {
                                            // safe overwrite
                                            var overwriteResult = await SafeOverwriteFolderAsync(srcPath, dstPath, isCopy, token);

                                            if (!overwriteResult.Success)
                                            {
                                                lock (_logLock) LogBuffer.Add(new LogItem
                                                {
                                                    Time = DateTime.Now,
                                                    FileName = folderName,
                                                    Dest = baseDstFolder,
                                                    Result = "フォルダ上書き失敗",
                                                    SetName = data.SetName
                                                });
                                                failedFolders.Add(srcPath);
                                            }
                                            else
                                            {
                                                // 移動モードの場合だけ元フォルダは削除（残したファイルがあれば元フォルダも残す）
                                                if (!isCopy && !overwriteResult.PartialFail)
                                                {
                                                    try
                                                    {
                                                        FileUtil.Delete(srcPath);
                                                    }
                                                    catch
                                                    {
                                                        failedFolders.Add(srcPath);
                                                        lock (_logLock) LogBuffer.Add(new LogItem
                                                        {
                                                            Time = DateTime.Now,
                                                            FileName = folderName,
                                                            Dest = baseDstFolder,
                                                            Result = "フォルダ移動（上書き）元削除失敗",
                                                            SetName = data.SetName
                                                        });
                                                        // continue skips the success row, so a failed source
                                                        // delete shows only this error.
                                                        continue;
                                                    }
                                                }

                                                // タイムスタンプ保持（copyのみ対象）
                                                if (isCopy)
                                                {
                                                    // Only copies restore the source folder's times; in
                                                    // move mode the existing destination keeps its own
                                                    // times.
                                                    var dstDir = new DirectoryInfo(dstPath);
                                                    dstDir.CreationTime = origCreate;
                                                    dstDir.LastWriteTime = origWrite;
                                                }

                                                string resultMsg;
                                                // The row text and history label say whether the
                                                // overwrite was complete or partial.
                                                if (overwriteResult.PartialFail)
                                                    resultMsg = isCopy ? "フォルダコピー（上書き・一部失敗）" : "フォルダ移動（上書き・一部失敗）";
                                                else
                                                    resultMsg = isCopy ? "フォルダコピー（上書き）" : "フォルダ移動（上書き）";

                                                lock (_logLock) LogBuffer.Add(new LogItem
                                                {
                                                    Time = DateTime.Now,
                                                    FileName = folderName,
                                                    Dest = baseDstFolder,
                                                    Result = resultMsg,
                                                    SetName = data.SetName
                                                });

                                                if (data.NoHistory == false)
                                                {
                                                    HistoryManager.Add(new HistoryManager.HistoryItem
                                                    {
                                                        SettingName = data.SetName,
                                                        FileName = folderName,
                                                        SrcFolder = targetFolder,
                                                        DestFolder = baseDstFolder,
                                                        Time = DateTime.Now,
                                                        Process = ProcessIconHelper.AddIcon(resultMsg)
                                                    });
                                                }
                                            }
                                            break;
                                        }
                                }

                            }
                        }
                    }
                }

                // ------------------ HistoryManager に反映 ------------------
                if (folderOnly)
                {
                    // With FolderOnly the file stage is skipped, so pending temp history is moved
                    // into HistoryList and appended to HistoryManager before returning.
                    if (data.NoHistory == false && HistoryManager.TempHistoryList.Count > 0)
                    {
                        HistoryList.AddRange(HistoryManager.TempHistoryList);
                        HistoryManager.TempHistoryList.Clear();
                    }
                    if (data.NoHistory == false && HistoryList.Count > 0)
                    {
                        HistoryManager.AppendRange(HistoryList);
                        HistoryList.Clear();
                    }

                    return processed;
                }

            }

            // The folder stage may have pointed baseDstFolder at a timestamp subfolder, so the
            // file stage starts again from the root.
            baseDstFolder = baseDstFolderOriginal;

            /*================= ファイル単位処理 =================*/
            SearchOption searchOption =
                subFolder ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;

            // The whole list is built before any file is moved, so moving or renaming files in the
            // loop does not change what is enumerated. Files are left out when their directory
            // path starts with a path in failedFolders.
            var files = Directory.EnumerateFiles(targetFolder, "*", searchOption)
                .Where(path => !failedFolders.Any(f =>
                    Path.GetDirectoryName(path).StartsWith(f, StringComparison.OrdinalIgnoreCase)))
                .ToList(); // どこかで evaluation しないとダメらしい

            foreach (string filePath in files)
            {
                // Same short pause and cancellation check per file as in the folder stage.
                await Task.Delay(1);
                token.ThrowIfCancellationRequested();

                string fileName = Path.GetFileName(filePath);
                string destFileName = fileName;


                // Hidden and system files are passed over without a log row.
                if ((File.GetAttributes(filePath) & (FileAttributes.Hidden | FileAttributes.System)) != 0) continue;

                token.ThrowIfCancellationRequested();
                SafeUI(() =>
                {
                    lblProcFolder.Text = "検索中フォルダ： " + Path.GetDirectoryName(filePath);
                });

                // キーワード判定
                if (!IsMatchKeyword(fileName, keywordRaw, ignoreCase, ignoreZenkaku, ignoreKana, includeOrMode, excludeOrMode, isRegex))
                {
                    // A file whose name does not match the keywords leaves no row, so the list
                    // shows only candidates.
                    continue; // KeyWord判定に引っかからなかったのでスキップ
                }

                token.ThrowIfCancellationRequested();
                SafeUI(() =>
                {
                    lblProcFile.Text = "処理中ファイル： " + fileName;
                });

                // ★★★ ここで NG / _incomplete 判定 ★★★
                var ngArray = (ConfigManager.Current.NgKeyword ?? "")
                    .Split(' ', StringSplitOptions.RemoveEmptyEntries);

                // Per file, the checks run in this order: keyword, then NG words, _incomplete and
                // locked state, then the suspicious-file rule, then the two size conditions, and
                // only then the copy or move.
                var skipReason = ShouldSkipFile(filePath, ngArray);
                if (skipReason != SkipReason.None)
                {
                    // 除外ファイルはLogBufferに記録
                    lock (_logLock) LogBuffer.Add(new LogItem
                    {
                        Time = DateTime.Now,
                        FileName = fileName,
                        Dest = "",
                        Result = GetSkipDisplayText(skipReason),
                        SetName = data.SetName
                    });
                    continue;
                }

                token.ThrowIfCancellationRequested();

                // Suspicious files never reach normal sorting. They are either skipped or moved to
                // the quarantine folder, and the loop continues.
                if (IsSuspiciousFile(filePath))
                {
                    if (ConfigManager.Current.NotClass)
                    {
                        // 隔離移動は絶対しない
                        LogSkip("スキップ（疑わしいファイル）", fileName, "", data.SetName);
                    }
                    else
                    {
                        string doubtPath = ConfigManager.Current.DoubtFolder;

                        // When DoubtFolder is empty or missing, the file is only skipped; no
                        // folder is created for it.
                        if (string.IsNullOrEmpty(doubtPath) || !Directory.Exists(doubtPath))
                        {
                            LogSkip("スキップ（隔離フォルダ未設定）", fileName, "", data.SetName);
                        }
                        else
                        {
                            // The quarantine keeps only the file name, so files from different
                            // subfolders end up side by side.
                            string targetPath = Path.Combine(doubtPath, fileName);

                            try
                            {
                                // 隔離フォルダの同名ファイルは上書きする
                                if (File.Exists(targetPath))
                                {
                                    // File.Move here does not overwrite, so an existing file of
                                    // the same name is deleted first. The quarantine holds the
                                    // last file moved under that name.
                                    FileUtil.Delete(targetPath);
                                }

                                File.Move(filePath, targetPath);

                                lock (_logLock) LogBuffer.Add(new LogItem
                                {
                                    Time = DateTime.Now,
                                    FileName = fileName,
                                    Dest = doubtPath,
                                    Result = "移動（隔離）",
                                    SetName = data.SetName
                                });

                                if (data.NoHistory == false)
                                {
                                    HistoryManager.Add(new HistoryManager.HistoryItem
                                    {
                                        SettingName = data.SetName,
                                        FileName = fileName,
                                        SrcFolder = Path.GetDirectoryName(filePath),
                                        DestFolder = doubtPath,
                                        Time = DateTime.Now,
                                        Process = ProcessIconHelper.AddIcon("移動（隔離）")
                                    });
                                }
                            }
                            catch
                            {
                                // Any failure, such as a file in use, is shown as a skip with the
                                // skip icon, not as an error.
                                LogSkip("スキップ（隔離フォルダ移動失敗）", fileName, "", data.SetName);
                            }
                        }
                    }

                    continue;
                }

                token.ThrowIfCancellationRequested();

                // サイズ条件
                var fi = new FileInfo(filePath);
                // Both size conditions must pass. A disabled condition passes every file.
                if (!MatchSizeCondition(fi, data.Size1))
                {
                    LogSkip("スキップ（サイズ条件1）", fileName, "", data.SetName);
                    continue;
                }
                if (!MatchSizeCondition(fi, data.Size2))
                {
                    LogSkip("スキップ（サイズ条件2）", fileName, "", data.SetName);
                    continue;
                }

                // ---------------- デイリーバックアップモードは特別処理 ----------------
                if (data.DailyBackupMode)
                {
                    if (dailyBackupFolder == null)
                    {
                        // timestampだけ計算する
                        var tsClone = data.TimestampFolder.Clone();
                        tsClone.Enabled = true;             // ← ここがキモ
                        // Same backup name rule as in the folder stage. If the folder stage
                        // already created the backup folder in this call, this block is skipped
                        // and that folder is reused.
                        string backupPattern = BuildTimestampFolderName(DateTime.Now, tsClone);

                        // フォルダ名に、そのタイムスタンプを利用する。
                        string parentRoot = baseDstFolder;
                        string folderBase = GenerateBackupFolderName(backupPattern, parentRoot);

                        dailyBackupFolder = Path.Combine(parentRoot, folderBase);
                        Directory.CreateDirectory(dailyBackupFolder);

                        // 古いデイリーバックアップの削除
                        if (ConfigManager.Current.DelDailyBk)
                        {
                            SafeUI(() =>
                            {
                                lblProcFolder.Text = "デイリーバックアップフォルダ削除確認中...";
                                lblProcFile.Text = "";
                            });

                            var deleted = CleanupOldBackups(backupPattern, parentRoot, ConfigManager.Current.DailyBkMax);
                            if (data.NoHistory == false)
                            {
                                foreach (var folder in deleted)
                                {
                                    HistoryManager.Add(new HistoryManager.HistoryItem
                                    {
                                        SettingName = data.SetName,
                                        FileName = Path.GetFileName(folder),
                                        SrcFolder = parentRoot,
                                        DestFolder = "",
                                        Time = DateTime.Now,
                                        Process = ProcessIconHelper.AddIcon("バックアップフォルダ自動削除")
                                    });
                                }
                            }
                        }
                    }

                    string dstPath = Path.Combine(dailyBackupFolder, fileName);

                    try
                    {
                        // 同名ファイルを上書きしない処理
                        if (File.Exists(dstPath))
                        {
                            // The backup keeps the file already there and reports a skip.
                            LogSkip("スキップ（コピー/同名あり）", fileName, dailyBackupFolder, data.SetName);
                            continue;
                        }

                        // The copy keeps the source's creation, write and access times, so the
                        // backup matches the original.
                        await CopyFileCancellableAsync(filePath, dstPath, token);

                        lock (_logLock) LogBuffer.Add(new LogItem
                        {
                            Time = DateTime.Now,
                            FileName = fileName,
                            Dest = dailyBackupFolder,
                            Result = "コピー",
                            SetName = data.SetName
                        });

                        if (data.NoHistory == false)
                        {
                            HistoryManager.Add(new HistoryManager.HistoryItem
                            {
                                SettingName = data.SetName,
                                FileName = fileName,
                                SrcFolder = Path.GetDirectoryName(filePath),
                                DestFolder = dailyBackupFolder,
                                Time = DateTime.Now,
                                Process = ProcessIconHelper.AddIcon("コピー")
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        lock (_logLock) LogBuffer.Add(new LogItem
                        {
                            Time = DateTime.Now,
                            FileName = fileName,
                            Dest = dailyBackupFolder,
                            Result = "コピー失敗: " + ex.Message,
                            SetName = data.SetName
                        });
                    }

                    // 拡張子変更
                    if (data.ExtChange == false)
                    {
                        // The rename applies to the backup copy, not the source.
                        // ApplyExtensionChange returns null when the copy is absent, for example
                        // after a failed copy whose partial file was deleted.
                        string? extResultPath = ApplyExtensionChange(dstPath);
                        if (extResultPath != null && data.NoHistory == false)
                        {
                            // 直近にバックアップフォルダ用の処理があれば、その processKind を引き継ぐ
                            var lastItem = HistoryList.Count > 0 ? HistoryList[HistoryList.Count - 1] : null;
                            string processKind;

                            if (lastItem != null && lastItem.Process.StartsWith("移動"))
                            {
                                processKind = "移動（拡張子変更）";
                            }
                            else if (lastItem != null && lastItem.Process.StartsWith("コピー"))
                            {
                                processKind = "コピー（拡張子変更）";
                            }
                            else
                            {
                                processKind = "拡張子変更";
                            }

                            HistoryManager.Add(new HistoryManager.HistoryItem
                            {
                                SettingName = data.SetName,
                                FileName = Path.GetFileName(extResultPath),
                                SrcFolder = dailyBackupFolder,
                                DestFolder = dailyBackupFolder,
                                Time = DateTime.Now,
                                Process = ProcessIconHelper.AddIcon(processKind)
                            });
                        }
                    }

                    // Files in backup mode skip all the move, compare and same-name handling
                    // below.
                    continue; // 通常処理はスキップ
                }

                /*================= 共通メタ =================*/
                bool isCopy = data.CopyExec;
                // Stays empty for a plain copy or move and is filled by the rename and overwrite
                // branches, which decide the row text.
                var operation = ""; // result

                /*================= 振り分け先フォルダのタイムスタンプ計算 =================*/
                string newDst = baseDstFolder;
                if (data.TimestampFolder.Enabled)
                {
                    // The subfolder name comes from the file's last write time. The folder is
                    // created further down, only when the file is actually copied or moved there.
                    string dateFolderPath = BuildTimestampFolderName(File.GetLastWriteTime(filePath), data.TimestampFolder);
                    if (!string.IsNullOrEmpty(dateFolderPath))
                    {
                        // 振り分け先フォルダを作る
                        newDst = Path.Combine(baseDstFolder, dateFolderPath);
                    }
                }
                // newPath changes if the file is renamed.
                string newPath = Path.Combine(newDst, fileName);


                /*================= 親子関係 / 同一フォルダチェック =================*/
                string srcNorm = NormalizePath(Path.GetDirectoryName(filePath));
                string dstNorm = NormalizePath(newDst);

                // Both sides have passed through NormalizePath, so C:\In\ and c:\in count as the
                // same folder and the file is skipped.
                if (srcNorm == dstNorm)
                {
                    string why = isCopy ? "スキップ（コピー/同一フォルダ）" : "スキップ（移動/同一フォルダ）";
                    LogSkip(why, fileName, newDst, data.SetName);
                    continue;
                }

                // True when the destination lies inside the file's own folder, for example C:\in
                // as the source folder and C:\in\sorted as the destination.
                if (IsParentOrSame(srcNorm, dstNorm))
                {
                    string why = isCopy ? "スキップ（コピー/親子関係）" : "スキップ（移動/親子関係）";
                    LogSkip(why, fileName, newDst, data.SetName);
                    continue;
                }

                /*================= 移動モード・既存ファイルのみ比較 =================*/
                // サイズ比較で候補を絞ったのち、フルコンペアをする処理
                if ((ConfigManager.Current.FileComp == true) && (data.CompareMode == false) && (isCopy == false))
                {
                    // The file may have disappeared since the list was built; then it is passed
                    // over without a row.
                    if (!File.Exists(filePath)) continue;
                    var srcInfo = new FileInfo(filePath);

                    if (Directory.Exists(newDst))
                    {
                        // Only files with exactly the source's length in the top level of the
                        // destination are compared byte by byte. For a 10-byte source only other
                        // 10-byte files are read.
                        var existingFiles = Directory.GetFiles(newDst, "*", SearchOption.TopDirectoryOnly)
                            .Where(f => File.Exists(f))
                            .Where(f => new FileInfo(f).Length == srcInfo.Length);

                        bool duplicateFound = false;
                        foreach (var dstFile in existingFiles)
                        {
                            token.ThrowIfCancellationRequested();

                            try
                            {
                                if (!File.Exists(filePath)) continue;

                                // Shows the progress controls at 0% before each candidate is
                                // compared.
                                CompareProgress?.Invoke(fileName, Path.GetFileName(dstFile), 0);

                                // FileCompareUtil reports percentages through the callback, which
                                // raises CompareProgress again for the status bar.
                                if (FileCompareUtil.AreFilesIdentical(filePath, dstFile,
                                    p => CompareProgress?.Invoke(fileName, Path.GetFileName(dstFile), p),
                                    token))
                                {
                                    duplicateFound = true;
                                    break;
                                }
                            }
                            finally
                            {
                                // Sent even when the comparison throws, so the progress controls
                                // are hidden again.
                                CompareProgress?.Invoke(fileName, Path.GetFileName(dstFile), null);
                            }
                        }
                        if (duplicateFound == true)
                        {
                            // The destination already holds an identical file, so the source is
                            // deleted instead of moved and no new file is written.
                            FileUtil.Delete(filePath);

                            lock (_logLock) LogBuffer.Add(new LogItem
                            {
                                Time = DateTime.Now,
                                FileName = fileName,
                                Dest = newDst,
                                Result = "元削除（重複ファイル）",
                                SetName = data.SetName
                            });

                            if (data.NoHistory == false)
                            {
                                HistoryManager.Add(new HistoryManager.HistoryItem
                                {
                                    SettingName = data.SetName,
                                    FileName = fileName,
                                    SrcFolder = Path.GetDirectoryName(filePath),
                                    DestFolder = newDst,
                                    Time = DateTime.Now,
                                    Process = ProcessIconHelper.AddIcon("元削除（重複ファイル）")
                                });
                            }
                            continue; // 重複なので処理終わり
                        }
                    }
                }

                token.ThrowIfCancellationRequested();



                /*================= 移動 / コピー / 上書き処理 =================*/
                try
                {
                    if (File.Exists(newPath))
                    {
                        // Cast from the file setting. A value outside 0 to 2 matches no case, and
                        // the file then takes the normal path below with its original name.
                        SameNameAction action = (SameNameAction)ConfigManager.Current.SameName0;

                        switch (action)
                        {
                            case SameNameAction.Skip:
                                LogSkip("スキップ（同名あり）", fileName, newDst, data.SetName);
                                continue;

                            case SameNameAction.Rename:
                                // GetUniqueName gives name[1].ext, name[2].ext and so on. The
                                // renamed path then goes through the normal copy or move below.
                                newPath = GetUniqueName(newPath);
                                destFileName = Path.GetFileName(newPath);
                                operation = isCopy ? "コピー（リネーム）" : "移動（リネーム）";
                                break;

                            case SameNameAction.Overwrite:
                                // A destination held open by another process makes
                                // SafeOverwriteFileAsync throw IOException, which the outer catch
                                // logs as a failure for this file.
                                var overwriteResult = await SafeOverwriteFileAsync(filePath, newPath,
                                    token, isCopy);


                                if (!overwriteResult.Success)
                                {
                                    // If the destination vanished in the meantime, break leaves
                                    // the switch. The file is then copied or moved normally and
                                    // logged as a plain copy or move.
                                    if (!File.Exists(newPath))
                                    {
                                        // 上書き失敗
                                        // 上書き対象ファイルが存在しない場合は【通常処理】に流す
                                        break;
                                    }
                                    // 上書き失敗
                                    // 上書き対象ファイルが残っている場合はスキップ
                                    LogSkip("スキップ（上書き失敗）", fileName, newDst, data.SetName);
                                    continue;
                                }

                                // For example, a move that overwrote completely is logged as
                                // 移動（上書き）, and its history label becomes ➡️移動 🔁上書き.
                                operation =
                                    overwriteResult.PartialFail
                                        ? (isCopy ? "コピー（同名あり/上書き・一部失敗）" : "移動（同名あり/上書き・一部失敗）")
                                        : (isCopy ? "コピー（上書き）" : "移動（上書き）");

                                lock (_logLock) LogBuffer.Add(new LogItem
                                {
                                    Time = DateTime.Now,
                                    FileName = destFileName,
                                    Dest = newDst,
                                    Result = operation,
                                    SetName = data.SetName
                                });

                                if (data.NoHistory == false)
                                {
                                    HistoryManager.Add(new HistoryManager.HistoryItem
                                    {
                                        SettingName = data.SetName,
                                        FileName = destFileName,
                                        SrcFolder = Path.GetDirectoryName(filePath),
                                        DestFolder = newDst,
                                        Time = DateTime.Now,
                                        Process = ProcessIconHelper.AddIcon(operation)
                                    });
                                }

                                // 上書き後の拡張子変更
                                if (data.ExtChange == false)
                                {
                                    // The overwritten destination may get its extension changed
                                    // too. Only a successful change adds a history entry.
                                    string? extChangedPath = ApplyExtensionChange(newPath);
                                    if (extChangedPath != null && data.NoHistory == false)
                                    {
                                        string processKind;
                                        if (operation.Contains("移動")) processKind = "移動（拡張子変更）";
                                        else if (operation.Contains("コピー")) processKind = "コピー（拡張子変更）";
                                        else processKind = "拡張子変更";

                                        HistoryManager.Add(new HistoryManager.HistoryItem
                                        {
                                            SettingName = data.SetName,
                                            FileName = Path.GetFileName(extChangedPath),
                                            SrcFolder = Path.GetDirectoryName(newPath),
                                            DestFolder = Path.GetDirectoryName(extChangedPath),
                                            Time = DateTime.Now,
                                            Process = ProcessIconHelper.AddIcon(processKind)
                                        });
                                    }
                                }

                                // 次のファイルへ（通常フローは抜けるため、ここで continue）
                                continue;
                        }
                    }
                    // newDstフォルダがなければ作る
                    if (!Directory.Exists(newDst))
                        Directory.CreateDirectory(newDst);

                    // Checked once more before the copy or move begins, after the destination
                    // folder exists.
                    token.ThrowIfCancellationRequested();


                    // 通常・同名リネーム時処理
                    if (isCopy)
                    {
                        try
                        {
                            // CopyFileCancellableAsync deletes its partial target on failure, so a
                            // failed copy leaves nothing at newPath.
                            await CopyFileCancellableAsync(filePath, newPath, token);

                            // An empty operation means neither rename nor overwrite applied, so
                            // the row reads as a plain copy.
                            if (string.IsNullOrEmpty(operation))
                                operation = "コピー";

                            lock (_logLock) LogBuffer.Add(new LogItem
                            {
                                Time = DateTime.Now,
                                FileName = destFileName,
                                Dest = newDst,
                                Result = operation,
                                SetName = data.SetName
                            });

                            if (data.NoHistory == false)
                            {
                                HistoryManager.Add(new HistoryManager.HistoryItem
                                {
                                    SettingName = data.SetName,
                                    FileName = destFileName,
                                    SrcFolder = Path.GetDirectoryName(filePath),
                                    DestFolder = newDst,
                                    Time = DateTime.Now,
                                    Process = ProcessIconHelper.AddIcon(operation)
                                });
                            }
                        }
                        catch (Exception ex)
                        {
                            lock (_logLock) LogBuffer.Add(new LogItem
                            {
                                Time = DateTime.Now,
                                FileName = destFileName,
                                Dest = newDst,
                                Result = "コピー失敗: " + ex.Message,
                                SetName = data.SetName
                            });
                            // break ends the loop over the rest of this folder's files, not only
                            // this file.
                            break;
                        }

                        // 拡張子変更
                        if (data.ExtChange == false)
                        {
                            // Renames the copied file when an extension rule matches.
                            // UpdateHistoryForExtensionChange rewrites the last temp history entry
                            // when it points at this file.
                            ApplyExtensionChange(newPath);
                        }
                        continue;
                    }

                    // 通常移動
                    try
                    {
                        // On the same drive an existing target is replaced through
                        // SafeOverwriteFileAsync; across drives the file is copied and then the
                        // source deleted.
                        await MoveFileHybridAsync(filePath, newPath, token);

                        // operation が空なら、ここで必ず「移動」にする
                        if (string.IsNullOrEmpty(operation))
                            operation = "移動";

                        lock (_logLock) LogBuffer.Add(new LogItem
                        {
                            Time = DateTime.Now,
                            FileName = destFileName,
                            Dest = newDst,
                            Result = operation,
                            SetName = data.SetName
                        });

                        if (data.NoHistory == false)
                        {
                            HistoryManager.Add(new HistoryManager.HistoryItem
                            {
                                SettingName = data.SetName,
                                FileName = destFileName,
                                SrcFolder = Path.GetDirectoryName(filePath),
                                DestFolder = newDst,
                                Time = DateTime.Now,
                                Process = ProcessIconHelper.AddIcon(operation)
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        lock (_logLock) LogBuffer.Add(new LogItem
                        {
                            Time = DateTime.Now,
                            FileName = destFileName,
                            Dest = newDst,
                            Result = "移動失敗: " + ex.Message,
                            SetName = data.SetName
                        });
                        // As in the copy branch, break stops this folder's file loop.
                        break;
                    }

                    if (data.ExtChange == false)
                    {
                        // Renames the moved file when an extension rule matches. The history entry
                        // is rewritten the same way as after a copy.
                        ApplyExtensionChange(newPath);
                    }
                }
                catch (Exception ex)
                {
                    // Catches what escapes the branches above, such as a failed directory creation
                    // or the IOException for a locked overwrite target, and logs it for this file.
                    lock (_logLock) LogBuffer.Add(new LogItem
                    {
                        Time = DateTime.Now,
                        FileName = fileName,
                        Dest = newDst,
                        Result = "処理失敗 " + ex.Message,
                        SetName = data.SetName
                    });
                }
            }
            return processed;
        }

        /// <summary>
        /// Returns a comparable form of a path: an empty string for null or blank input, otherwise
        /// the full path without trailing backslashes, in lower case. For example C:\Data\ becomes
        /// c:\data.
        /// </summary>
        private static string NormalizePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return "";
            return Path.GetFullPath(path.TrimEnd('\\')).ToLowerInvariant();
        }

        // 親子関係（同一含む）チェック
        private static bool IsParentOrSame(string parentNorm, string childNorm)
        {
            // IsSubPath appends a separator, so "c:\a" is not the parent of "c:\ab". Empty input
            // is never a parent.
            return !string.IsNullOrEmpty(parentNorm)
                && !string.IsNullOrEmpty(childNorm)
                && IsSubPath(parentNorm, childNorm);
        }

        /// <summary>
        /// スキップ処理用ログ追加
        ///     - ロック付きで LogBuffer 追加を統一
        ///     - Time は統一的に DateTime.Now
        /// </summary>
        private void LogSkip(string reason, string fileName, string dest, string setName)
        {
            // Takes _logLock because worker code calls this while the timer drains the buffer on
            // the UI thread.
            lock (_logLock)
            {
                LogBuffer.Add(new LogItem
                {
                    Time = DateTime.Now,
                    FileName = fileName,
                    Dest = dest,
                    Result = reason,
                    SetName = setName
                });
            }
        }

        /// <summary>
        /// 同名ファイルの上書きを、退避ファイルを使って安全に行う処理です。
        /// 呼び出し側は Success / PartialFail を見て結果を判断します。
        /// </summary>
        /// <param name="srcPath"></param>
        /// <param name="dstPath"></param>
        /// <param name="token"></param>
        /// <param name="isCopy"></param>
        /// <returns></returns>
        public async Task<FolderOverwriteResult> SafeOverwriteFileAsync(string srcPath, string dstPath, CancellationToken token, bool isCopy)
        {
            // Replaces an existing file by renaming it to a backup name, copying or moving the
            // source into place, and deleting the backup only after success; on failure the backup
            // is moved back.
            token.ThrowIfCancellationRequested();

            var result = new FolderOverwriteResult
            {
                Success = true,
                PartialFail = false
            };

            // With no existing target there is nothing to overwrite. Success false lets the caller
            // fall back to a normal copy or move.
            if (!File.Exists(dstPath))
            {
                result.Success = false;
                return result;
            }

            // 使用中チェック
            try
            {
                // Opening the target with FileShare.None fails while another process holds it.
                // This is reported as IOException before anything is renamed.
                using (var fs = new FileStream(dstPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
            }
            catch
            {
                throw new IOException("（ファイル使用中）");
            }


            // ★ここが GetDirectoryName の落とし穴修正ポイント
            string parentDir = Path.GetDirectoryName(dstPath)
                ?? throw new InvalidOperationException("Invalid destination path.");

            // The backup name adds .bak_ and a 32-digit hex GUID to the file name, in the same
            // folder, so it does not clash with the file being replaced.
            string bakPath = Path.Combine(parentDir, Path.GetFileName(dstPath) + ".bak_" + Guid.NewGuid().ToString("N"));

            try
            {
                // 1) 既存ファイルを退避
                File.Move(dstPath, bakPath);

                // 2) コピーまたは移動
                if (isCopy)
                {
                    try
                    {
                        // On failure CopyFileCancellableAsync deletes its partial target, which
                        // leaves the name free for the backup to be moved back.
                        await CopyFileCancellableAsync(srcPath, dstPath, token);

                    }
                    catch
                    {
                        // 失敗 → bak を戻す
                        if (File.Exists(bakPath))
                            File.Move(bakPath, dstPath);

                        result.Success = false;
                        return result;
                    }
                }
                else
                {
                    try
                    {
                        // dstPath no longer exists after the rename above, so MoveFileHybridAsync
                        // takes its plain move or copy-and-delete path instead of calling back
                        // into this method.
                        await MoveFileHybridAsync(srcPath, dstPath, token);
                    }
                    catch
                    {
                        if (File.Exists(bakPath))
                            File.Move(bakPath, dstPath);

                        result.Success = false;
                        return result;
                    }
                }

                // 3) 全部成功したら bak 完全削除
                if (File.Exists(bakPath))
                    FileUtil.Delete(bakPath);

                // Success with PartialFail still false; this method itself never reports a partial
                // result.
                return result; // success
            }
            catch
            {
                // 念のためすべて戻す
                try
                {
                    // The backup is restored only when no new file took its place. Any error here
                    // is ignored, and the method still reports failure.
                    if (File.Exists(bakPath) && !File.Exists(dstPath))
                        File.Move(bakPath, dstPath);
                }
                catch { }

                result.Success = false;
                return result;
            }
        }

        private async Task DirectoryCopyCancellableAsync(string sourceDir, string destDir,
                                    bool copySubDirs, bool isDailyBackupMode, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            // Copies the files of a folder first, then each subfolder by recursion when
            // copySubDirs is set. For a tree a\b, the files of a are copied before a\b is entered.
            DirectoryInfo dir = new DirectoryInfo(sourceDir);
            if (!dir.Exists) throw new DirectoryNotFoundException("Source directory not found: " + sourceDir);

            // CreateDirectory does nothing when the folder exists, so copying into an existing
            // folder merges, and same-name files are replaced because CopyFileCancellableAsync
            // opens with FileMode.Create.
            Directory.CreateDirectory(destDir);

            try
            {
                foreach (FileInfo file in dir.EnumerateFiles())
                {
                    token.ThrowIfCancellationRequested();
                    // Posted to the UI thread for each file, so the labels follow the copy as it
                    // goes.
                    SafeUI(() =>
                    {
                        lblProcFolder.Text = "検索中フォルダ： " + file.DirectoryName;
                        lblProcFile.Text = "処理中ファイル： " + file.Name;
                    });

                    var destFilePath = Path.Combine(destDir, file.Name);
                    await CopyFileCancellableAsync(file.FullName, destFilePath, token);
                }

                if (copySubDirs)
                {
                    foreach (DirectoryInfo subdir in dir.EnumerateDirectories())
                    {
                        token.ThrowIfCancellationRequested();
                        SafeUI(() =>
                        {
                            lblProcFolder.Text = "検索中フォルダ： " + subdir.Name;
                            lblProcFile.Text = "処理中ファイル： " + subdir.Name;
                        });

                        var destSubDir = Path.Combine(destDir, subdir.Name);
                        await DirectoryCopyCancellableAsync(subdir.FullName, destSubDir, copySubDirs, isDailyBackupMode, token);
                    }
                }
            }
            catch
            {
                // In backup mode each level deletes its own partial destination before rethrowing,
                // so the whole partial tree of the first call is removed.
                if (isDailyBackupMode && Directory.Exists(destDir))
                {
                    try { FileUtil.Delete(destDir); } catch { /* 削除失敗は無視 */ }
                }
                throw; // 呼び出し元のCatchブロックへ再スロー
            }
        }

        // コピー用
        private static void DirectoryCopy(string sourceDir, string destDir, bool copySubDirs)
        {
            // Synchronous recursive copy without cancellation. FileInfo.CopyTo with overwrite
            // false throws when a target file already exists.
            DirectoryInfo dir = new DirectoryInfo(sourceDir);
            if (!dir.Exists) throw new DirectoryNotFoundException("Source directory not found: " + sourceDir);

            DirectoryInfo[] dirs = dir.GetDirectories();
            Directory.CreateDirectory(destDir);

            foreach (FileInfo file in dir.GetFiles())
            {
                string destFilePath = Path.Combine(destDir, file.Name);
                file.CopyTo(destFilePath, false);
            }

            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string destSubDir = Path.Combine(destDir, subdir.Name);
                    DirectoryCopy(subdir.FullName, destSubDir, true);
                }
            }
        }

        /// <summary>
        /// 同名フォルダの上書きです。
        /// </summary>
        /// <param name="srcFolder"></param>
        /// <param name="dstFolder"></param>
        /// <param name="isCopy"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        private async Task<FolderOverwriteResult> SafeOverwriteFolderAsync(
            string srcFolder,
            string dstFolder,
            bool isCopy,
            CancellationToken token)
        {
            // Merges srcFolder into an existing dstFolder. Files and subfolders are handled one by
            // one, and failures are folded into PartialFail instead of stopping the merge.
            token.ThrowIfCancellationRequested();

            var result = new FolderOverwriteResult
            {
                Success = true,
                PartialFail = false
            };


            // ------------------- ファイル処理 -------------------
            foreach (var file in Directory.EnumerateFiles(srcFolder))
            {
                token.ThrowIfCancellationRequested();

                // 隠しファイルはスキップ（移動では元に残るので一部失敗とする）
                if ((File.GetAttributes(file) & (FileAttributes.Hidden | FileAttributes.System)) != 0)
                {
                    // In copy mode a skipped hidden or system file does not count, since the
                    // source stays complete anyway. In move mode it stays behind, so the merge is
                    // partial; for example, one hidden file in a move keeps the source folder.
                    result.PartialFail |= !isCopy;
                    continue;
                }

                string name = Path.GetFileName(file);
                string dstFile = Path.Combine(dstFolder, name);

                SafeUI(() =>
                {
                    lblProcFolder.Text = "検索中フォルダ： " + srcFolder;
                    lblProcFile.Text = "処理中ファイル： " + name;
                });

                // ① 新規ファイルは単純コピー／移動
                if (!File.Exists(dstFile))
                {
                    try
                    {
                        if (isCopy)
                        {
                            await CopyFileCancellableAsync(file, dstFile, token);
                        }
                        else
                        {
                            // New files in move mode are copied and then deleted, even on the same
                            // drive, so a failed copy keeps the source.
                            await CopyFileCancellableAsync(file, dstFile, token);
                            FileUtil.Delete(file);
                        }
                    }
                    catch
                    {
                        result.PartialFail = true;
                    }

                    continue;
                }

                // ② 同名ファイルは SafeOverwriteFileAsync に任せる
                try
                {
                    // Existing files go through the backup-based overwrite. Its IOException for a
                    // locked target is caught below and counted as partial.
                    var fileResult = await SafeOverwriteFileAsync(
                        file,
                        dstFile,
                        token,
                        isCopy
                    );

                    if (!fileResult.Success || fileResult.PartialFail)
                        result.PartialFail = true;
                }
                catch
                {
                    result.PartialFail = true;
                }
            }

            // ------------------- フォルダ処理 -------------------
            foreach (var subDir in Directory.EnumerateDirectories(srcFolder))
            {
                token.ThrowIfCancellationRequested();

                // 隠しフォルダはスキップ（移動では元に残るので一部失敗とする）
                if ((File.GetAttributes(subDir) & (FileAttributes.Hidden | FileAttributes.System)) != 0)
                {
                    result.PartialFail |= !isCopy;
                    continue;
                }

                string name = Path.GetFileName(subDir);
                string dstSub = Path.Combine(dstFolder, name);

                // 存在しなければ作成
                if (!Directory.Exists(dstSub))
                    Directory.CreateDirectory(dstSub);

                try
                {
                    // Recursion merges each subfolder the same way, and a partial result there
                    // marks this level partial too.
                    var subResult = await SafeOverwriteFolderAsync(
                        subDir,
                        dstSub,
                        isCopy,
                        token
                    );

                    if (!subResult.Success || subResult.PartialFail)
                        result.PartialFail = true;
                }
                catch
                {
                    result.PartialFail = true;
                }
            }

            // Success is not set to false anywhere in this method, so callers learn of problems
            // through PartialFail.
            return result;
        }


        // 親子関係チェック
        private static bool IsSubPath(string parent, string child)
        {
            // Both paths get exactly one trailing separator before the prefix test, ignoring case,
            // so equal paths also count as nested.
            string parentNorm = Path.GetFullPath(parent).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string childNorm = Path.GetFullPath(child).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return childNorm.StartsWith(parentNorm, StringComparison.OrdinalIgnoreCase);
        }

        // フォルダ名用リネーム
        private static string GetUniqueFolderName(string baseFolder, string folderName)
        {
            // Returns only a name, not a path. The original name is kept when free; otherwise
            // folder[1], folder[2] and so on are tried, counting from 1.
            string destBase = Path.Combine(baseFolder, folderName);

            if (!Directory.Exists(destBase))
                return folderName;

            int i = 1;
            // Only folders are checked, so a file of the same name does not block a candidate.
            while (true)
            {
                string newName = $"{folderName}[{i}]";
                string fullPath = Path.Combine(baseFolder, newName);

                if (!Directory.Exists(fullPath))
                    return newName;

                i++;
            }
        }

        // src / dest が同一ドライブの場合は Move、異なる場合は Copy & Delete
        private async Task MoveFolderHybridAsync(string src, string dst, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            // Directory.Move works only within one volume, so other roots are copied recursively
            // and the source is deleted afterwards. If the copy throws, the source stays as it
            // was.
            if (Path.GetPathRoot(src) == Path.GetPathRoot(dst))
            {
                // 同一ドライブならアトミック Move
                Directory.Move(src, dst);
            }
            else
            {
                // 異なるドライブならコピー → 削除
                await DirectoryCopyCancellableAsync(src, dst, true, false, token);
                FileUtil.Delete(src);
            }
        }


        // src / dest が同一ドライブの場合は Move、異なる場合は Copy & Delete
        private async Task MoveFileHybridAsync(string srcPath, string dstPath, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            if (IsSameDrive(srcPath, dstPath))
            {
                // 同一ドライブ処理（ファイル上書き安全チェック対応）
                if (File.Exists(dstPath))
                {
                    // An existing target is replaced through the backup-based overwrite. A failure
                    // is turned into IOException so callers see one error path.
                    var overwriteResult = await SafeOverwriteFileAsync(srcPath, dstPath, token, isCopy: false);

                    // 上書き失敗時は例外
                    if (overwriteResult.Success == false)
                    {
                        throw new IOException("Move overwrite failed.");
                    }
                    // 上書き成功後は何もしなくてよい（SafeOverwriteFileAsync で移動済み）
                    return;
                }
                else
                {
                    File.Move(srcPath, dstPath);
                }
            }
            else
            {
                // 異なるドライブならコピー → 削除
                try
                {
                    // Across drives the source is deleted only after a complete copy. On any
                    // failure the copied target is removed and the error rethrown, leaving the
                    // source in place.
                    await CopyFileCancellableAsync(srcPath, dstPath, token);
                    FileUtil.Delete(srcPath);
                }
                catch
                {
                    if (File.Exists(dstPath)) FileUtil.Delete(dstPath);
                    throw;
                }

            }

        }

        // ------------------ Drive 判定 ------------------
        private static bool IsSameDrive(string path1, string path2)
        {
            // Compares path roots ignoring case, so C:\ and c:\ count as the same drive.
            string root1 = Path.GetPathRoot(path1);
            string root2 = Path.GetPathRoot(path2);
            return root1.Equals(root2, StringComparison.OrdinalIgnoreCase);
        }

        // キャンセル可能なファイルコピー
        private static async Task CopyFileCancellableAsync(string srcPath, string dstPath, CancellationToken token)
        {
            // Copies in 1 MiB chunks so cancellation is checked between chunks as well as inside
            // ReadAsync and WriteAsync.
            const int BufferSize = 1024 * 1024;
            byte[] buffer = new byte[BufferSize];

            // Creates the destination folder first, so callers can copy into timestamp or backup
            // subfolders that do not exist yet.
            Directory.CreateDirectory(Path.GetDirectoryName(dstPath));

            try
            {
                // The source stays readable by others. The target is created or truncated and
                // locked for the whole copy.
                using (FileStream src = new FileStream(srcPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (FileStream dst = new FileStream(dstPath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    int bytesRead;
                    while ((bytesRead = await src.ReadAsync(buffer, 0, buffer.Length, token)) > 0)
                    {
                        token.ThrowIfCancellationRequested();
                        await dst.WriteAsync(buffer, 0, bytesRead, token);
                    }
                }

                // After both streams close, the three timestamps are copied from the source, so
                // the copy keeps the original dates.
                FileInfo srcInfo = new FileInfo(srcPath);
                File.SetCreationTime(dstPath, srcInfo.CreationTime);    // 作成日時
                File.SetLastWriteTime(dstPath, srcInfo.LastWriteTime);  // 更新日時（LastWriteTime）
                File.SetLastAccessTime(dstPath, srcInfo.LastAccessTime);    // アクセス日時
            }
            catch
            {
                // 不完全なファイルが残らないように後始末
                if (File.Exists(dstPath)) FileUtil.Delete(dstPath);
                // Any failure, cancellation included, deletes the incomplete target before
                // rethrowing.
                throw; // 呼び出し元へ再スロー
            }

        }

        // ファイル名用リネーム
        private static string GetUniqueName(string path)
        {
            // Splits name and extension so the counter goes before the extension: report.txt
            // becomes report[1].txt, then report[2].txt, skipping names taken by files or folders.
            string dir = Path.GetDirectoryName(path);
            string name = Path.GetFileNameWithoutExtension(path);
            string ext = Path.GetExtension(path);
            int i = 1;

            string newPath;
            do
            {
                newPath = Path.Combine(dir, $"{name}[{i}]{ext}");
                i++;
            }
            while (File.Exists(newPath) || Directory.Exists(newPath));

            return newPath;
        }

        // ソースフォルダ解決
        // 条件の定義にもとづき処理対象フォルダ（場合により配下含む）を決定する。
        private static (List<string> SourceFolders, bool SubFolder) ResolveSourceFolders(
            ConditionEditData data,
            string selectedFolder)
        {
            // Decides where a condition reads from. With its own source folder set, only that
            // folder is used and the subfolder flag is kept. Otherwise subfolders are off, and the
            // folders come from the settings: every non-blank SourceFolders entry when ExecAll is
            // on, else the selected folder if it exists, else the single configured SourceFolder.
            var folders = new List<string>();
            bool subFolder = data.SubFolder; // デフォルトは条件編集の値

            if (data.UseSourceFolder)
            {
                // 条件設定でソースフォルダが設定されている場合
                if (!string.IsNullOrWhiteSpace(data.SourceFolder))
                {
                    folders.Add(data.SourceFolder);
                }
            }
            else
            {
                subFolder = false; // 条件設定がソースフォルダ指定なしの場合、常に false
                if (ConfigManager.Current.ExecAll)
                {
                    // ExecAll = true -> 定義されている全フォルダ対象
                    if (ConfigManager.Current.SourceFolders != null)
                    {
                        foreach (var f in ConfigManager.Current.SourceFolders)
                        {
                            if (!string.IsNullOrWhiteSpace(f))
                                folders.Add(f);
                        }
                    }
                }
                else
                {
                    // 現在フォームより選択されたフォルダがあれば、それを使う。
                    if (!string.IsNullOrWhiteSpace(selectedFolder) && Directory.Exists(selectedFolder))
                    {
                        // An existing selected folder wins over the configured one and ends the
                        // search.
                        folders.Add(selectedFolder);
                        // ExecAll=false のロジックは、フォルダを１つ決定したらここでReturn
                        return (folders, subFolder);
                    }

                    // 設定されているソースフォルダで振り分け処理をする。
                    // ExecAll = false -> 単一フォルダだけ
                    string singleFolder = ConfigManager.Current.SourceFolder;

                    if (!string.IsNullOrWhiteSpace(singleFolder))
                        folders.Add(singleFolder);
                }
            }
            return (folders, subFolder);
        }

        /// <summary>
        /// 拡張子変更ルールをファイルに適用する共通処理
        /// - 元ファイルが存在しない場合はスキップ
        /// - 変更後ファイルが既に存在する場合はスキップ
        /// </summary>
        /// <param name="filePath">対象ファイルのフルパス</param>
        /// <returns>拡張子変更後のファイルパス（重複や元ファイル不在の場合はnull）</returns>
        private string? ApplyExtensionChange(string filePath)
        {
            if (!File.Exists(filePath)) return null; // 元ファイルが存在しない場合はスキップ

            // The current extension without the dot, in lower case. A file without an extension
            // gives an empty string, which blank rules never match.
            string currentExt = Path.GetExtension(filePath).TrimStart('.').ToLower();

            // Rules are tried in order up to EXT_CHANGE_MAX and the first match wins. For example,
            // a rule jpeg to jpg turns photo.JPEG into photo.jpg.
            for (int i = 0; i < AppConstants.EXT_CHANGE_MAX; i++)
            {
                string before = ConfigManager.Current.ExtBefore[i];
                string after = ConfigManager.Current.ExtAfter[i];

                if (!string.IsNullOrWhiteSpace(before) &&
                    currentExt.Equals(before, StringComparison.OrdinalIgnoreCase))
                {
                    string newPath = Path.ChangeExtension(filePath, after);
                    if (File.Exists(newPath)) return null; // 変更後ファイルが既に存在する場合はスキップ

                    File.Move(filePath, newPath);
                    // Keeps the last temp history entry in step with the renamed file.
                    UpdateHistoryForExtensionChange(filePath, newPath);

                    return newPath; // 拡張子変更後のファイルパスを返す
                }
            }

            return null; // 拡張子変更の対象でなかった場合
        }

        /// <summary>
        /// 拡張子変更後、一時履歴リストの最後の項目を更新
        /// - 処理種別は既存の「移動」または「コピー」の文字列を尊重して付ける
        /// </summary>
        /// <param name="oldPath">変更前ファイルパス</param>
        /// <param name="newPath">変更後ファイルパス</param>
        private void UpdateHistoryForExtensionChange(string oldPath, string newPath)
        {
            // With no temp history, for example when the condition records none, there is nothing
            // to rewrite.
            if (HistoryManager.TempHistoryList.Count == 0) return;

            // The last temp history item is rewritten only when it is the entry for the file just
            // moved or copied; a condition without history has none.
            var lastItem = HistoryManager.TempHistoryList[HistoryManager.TempHistoryList.Count - 1];
            if (Path.Combine(lastItem.DestFolder, lastItem.FileName) != oldPath) return;
            lastItem.FileName = Path.GetFileName(newPath);
            lastItem.DestFolder = Path.GetDirectoryName(newPath);

            string processKind;
            if (lastItem.Process.Contains("移動"))
            {
                processKind = "移動（拡張子変更）";
            }
            else if (lastItem.Process.Contains("コピー"))
            {
                processKind = "コピー（拡張子変更）";
            }
            else
            {
                processKind = "拡張子変更";
            }

            // The stored label gets its icon again, for example ➡️移動 🔧拡張子変更 after a move.
            lastItem.Process = ProcessIconHelper.AddIcon(processKind);
        }


        private static bool MatchSizeCondition(FileInfo file, ConditionEditData.SizeCondition size)
        {
            // A disabled condition never rejects a file.
            if (!size.Enabled) return true;
            long fileSize = file.Length;
            long valueSize = size.Size;
            // Unit 1 multiplies by 1024 and unit 2 by 1024 × 1024; any other unit leaves the value
            // in bytes. For example, Size 5 with unit 2 is 5,242,880 bytes.
            switch (size.Unit)
            {
                case 1: valueSize *= 1024; break;
                case 2: valueSize *= 1024 * 1024; break;
            }
            // Compare 0 passes sizes that differ from the value, 1 passes larger files, and 2
            // passes smaller ones. An unknown compare code passes everything; for example, a 6 MB
            // file against 5 with unit 2 and compare 1 passes.
            switch (size.Compare)
            {
                case 0: return fileSize != valueSize;
                case 1: return fileSize > valueSize;
                case 2: return fileSize < valueSize;
            }
            return true;
        }

        private static string BuildTimestampFolderName(DateTime dt, ConditionEditData.TimestampFolderCondition t)
        {
            // Setting indexes 0 to 3 map to nothing, -, _ and a backslash. A backslash makes the
            // following part a subfolder level.
            string SepToString(int sep)
            {
                return sep switch
                {
                    0 => "",
                    1 => "-",
                    2 => "_",
                    3 => "\\",
                    _ => ""
                };
            }

            if (!t.Enabled) return ""; // デイリーバックアップモードの場合は必ず来る

            var c = System.Globalization.CultureInfo.InvariantCulture;

            // Each stored format is 1-based. After subtracting one, 0 leaves the part out, 1 and 2
            // choose the two forms listed below, and anything else also leaves it out.
            int idxY = t.YFormat - 1;
            int idxM = t.MFormat - 1;
            int idxD = t.DFormat - 1;
            int idxH = t.HFormat - 1;
            int idxN = t.NFormat - 1;

            // セパレーター（ファイル名と同じ）
            int idxSep1 = t.Sep - 1;
            int idxSep2 = t.Sep2 - 1;
            int idxSep3 = t.Sep3 - 1;
            int idxSep4 = t.Sep4 - 1;

            string y = idxY switch
            {
                0 => "",
                1 => dt.ToString("yy", c),
                2 => dt.ToString("yyyy", c),
                _ => ""
            };

            string m = idxM switch
            {
                0 => "",
                1 => dt.ToString("MM", c),
                2 => dt.ToString("M", c),
                _ => ""
            };

            string d = idxD switch
            {
                0 => "",
                1 => dt.ToString("dd", c),
                2 => dt.ToString("d", c),
                _ => ""
            };

            string h = idxH switch
            {
                0 => "",
                1 => dt.ToString("HH", c),
                2 => dt.ToString("H", c),
                _ => ""
            };

            string n = idxN switch
            {
                0 => "",
                1 => dt.ToString("mm", c),
                2 => dt.ToString("m", c),
                _ => ""
            };

            string sep1 = SepToString(idxSep1);
            string sep2 = SepToString(idxSep2);
            string sep3 = SepToString(idxSep3);
            string sep4 = SepToString(idxSep4);

            // 空要素を含む組み立て（必要なので維持）
            string result = y;

            // Each separator is added only when something comes before it, even when its own part
            // is empty. For example, yyyy, MM and dd with Sep and Sep2 set to a dash give
            // yyyy-MM-dd; with the day left out but Sep2 still set, the name ends in a trailing
            // dash.
            if (m != "")
            {
                if (result != "" && sep1 != "") result += sep1;
                result += m;
            }
            else if (result != "" && sep1 != "")
            {
                result += sep1;
            }

            if (d != "")
            {
                if (result != "" && sep2 != "") result += sep2;
                result += d;
            }
            else if (result != "" && sep2 != "")
            {
                result += sep2;
            }

            if (h != "")
            {
                if (result != "" && sep3 != "") result += sep3;
                result += h;
            }
            else if (result != "" && sep3 != "")
            {
                result += sep3;
            }

            if (n != "")
            {
                if (result != "" && sep4 != "") result += sep4;
                result += n;
            }
            else if (result != "" && sep4 != "")
            {
                result += sep4;
            }

            // May be empty when every part is left out; callers then keep the root folder.
            return result;
        }

        // デイリーバックアップ用
        // "名前[数字]" をパースする（名前部分と数字部分を取り出す）
        private bool TryGetIndex(string name, out string baseName, out int index)
        {
            // Splits names of the form base[n]: the bracket must not be first, ] must be last, and
            // the inside must parse as an int. For example B[12] gives B and 12, while [3] or B[x]
            // return false with the whole name as baseName and index 0.
            baseName = name;
            index = 0;

            int spos = name.LastIndexOf('[');
            int epos = name.LastIndexOf(']');

            if (spos > 0 && epos > spos && epos == name.Length - 1)
            {
                string numPart = name.Substring(spos + 1, epos - spos - 1);
                if (int.TryParse(numPart, out int num))
                {
                    baseName = name.Substring(0, spos);
                    index = num;
                    return true;
                }
            }
            return false;
        }

        private string GenerateBackupFolderName(string pattern, string parentRoot)
        {
            // パターンを末尾の '\' を除いて分割
            pattern = pattern.TrimEnd('\\');
            // Backslashes in the pattern mean nested folders. All parts but the last form a parent
            // path under parentRoot, which is created if missing, and only the last part is
            // numbered.
            string[] parts = pattern.Split('\\');
            string last = parts.Last();  // 最後のフォルダ名部分（重複チェック対象）

            string parentPath = parentRoot;

            // 中間フォルダを作成（存在しなければ）
            for (int i = 0; i < parts.Length - 1; i++)
            {
                parentPath = Path.Combine(parentPath, parts[i]);
            }

            if (!Directory.Exists(parentPath))
                Directory.CreateDirectory(parentPath);

            // 中間フォルダ内で last と重複するフォルダを探す
            var di = new DirectoryInfo(parentPath);
            // Candidates are the exact name and names starting with name[. For example, with B and
            // B[1] present, exactExists is true and maxIndex is 1.
            var dirs = di.GetDirectories()
                .Where(d => d.Name == last || d.Name.StartsWith(last + "["))
                .ToArray();

            bool exactExists = dirs.Any(d => d.Name == last);

            int maxIndex = 0;
            foreach (var d in dirs)
            {
                if (TryGetIndex(d.Name, out string baseName, out int idx) && baseName == last)
                {
                    if (idx > maxIndex)
                        maxIndex = idx;
                }
            }

            // 採番ルール
            // 「日付」「日付[1]」「日付[2]」となるようにして、起動時１回目のみ、日付のみで作成とする。
            string folderNameToUse = (!exactExists && maxIndex == 0) ? last : $"{last}[{maxIndex + 1}]";

            // Continuing that example, the next folder is B[2]. With neither B nor a numbered B it
            // is plain B. The result is relative to parentRoot, for example A\B[2] for the pattern
            // A\B.
            string lastFullPath = Path.Combine(parentPath, folderNameToUse);
            return Path.GetRelativePath(parentRoot, lastFullPath);
        }

        // 古いデイリーバックアップフォルダ削除メソッド
        private List<string> CleanupOldBackups(string pattern, string parentRoot, int maxCount)
        {
            var deletedFolders = new List<string>();

            // パターン「yyyyMMdd_HHmmss」を「\d{8}_\d{6}」に変換
            System.Text.RegularExpressions.Regex BuildShapeRegex(string name)
            {
                // Each run of digits in the backup name becomes \d{n} of the same length and every
                // other character is escaped, so names of the same shape but another time match.
                // For example ab12_3456 gives ^ab\d{2}_\d{4}(\[\d+\])?$, which also matches
                // ab99_0000[2].
                var sb = new System.Text.StringBuilder();
                sb.Append("^"); // 先頭から

                int i = 0;
                while (i < name.Length)
                {
                    if (char.IsDigit(name[i]))
                    {
                        int start = i;
                        while (i < name.Length && char.IsDigit(name[i])) i++;
                        int len = i - start;
                        sb.Append(@"\d{" + len + "}");
                    }
                    else
                    {
                        sb.Append(Regex.Escape(name[i].ToString()));
                        i++;
                    }
                }

                sb.Append(@"(\[\d+\])?$"); // 任意接尾語 [n]
                return new Regex(sb.ToString());
            }

            // '\'区切りでパスを分割
            pattern = pattern.TrimEnd('\\');
            string[] parts = pattern.Split('\\'); // ← 'File.Separator'は不要（Windows決め打ち）

            // Only the last part is matched. Earlier parts name the parent folder that is
            // searched, the same way GenerateBackupFolderName builds it.
            string folderBase = parts[parts.Length - 1]; // 最後の要素をフォルダ名として処理

            // 親ディレクトリを親パスとして再生成
            string parentDir = parentRoot;
            for (int i = 0; i < parts.Length - 1; i++)
                parentDir = Path.Combine(parentDir, parts[i]);

            // No parent folder means no earlier backups, so nothing is deleted.
            if (!Directory.Exists(parentDir))
                return deletedFolders; // フォルダが無ければ何もしない

            // フォルダ名を正規表現に変換（末尾 [n] 対応）
            var re = BuildShapeRegex(folderBase);

            var di = new DirectoryInfo(parentDir);

            // 条件に一致するフォルダのみ抽出し、日付順ソート
            var dirs = di.GetDirectories()
                .Where(d => re.IsMatch(d.Name))
                .OrderBy(d =>
                {
                    // 末尾 [n] を除いた名前と番号で並べる
                    string namePart = Regex.Replace(d.Name, @"\[\d+\]$", "");
                    // Sorted by the name without its [n] suffix, then by n, so B comes before B[1]
                    // and B[2].
                    var m = Regex.Match(d.Name, @"\[(\d+)\]$");
                    int idx = m.Success ? int.Parse(m.Groups[1].Value) : 0;
                    return (namePart, idx);
                })
                .ToList();

            // Within the limit nothing is deleted. The count includes the backup folder created
            // just before this call.
            if (dirs.Count <= maxCount)
                return deletedFolders; // 保持数以下なら削除なし

            // 古い順に削除
            int removeCount = dirs.Count - maxCount;
            // Deletes the first dirs.Count - maxCount entries in sort order; with maxCount 3 and
            // five matches, the first two go. A folder that cannot be deleted is left in place and
            // is not reported.
            for (int i = 0; i < removeCount; i++)
            {
                try
                {
                    var targetDir = dirs[i];
                    Directory.Delete(targetDir.FullName, true);
                    deletedFolders.Add(targetDir.FullName);
                }
                catch
                {
                    // 削除失敗は無視
                }
            }

            return deletedFolders;
        }

        private void BtnStop_Click(object? sender, EventArgs e)
        {
            // After a run the button reads OK and closes the form. During a run it turns grey and
            // reads 停止中..., and it requests cancellation, which StartFuriwakeAsync reports once
            // the worker stops.
            if (btnStop.Text == "OK")
            {
                this.Close();
                return;
            }

            btnStop.Enabled = false;
            btnStop.Text = "停止中...";
            btnStop.BackColor = Color.LightGray;
            btnStop.Select();

            _cts.Cancel();
        }

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern int SHFileOperation(ref SHFILEOPSTRUCT FileOp);

#pragma warning disable IDE1006 // 命名スタイル
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            public uint wFunc;
            public string pFrom;
            public string pTo;
            public ushort fFlags;
            public bool fAnyOperationsAborted;
            public IntPtr hNameMappings;
            public string lpszProgressTitle;
        }
#pragma warning restore IDE1006 // 命名スタイル

        /// <summary>
        /// キーワードマッチング
        /// - 通常キーワード: すべて含む場合判定
        /// - / : 単一 OR 判定
        /// - - : 単一除外判定 → 除外は最優先
        /// - 除外キーワードが通常キーワードより優先
        /// - 複数語は半角スペースで区切る
        /// - ワイルドカード / 正規表現 / 大文字小文字 / 全角半角 / かな無視対応
        /// </summary>
        public bool IsMatchKeyword(
            string fileName,
            string keywordRaw,
            bool ignoreCase,
            bool ignoreZenkaku,
            bool ignoreKana,
            bool includeOrMode,
            bool excludeOrMode,
            bool isRegex)
        {
            // In regex mode the raw keyword is used as one pattern, and the width and kana rules
            // below do not apply. With excludeOrMode the pattern excludes: a name it matches is
            // not a hit, and any other name is. An invalid pattern matches nothing.
            if (isRegex)
            {
                var options = ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None;
                try
                {
                    // A name counts as a hit when the match result differs from excludeOrMode. For
                    // example, with excludeOrMode set, a name the pattern matches gives true !=
                    // true, which is false.
                    return Regex.IsMatch(fileName, keywordRaw, options) != excludeOrMode;
                }
                catch
                {
                    return false; // 不正な正規表現はマッチしない
                }
            }
            // Both lists come from ConditionParsers.GetKeyWord. Each word is then tested with
            // IsSingleKeywordMatch using the same case, width and kana options.
            ConditionParsers.GetKeyWord(keywordRaw, out List<string> normalKeywords, out List<string> exclKeywords);

            // --- 最優先で除外キーワードをチェック ---
            if (exclKeywords.Count > 0)
            {
                // Exclusion is checked before inclusion, so a name that hits the exclusion rule is
                // rejected whatever its normal keywords say.
                if (excludeOrMode)
                {
                    // 単一含有 OR: どれか一つでも含まれていたら除外
                    foreach (string kw in exclKeywords)
                    {
                        if (IsSingleKeywordMatch(fileName, kw, ignoreCase, ignoreZenkaku, ignoreKana))
                        {
                            return false; // 除外決定
                        }
                    }
                }
                else
                {
                    // 複数含有 AND: すべて含まれていたら除外
                    bool allMatch = true;
                    // In AND mode every exclusion word must hit. For example, with exclusions a
                    // and b and the name xa, b does not hit, so the name is not excluded.
                    foreach (string kw in exclKeywords)
                    {
                        if (!IsSingleKeywordMatch(fileName, kw, ignoreCase, ignoreZenkaku, ignoreKana))
                        {
                            allMatch = false;
                            break; // 一つでも含まれていなければ除外しない
                        }
                    }

                    if (allMatch)
                    {
                        return false; // 除外決定
                    }
                }
            }

            // --- 通常キーワードチェック ---
            if (normalKeywords.Count == 0)
            {
                // 通常キーワードなし → 除外判定通過した時点でマッチ
                return true;
            }

            // With no exclusion hit, OR mode needs one normal keyword and AND mode needs all of
            // them. For example, keywords cat and dog in AND mode reject cat.jpg.
            if (includeOrMode)
            {
                // 単一含有 OR: どれか一つでも含まれていたら true
                foreach (string normKw in normalKeywords)
                {
                    if (IsSingleKeywordMatch(fileName, normKw, ignoreCase, ignoreZenkaku, ignoreKana))
                        return true;
                }
                return false; // すべて含まれていなければ false
            }
            else
            {
                // 複数含有 AND: すべて含まれていたら true
                foreach (string normKw in normalKeywords)
                {
                    if (!IsSingleKeywordMatch(fileName, normKw, ignoreCase, ignoreZenkaku, ignoreKana))
                        return false; // 一つでも含まれていなければ false
                }
                return true; // すべて含まれている
            }
        }

        /// <summary>
        /// 単一キーワードマッチング
        /// - 大文字/小文字
        /// - 全角半角無視
        /// - ワイルドカード (*, ?) 対応
        /// </summary>
        private static bool IsSingleKeywordMatch(
            string fileName,
            string kw,
            bool ignoreCase,
            bool ignoreZenkaku,
            bool ignoreKana)
        {
            // An empty word never matches, so a stray empty entry cannot make every name a hit.
            if (string.IsNullOrEmpty(kw)) return false;

            string file = fileName;
            string key = kw;

            // Wildcards are looked for in the keyword as written, before kana or width folding.
            bool containsWildCard =
                kw.IndexOfAny(new char[] { '*', '?' }) >= 0;

            // Kana folding runs before width folding. Hiragana therefore becomes katakana first,
            // and both sides then meet in the same half-width form.
            if (ignoreKana)
            {
                file = KanaNormalize(file);
                key = KanaNormalize(key);
            }

            // 全角半角無視
            if (ignoreZenkaku)
            {
                file = NormalizeZenkaku(file);
                key = NormalizeZenkaku(key);
            }

            // リテラル部分一致モード
            if (!containsWildCard)
            {
                // Without wildcards the keyword may appear anywhere in the name.
                return file.IndexOf(
                    key,
                    ignoreCase
                        ? StringComparison.OrdinalIgnoreCase
                        : StringComparison.Ordinal
                ) >= 0;
            }

            // ワイルドカード含む場合
            string pattern = Regex.Escape(key)
                .Replace("\\?", ".")
                .Replace("\\*", ".*");

            // With wildcards the whole name must match: *.jpg becomes ^.*\.jpg$, and abc* matches
            // abcdef but not xabc.
            pattern = "^" + pattern + "$";
            return Regex.IsMatch(file, pattern, ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
        }

        /// <summary>
        /// VbStrConv.Narrow with locale 1041, Japanese, turns full-width letters, digits, symbols
        /// and katakana into half-width. Null or empty input is returned unchanged.
        /// </summary>
        private static string NormalizeZenkaku(string s)
        {
            if (string.IsNullOrEmpty(s)) return s;
            // 全角英数記号を半角に統一
            return Microsoft.VisualBasic.Strings.StrConv(s, Microsoft.VisualBasic.VbStrConv.Narrow, 1041);
        }

        /// <summary>
        /// Shifts hiragana ぁ through ゖ by 0x60 to the matching katakana, for example あ (U+3042) to
        /// ア (U+30A2). All other characters stay as they are.
        /// </summary>
        private static string KanaNormalize(string s)
        {
            if (string.IsNullOrEmpty(s))
                return s;

            var sb = new System.Text.StringBuilder(s.Length);

            foreach (char ch in s)
            {
                // ひらがな → カタカナ
                if (ch >= 'ぁ' && ch <= 'ゖ')
                {
                    sb.Append((char)(ch + 0x60));
                }
                else
                {
                    sb.Append(ch);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 疑わしいファイル判定：実行可能拡張子 + 二重拡張子
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool IsSuspiciousFile(string filePath)
        {
            // The executable list is fixed here and compared in lower case, only while NotExe is
            // set. NotDouble separately enables the double-extension test.
            string extension = Path.GetExtension(filePath).ToLower();

            // --- 実行可能拡張子 ---
            if (ConfigManager.Current.NotExe)
            {
                if (extension == ".exe" || extension == ".com" || extension == ".scr" || extension == ".vbs" || extension == ".lnk")
                    return true;
            }

            // --- 二重拡張子チェック ---
            if (ConfigManager.Current.NotDouble)
            {
                if (IsDoubleExtension(filePath))
                    return true;
            }

            return false; // 上記に該当しなければ疑わしくない
        }

        /// <summary>
        /// ファイル名に既知拡張子が2回以上含まれているか判定
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private static bool IsDoubleExtension(string filePath)
        {
            // Repeatedly removes the first known extension that stands as a whole dot-part,
            // counting removals. For photo.jpg.exe, .jpg is found first and removed, leaving
            // photo.exe; then .exe is removed, so the count is 2 and the file is suspicious. a.txt
            // counts only 1.
            string fileName = Path.GetFileName(filePath).ToLower();
            int count = 0;
            bool found;

            do
            {
                found = false;
                foreach (var ext in KnownExtensions)
                {
                    string dotExt = "." + ext;
                    // Only a whole part counts: ".dat" in "a.dates.txt" is not an extension.
                    var m = Regex.Match(fileName, Regex.Escape(dotExt) + @"(?=\.|$)");
                    int pos = m.Success ? m.Index : -1;
                    if (pos >= 0)
                    {
                        count++;
                        fileName = fileName.Remove(pos, dotExt.Length);
                        found = true;
                        // Restarts the scan from the top of the list after each removal, so one
                        // extension can be counted again if it appears twice, as in a.zip.zip.
                        break; // 入れ子チェック
                    }
                }
            }
            while (found);

            return count >= 2;
        }

        // ----------------------------------------
        // 除外判定メソッド
        // ----------------------------------------
        /// <summary>
        /// NOT条件・ファイル使用中を判定し除外理由を返す
        /// </summary>
        public static SkipReason ShouldSkipFile(string filePath, string[] ngKeywords)
        {
            string fileName = Path.GetFileName(filePath);

            // ---- NGキーワード ----
            if (ngKeywords != null)
            {
                foreach (string ng in ngKeywords)
                {
                    if (string.IsNullOrWhiteSpace(ng)) continue;
                    // NG words are matched here with case taken into account, unlike
                    // ShouldSkipFolder, which ignores case.
                    if (fileName.Contains(ng))
                        return SkipReason.NGKeyword;
                }
            }

            // ---- _incomplete ----
            if (ConfigManager.Current.NotIncomplete && fileName.Contains("_incomplete", StringComparison.OrdinalIgnoreCase))
            {
                return SkipReason.Incomplete;
            }

            // ---- ファイル使用中 ----
            if (ConfigManager.Current.FileUsing && FileUtil.IsFileLocked(filePath))
            {
                // The lock test runs last, and only when the FileUsing setting is on.
                return SkipReason.Locked;
            }

            return SkipReason.None;
        }

        /// <summary>
        /// Locked and Other produce failure text, so AddListViewItemSafe shows them with the error
        /// icon. The rest show as skips, and None gives empty text.
        /// </summary>
        public static string GetSkipDisplayText(SkipReason reason)
        {
            return reason switch
            {
                SkipReason.NGKeyword => "スキップ（NGキーワード）",
                SkipReason.Incomplete => "スキップ（_incomplete）",
                SkipReason.Locked => "処理失敗（ファイル使用中）",
                SkipReason.Hidden => "スキップ（隠しファイル）",
                SkipReason.Other => "失敗（振り分け不可状態）",
                _ => ""
            };
        }

        /// <summary>
        /// Folders are checked only against NG words, ignoring case. ngArray must not be null,
        /// since it is enumerated directly.
        /// </summary>
        private SkipReason ShouldSkipFolder(string folderName, string[] ngArray)
        {
            // NGキーワードフォルダ除外
            foreach (string ng in ngArray)
            {
                if (folderName.Contains(ng, StringComparison.OrdinalIgnoreCase))
                {
                    return SkipReason.NGKeyword;
                }
            }

            return SkipReason.None;
        }

        // 振り分け処理ワーカー
        // プレビュー実行用
        public async Task<int> StartFuriwakeCoreAsync(CancellationToken token)
        {
            // Runs the same worker without this form's own run setup. It clears the buffers and
            // temp history, runs the worker on the thread pool, and appends the collected history
            // to HistoryManager whether the worker finishes or is cancelled.
            token.ThrowIfCancellationRequested();

            // ログと履歴の一時領域をクリア
            LogBuffer.Clear();
            HistoryList.Clear();
            HistoryManager.TempHistoryList.Clear();


            try
            {
                // Passing the token to Task.Run means the worker does not start at all if
                // cancellation was already requested.
                int total = await Task.Run(() => RunFuriwakeWorker(token), token)
                                       .ConfigureAwait(false);

                // 履歴保存
                if (HistoryManager.TempHistoryList.Count > 0)
                {
                    HistoryList.AddRange(HistoryManager.TempHistoryList);
                    HistoryManager.TempHistoryList.Clear();
                }
                if (HistoryList.Count > 0)
                {
                    HistoryManager.AppendRange(HistoryList);
                }

                return total;
            }
            catch (OperationCanceledException)
            {
                // 中断時も履歴は保存する
                if (HistoryManager.TempHistoryList.Count > 0)
                {
                    HistoryList.AddRange(HistoryManager.TempHistoryList);
                    HistoryManager.TempHistoryList.Clear();
                }
                if (HistoryList.Count > 0)
                {
                    HistoryManager.AppendRange(HistoryList);
                }

                // Rethrown after saving, so the caller still sees the cancellation.
                throw; // 呼び出し元に伝える
            }

        }

        /// <summary>
        /// 処理名にアイコンを付与するヘルパー
        /// </summary>
        public static class ProcessIconHelper
        {
            /// <summary>
            /// プロセス名にアイコンを付与する
            /// </summary>
            /// <param name="process">元の処理名</param>
            /// <returns>アイコン付き処理名</returns>
            public static string AddIcon(string process)
            {
                // Blank labels are returned unchanged.
                if (string.IsNullOrWhiteSpace(process))
                    return process;

                string p = process;

                // 逆移動は専用アイコン
                if (p.Contains("逆移動"))
                {
                    // 逆移動 is tested first because it also contains 移動 and would otherwise get the
                    // plain move icon.
                    if (p.Contains("フォルダ"))
                        return "📂⏪" + p;   // フォルダ逆移動
                    else
                        return "⏪" + p;     // ファイル逆移動
                }
                else if (p.StartsWith("フォルダ"))
                {
                    // Folder labels are rebuilt from their keywords, so extra text is dropped:
                    // フォルダコピー（リネーム） becomes 📂📄フォルダコピー ✏️リネーム.
                    if (p.Contains("コピー"))
                    {
                        if (p.Contains("リネーム"))
                            return "📂📄フォルダコピー ✏️リネーム";
                        else if (p.Contains("上書き"))
                        {
                            if (p.Contains("一部失敗"))
                            {
                                return "📂📄フォルダコピー 🔁上書き・一部失敗";
                            }
                            else
                            {
                                return "📂📄フォルダコピー 🔁上書き";
                            }
                        }
                        else
                            return "📂📄フォルダコピー";
                    }
                    else if (p.Contains("移動"))
                    {
                        if (p.Contains("リネーム"))
                            return "📂➡️フォルダ移動 ✏️リネーム";
                        else if (p.Contains("上書き"))
                        {
                            if (p.Contains("一部失敗"))
                            {
                                return "📂➡️フォルダ移動 🔁上書き・一部失敗";
                            }
                            else
                            {
                                return "📂➡️フォルダ移動 🔁上書き";
                            }
                        }
                        else
                            return "📂➡️" + p;
                    }

                    // A folder label with neither コピー nor 移動 is returned without an icon.
                    return p;
                }
                else
                {
                    // For file labels コピー is checked before 移動, and each is rebuilt from its
                    // flags, so 移動（隔離） becomes plain ➡️移動. Labels such as 元削除（重複ファイル） or
                    // バックアップフォルダ自動削除 reach the 削除 branch and keep their text after 🗑️.
                    if (p.Contains("コピー"))
                        if (p.Contains("リネーム"))
                            return "📄コピー ✏️リネーム";
                        else if (p.Contains("上書き"))
                        {
                            if (p.Contains("一部失敗"))
                            {
                                return "📄コピー 🔁上書き・一部失敗";
                            }
                            else
                            {
                                return "📄コピー 🔁上書き";
                            }
                        }
                        else if (p.Contains("拡張子変更"))
                            return "📄コピー 🔧拡張子変更";
                        else
                            return "📄コピー";
                    else if (p.Contains("移動"))
                        if (p.Contains("リネーム"))
                            return "➡️移動 ✏️リネーム";
                        else if (p.Contains("上書き"))
                        {
                            if (p.Contains("一部失敗"))
                            {
                                return "➡️移動 🔁上書き・一部失敗";
                            }
                            else
                            {
                                return "➡️移動 🔁上書き";
                            }
                        }
                        else if (p.Contains("拡張子変更"))
                            return "➡️移動 🔧拡張子変更";
                        else
                            return "➡️移動";
                    else if (p.Contains("スキップ"))
                        return "⏭️" + p;
                    else if (p.Contains("拡張子変更"))
                        return "🔧拡張子変更";
                    else if (p.Contains("削除"))
                        return "🗑️" + p;
                }
                // A label matching none of the keywords is returned as it is.
                return p;
            }
        }

        /// <summary>
        /// Disposes the components container, which owns imageList1, before the base form disposes
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed controls: the five-column list whose order matches LogItem, the three
        /// row icons in index order success, skip and error, the two progress labels, and the stop
        /// button. The window has no title-bar control box, so the button closes it once the run
        /// ends.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormClassify));
            btnStop = new Button();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            listView1 = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            columnHeader4 = new ColumnHeader();
            columnHeader5 = new ColumnHeader();
            imageList1 = new ImageList(components);
            lblProcFolder = new Label();
            lblProcFile = new Label();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // btnStop
            // 
            btnStop.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnStop.BackColor = SystemColors.Control;
            btnStop.ForeColor = SystemColors.ControlText;
            btnStop.Location = new Point(594, 241);
            btnStop.Name = "btnStop";
            btnStop.Size = new Size(90, 31);
            btnStop.TabIndex = 2;
            btnStop.Text = "停止";
            btnStop.UseVisualStyleBackColor = false;
            btnStop.Click += BtnStop_Click;
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1 });
            statusStrip1.Location = new Point(0, 282);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(691, 22);
            statusStrip1.SizingGrip = false;
            statusStrip1.TabIndex = 1;
            statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(117, 17);
            toolStripStatusLabel1.Text = "振り分け処理実行中...";
            // 
            // listView1
            // 
            listView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listView1.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4, columnHeader5 });
            listView1.Font = new Font("ＭＳ Ｐゴシック", 9F);
            listView1.FullRowSelect = true;
            listView1.GridLines = true;
            listView1.LabelWrap = false;
            listView1.Location = new Point(8, 8);
            listView1.Margin = new Padding(3, 2, 3, 2);
            listView1.Name = "listView1";
            listView1.Size = new Size(675, 224);
            listView1.SmallImageList = imageList1;
            listView1.TabIndex = 0;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = View.Details;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "条件名";
            columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "ファイル（フォルダ）名";
            columnHeader2.Width = 150;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "処理";
            columnHeader3.Width = 120;
            // 
            // columnHeader4
            // 
            columnHeader4.Text = "振り分け先フォルダ";
            columnHeader4.Width = 200;
            // 
            // columnHeader5
            // 
            columnHeader5.Text = "振り分け日時";
            columnHeader5.Width = 120;
            // 
            // imageList1
            // 
            imageList1.ColorDepth = ColorDepth.Depth32Bit;
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "icons8-成功.png");
            imageList1.Images.SetKeyName(1, "icons8-スキップ.png");
            imageList1.Images.SetKeyName(2, "icons8-エラー.png");
            // 
            // lblProcFolder
            // 
            lblProcFolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblProcFolder.AutoSize = true;
            lblProcFolder.Font = new Font("Yu Gothic UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            lblProcFolder.ForeColor = SystemColors.ControlText;
            lblProcFolder.Location = new Point(8, 239);
            lblProcFolder.Name = "lblProcFolder";
            lblProcFolder.Size = new Size(90, 15);
            lblProcFolder.TabIndex = 3;
            lblProcFolder.Text = "検索中フォルダ：";
            lblProcFolder.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblProcFile
            // 
            lblProcFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblProcFile.AutoSize = true;
            lblProcFile.Font = new Font("Yu Gothic UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            lblProcFile.ForeColor = SystemColors.ControlText;
            lblProcFile.Location = new Point(8, 257);
            lblProcFile.Name = "lblProcFile";
            lblProcFile.Size = new Size(89, 15);
            lblProcFile.TabIndex = 4;
            lblProcFile.Text = "処理中ファイル：";
            lblProcFile.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FormClassify
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(691, 304);
            ControlBox = false;
            Controls.Add(lblProcFile);
            Controls.Add(lblProcFolder);
            Controls.Add(listView1);
            Controls.Add(statusStrip1);
            Controls.Add(btnStop);
            MinimumSize = new Size(707, 318);
            Name = "FormClassify";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "振り分け実行";
            FormClosing += FormClassify_FormClosing;
            Shown += FormClassify_Shown;
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private Button btnStop;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// Rows are added only through AddListViewItemSafe on the UI thread.
        /// </summary>
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ImageList imageList1;
        private Label lblProcFolder; // フォルダパス表示
        private Label lblProcFile;   // ファイル名表示
    }
}
