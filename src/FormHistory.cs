/*
 * Lists the move history newest first, sends selected entries back through a progress dialog, and
 * opens a destination file on double-click. The constructor sizes the window and its six columns
 * from ConfigManager.Current, then calls LoadHistory. The closing handler writes those values back
 * to the same config object. The reverse-move handler calls LoadHistory again once its modal
 * dialog returns.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClassiNy2.Config;
using ClassiNy2.Utility;

namespace ClassiNy2
{
    /// <summary>
    /// 逆移動履歴画面。History.cnh を新しい順に一覧し、右クリックの「過去振り分け実行」で選んだ項目を振り分け元へ戻す。
    /// </summary>
    public partial class FormHistory : Form
    {
        public FormHistory()
        {
            InitializeComponent();

            var cfg = ConfigManager.Current;
            // A width of zero or less means nothing was saved, so the designer's CenterParent
            // placement is kept. Otherwise the saved rectangle is first passed through
            // FixBoundsToScreens.
            if (cfg.HistoryWidth > 0)
            {
                StartPosition = FormStartPosition.Manual;
                Bounds = FormUtil.FixBoundsToScreens(new Rectangle(cfg.HistoryLeft, cfg.HistoryTop, cfg.HistoryWidth, cfg.HistoryHeight));
            }
            columnHeaderTime.Width = cfg.HistoryColumnWidth0;
            columnHeaderProcess.Width = cfg.HistoryColumnWidth1;
            columnHeaderFile.Width = cfg.HistoryColumnWidth2;
            columnHeaderSrc.Width = cfg.HistoryColumnWidth3;
            columnHeaderDest.Width = cfg.HistoryColumnWidth4;
            columnHeaderSetting.Width = cfg.HistoryColumnWidth5;

            LoadHistory();
        }

        private void LoadHistory()
        {
            listViewHistory.BeginUpdate();
            listViewHistory.Items.Clear();
            // History.cnh holds the entries in the order they were written, so reversed it is newest first.
            foreach (var h in Enumerable.Reverse(HistoryManager.Load()))
            {
                // Each row keeps its HistoryItem in Tag, which the reverse-move and double-click
                // handlers cast back.
                var item = new ListViewItem(h.Time.ToString("yyyy/MM/dd HH:mm:ss")) { Tag = h };
                item.SubItems.Add(h.Process);
                item.SubItems.Add(h.FileName);
                item.SubItems.Add(h.SrcFolder);
                item.SubItems.Add(h.DestFolder);
                item.SubItems.Add(h.SettingName);
                listViewHistory.Items.Add(item);
            }
            listViewHistory.EndUpdate();
        }

        private void MenuReverseMove_Click(object sender, EventArgs e)
        {
            // The list allows several selected rows, and all of them are passed to the dialog
            // together; with none selected the menu does nothing.
            var items = listViewHistory.SelectedItems.Cast<ListViewItem>()
                .Select(i => (HistoryManager.HistoryItem)i.Tag)
                .ToList();
            if (items.Count == 0)
                return;

            using (var form = new FormProgressDialog(items))
                form.ShowDialog(this);
            // The list is rebuilt from the history file as it stands after the dialog closes.
            LoadHistory();
        }

        /// <summary>
        /// 振り分け先のファイルを関連付けで開く。ArchiveAlarm が ON なら exe / zip / vbs と怪しいファイルは確認してから開く。
        /// </summary>
        private void ListViewHistory_DoubleClick(object sender, EventArgs e)
        {
            if (listViewHistory.SelectedItems.Count == 0)
                return;

            var h = (HistoryManager.HistoryItem)listViewHistory.SelectedItems[0].Tag;
            // Only the first selected row is opened. The extension is lower-cased, so ".EXE"
            // matches ".exe".
            string path = Path.Combine(h.DestFolder, h.FileName);
            string ext = Path.GetExtension(path).ToLower();
            // The warning appears only when ArchiveAlarm is on. Because of the || order,
            // IsSuspiciousFile is not called for the three listed extensions. The default button
            // is No, so pressing Enter does not open the file.
            if (ConfigManager.Current.ArchiveAlarm
                && (ext == ".exe" || ext == ".zip" || ext == ".vbs" || FormClassify.IsSuspiciousFile(path))
                && MessageBox.Show($"{path} は開くと危険な種類のファイルです。\n開きますか？", "警告",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            try
            {
                // UseShellExecute opens the file with its associated program. Any exception, for
                // example from a missing file, becomes an error message.
                Process.Start(new ProcessStartInfo { FileName = path, UseShellExecute = true });
            }
            catch (Exception ex)
            {
                MessageBox.Show($"ファイルを開けませんでした。\n{ex.Message}", "ClassiNy2", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FormHistory_FormClosing(object sender, FormClosingEventArgs e)
        {
            var cfg = ConfigManager.Current;
            // When the window is maximized or minimized, RestoreBounds is saved instead, so the
            // next open uses the normal size.
            var rect = FormUtil.FixBoundsToScreens(WindowState == FormWindowState.Normal ? Bounds : RestoreBounds);
            cfg.HistoryLeft = rect.Left;
            cfg.HistoryTop = rect.Top;
            cfg.HistoryWidth = rect.Width;
            cfg.HistoryHeight = rect.Height;
            cfg.HistoryColumnWidth0 = columnHeaderTime.Width;
            cfg.HistoryColumnWidth1 = columnHeaderProcess.Width;
            cfg.HistoryColumnWidth2 = columnHeaderFile.Width;
            cfg.HistoryColumnWidth3 = columnHeaderSrc.Width;
            cfg.HistoryColumnWidth4 = columnHeaderDest.Width;
            cfg.HistoryColumnWidth5 = columnHeaderSetting.Width;
        }
    }
}
