/*
 * Imports conditions from a Shift_JIS CSV file into the shared condition list and remembers
 * recently used import paths. On load, the path combo box is filled from
 * ConfigManager.Current.ImpFiles, and the saved ImpIndex chooses one of four import modes. Each
 * radio change writes the chosen mode back to ImpIndex. Running the import reads the file, skips
 * three header lines, and parses and validates each remaining line. Each accepted row goes into
 * FormMain.CondList at a position that moves forward after every insert, so rows keep their file
 * order. Rejected lines are collected in _errors and shown once at the end, and the path history
 * is saved both after an import and when the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using ClassiNy2.Config;
using ClassiNy2.Logic;
using ClassiNy2.Models;

namespace ClassiNy2
{
    public partial class FormImportConditions : Form
    {
        /// <summary>
        /// The host reports the selection and the condition count and can clear and refresh the
        /// list, but rows are inserted straight into FormMain.CondList rather than through the
        /// host.
        /// </summary>
        private readonly IConditionHost _host;

        public FormImportConditions(IConditionHost host)
        {
            InitializeComponent();
            _host = host;
        }

        /// <summary>
        /// フォーム読み込み処理
        /// </summary>
        private void FormImport_Load(object sender, EventArgs e)
        {
            comboBoxImport.Items.Clear();

            foreach (string path in ConfigManager.Current.ImpFiles)
            {
                comboBoxImport.Items.Add(path);
            }

            if (comboBoxImport.Items.Count > 0)
            {
                comboBoxImport.SelectedIndex = 0;
            }

            // Inserting at the selected row needs a selection, so without one that mode is
            // disabled, and a saved mode of 3 falls back to 0 and is saved back.
            bool hasSelection = _host.HasSelection;
            rbInsertCursor.Enabled = hasSelection;

            int impIndex = ConfigManager.Current.ImpIndex;

            if (!hasSelection && impIndex == 3)
            {
                impIndex = 0;
                ConfigManager.Current.ImpIndex = 0;
            }

            // Setting Checked raises RadioChanged, which stores ImpIndex again; a saved value
            // outside 0–3 leaves every button unchecked, and GetInsertPosition then returns 0.
            switch (impIndex)
            {
                case 0:
                    rbClearAndImport.Checked = true;
                    break;
                case 1:
                    rbInsertTop.Checked = true;
                    break;
                case 2:
                    rbInsertBottom.Checked = true;
                    break;
                case 3:
                    rbInsertCursor.Checked = true;
                    break;
            }
        }

        #region ボタンイベント

        private void ButtonClose_Click(object sender, EventArgs e)
        {
            // Closing still goes through FormImportConditions_FormClosing, so the path history is
            // written on this path too.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void FormImportConditions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every slot up to EXPIMP_FILE_MAX is written, and unused ones are set to "", so a
            // shorter list also clears stale paths left in the config.
            for (int i = 0; i < AppConstants.EXPIMP_FILE_MAX; i++)
            {
                if (i < comboBoxImport.Items.Count)
                {
                    ConfigManager.Current.ImpFiles[i] = comboBoxImport.Items[i]?.ToString() ?? "";
                }
                else
                {
                    ConfigManager.Current.ImpFiles[i] = "";
                }
            }

            ConfigManager.SaveIni();
        }

        private void RadioChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button being cleared and the one being set, so the
            // chain reads whichever button is now checked rather than the sender.
            if (rbClearAndImport.Checked) ConfigManager.Current.ImpIndex = 0;
            else if (rbInsertTop.Checked) ConfigManager.Current.ImpIndex = 1;
            else if (rbInsertBottom.Checked) ConfigManager.Current.ImpIndex = 2;
            else if (rbInsertCursor.Checked) ConfigManager.Current.ImpIndex = 3;
        }

        private void ButtonImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "参照するCSVファイルを選択してください";
                dlg.Filter = "CSVファイル (*.csv)|*.csv|すべてのファイル (*.*)|*.*";
                dlg.Multiselect = false;

                // 現在コンボボックスに入っているパスを取得
                string currentPath = comboBoxImport.Text;

                // The dialog opens in the folder of the typed path if that folder exists;
                // otherwise, or if the path cannot be parsed and GetDirectoryName throws, it opens
                // in the application startup folder.
                if (!string.IsNullOrWhiteSpace(currentPath))
                {
                    try
                    {
                        // フルパス（絶対パス）であることを想定して、ディレクトリ部分を取り出す
                        string initialDir = Path.GetDirectoryName(currentPath);

                        // ディレクトリが存在するか確認
                        if (!string.IsNullOrEmpty(initialDir) && Directory.Exists(initialDir))
                        {
                            dlg.InitialDirectory = initialDir;
                        }
                        else
                        {
                            // ディレクトリがない場合はアプリ起動フォルダへ（フォールバック）
                            dlg.InitialDirectory = Application.StartupPath;
                        }
                    }
                    catch
                    {
                        // 万が一パスが不正でエラーになったらアプリ起動フォルダへ
                        dlg.InitialDirectory = Application.StartupPath;
                    }
                }
                else
                {
                    // コンボボックスが空なら、アプリの起動フォルダをデフォルトに設定
                    dlg.InitialDirectory = Application.StartupPath;
                }

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    string selectedPath = dlg.FileName;

                    // 既存リストから同じパスがあれば削除し、先頭に挿入することで履歴を最新に保つ
                    comboBoxImport.Items.Remove(selectedPath);
                    // Removing first and then inserting moves a path already in the list to the
                    // front instead of adding it twice: picking b from [a, b, c] gives [b, a, c].
                    // The list is not trimmed here; SaveImportHistory trims it.
                    comboBoxImport.Items.Insert(0, selectedPath);
                    comboBoxImport.SelectedIndex = 0;
                    comboBoxImport.Text = selectedPath;
                }
            }
        }
        private void ButtonExec_Click(object sender, EventArgs e)
        {
            string importPath = comboBoxImport.Text;

            if (!File.Exists(importPath))
            {
                MessageBox.Show("インポートファイルが存在しません。", "ファイルオープンエラー！", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string[] lines;

            try
            {
                lines = File.ReadAllLines(importPath, System.Text.Encoding.GetEncoding("Shift_JIS"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "CSV ファイルを開けませんでした。\n他のプログラムで開いていないか確認してください。\n\n" + ex.Message,
                    "ファイルアクセスエラー！",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }

            // The first three lines are treated as a header, so a file needs at least four lines
            // to hold any data row.
            if (lines.Length <= 3)
            {
                MessageBox.Show("データ行がありません（4行目以降が必要）。", "データフォーマットエラー！",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DialogResult ret = MessageBox.Show(
                $"{importPath} をインポートしますか？",
                "振り分け条件インポート",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1
            );

            if (ret == DialogResult.No) return;

            // The backup is taken after the user confirms and before the list is cleared or
            // changed.
            ConfigManager.BackupConditionList();

            if (rbClearAndImport.Checked)
                _host.ClearConditions();

            // insertPos moves forward only when a row is accepted, so rows land in file order and
            // rejected rows leave no gap: starting at 2 with rows A, bad, B, A goes to 2 and B
            // goes to 3.
            int insertPos = GetInsertPosition();
            _errors.Clear();

            for (int i = 3; i < lines.Length; i++)
            {
                string line = lines[i];
                if (AnalyzeImportLine(line, insertPos, i + 1))
                {
                    insertPos++;
                }
            }

            // The history is saved even when every row was rejected, because a readable file with
            // data lines has already passed the checks above.
            SaveImportHistory();

            ConfigManager.ExecImp = true;
            ConfigManager.ImpFlag = true;

            _host.RefreshConditionList();
            FormMain.DumpCondList();

            // The import counts as complete even with rejected rows; their messages are appended
            // to the summary.
            string rejected = _errors.Count > 0
                ? "\n\n取り込めなかった行があります:\n" + string.Join("\n", _errors)
                : "";
            MessageBox.Show("振り分け条件のインポートが完了しました。" + rejected, "ClassiNy2 - 完了",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private int GetInsertPosition()
        {
            if (rbClearAndImport.Checked) return 0;
            if (rbInsertTop.Checked) return 0;
            if (rbInsertBottom.Checked) return _host.ConditionCount;

            if (rbInsertCursor.Checked)
            {
                // A negative selection falls back to the top. List.Insert puts the new rows before
                // the selected row, which moves down.
                if (_host.SelectedIndex < 0) return 0;
                return _host.SelectedIndex;
            }

            return 0;
        }

        /// <summary>
        /// Returns true only if the line was converted and inserted. Each stage that rejects the
        /// line records a message and returns false without changing the list.
        /// </summary>
        private bool AnalyzeImportLine(string line, int insertPos, int csvLineNo)
        {
            string[] cols;
            try
            {
                cols = ParseCsv(line);
            }
            catch (Exception ex)
            {
                AddError(csvLineNo, 0, "CSV解析エラー: " + ex.Message);
                return false;
            }

            if (cols.Length < AppConstants.IMPORT_ITEM_MAX_OLDVER)
            {
                AddError(csvLineNo, 0, "列数が不足しています");
                return false;
            }

            // A row with exactly the older column count is padded to IMPORT_ITEM_MAX: slots 10, 28
            // and 29 are set to "0" and any other added slots stay null. Counts between the two
            // limits reach the factory unchanged.
            if (cols.Length == AppConstants.IMPORT_ITEM_MAX_OLDVER)
            {
                Array.Resize(ref cols, AppConstants.IMPORT_ITEM_MAX);
                cols[10] = "0";
                cols[28] = "0";
                cols[29] = "0";
            }

            ImportRow row;
            try
            {
                row = ImportRowFactory.FromColumns(cols);
            }
            catch (Exception ex)
            {
                AddError(csvLineNo, 0, "データ変換エラー: " + ex.Message);
                return false;
            }

            // The row returned by FormMain.ValidateImportRow replaces the parsed one before
            // ImportValidator checks it; AddError is passed in so the validator can report into
            // _errors.
            row = FormMain.ValidateImportRow(row);

            if (!ImportValidator.ValidateRow(row, csvLineNo, AddError))
            {
                return false;
            }

            var condData = FormMain.ConvertImportRowToCondition(row);
            // insertPos comes from GetInsertPosition and grows by one per accepted row, so it
            // stays within 0 to the list count.
            FormMain.CondList.Insert(insertPos, condData);

            return true;
        }

        private void SaveImportHistory()
        {
            // The typed text is saved first and put back afterwards, because editing Items can
            // change the combo box's Text.
            string currentText = comboBoxImport.Text;

            if (!string.IsNullOrWhiteSpace(currentText))
            {
                comboBoxImport.Items.Remove(currentText);
                comboBoxImport.Items.Insert(0, currentText);
            }
            // The oldest entries are dropped from the end: with a limit of 5 and 6 entries, the
            // sixth is removed.
            while (comboBoxImport.Items.Count > AppConstants.EXPIMP_FILE_MAX)
            {
                comboBoxImport.Items.RemoveAt(comboBoxImport.Items.Count - 1);
            }

            for (int i = 0; i < AppConstants.EXPIMP_FILE_MAX; i++)
            {
                ConfigManager.Current.ImpFiles[i] =
                    i < comboBoxImport.Items.Count
                        ? comboBoxImport.Items[i]?.ToString() ?? ""
                        : "";
            }

            comboBoxImport.Text = currentText;
            ConfigManager.SaveIni();
        }

        private static string[] ParseCsv(string line)
        {
            // A plain comma split: a quoted field that contains a comma becomes extra columns, and
            // quote characters stay in the values.
            return line.Split(',');
        }

        /// <summary>取り込めなかった行（行番号・列・理由）。インポート完了時に表示する</summary>
        private readonly List<string> _errors = new List<string>();

        private void AddError(int row, int col, string message)
        {
            // Builds entries like "5行目（0列）: message"; the parse and conversion stages above always
            // pass column 0.
            _errors.Add($"{row}行目（{col}列）: {message}");
        }

        private void ButtonFileOpen_Click(object sender, EventArgs e)
        {
            // With a single argument Path.Combine returns the text as it is.
            string filePath = Path.Combine(comboBoxImport.Text);

            if (!File.Exists(filePath))
            {
                MessageBox.Show("ファイルが存在しません。", "ClassiNy2", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult ret = MessageBox.Show(
                $"{filePath} を開きますか？",
                "確認",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1
            );

            if (ret == DialogResult.Yes)
            {
                try
                {
                    // UseShellExecute opens the file with the program Windows associates with it
                    // rather than running it directly.
                    System.Diagnostics.Process.Start(
                        new System.Diagnostics.ProcessStartInfo
                        {
                            FileName = filePath,
                            UseShellExecute = true
                        }
                    );
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"ファイルを開けませんでした。\n{ex.Message}", "ClassiNy2", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        // 整合性検証関数群
        // -----------------------

        private static bool ValidateFolderName(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) return false;

            char[] invalid = Path.GetInvalidFileNameChars();
            // Only characters that are invalid in a file name are checked, so path separators make
            // the name invalid.
            return name.IndexOfAny(invalid) < 0;
        }

        private static bool ValidateBool(string s)
        {
            // Only the exact strings "0" and "1" pass; " 1" and "true" fail.
            return s == "0" || s == "1";
        }

        private static bool ValidateIntRange(string s, int min, int max)
        {
            // Both bounds are inclusive: with min 0 and max 23, "23" passes and "24" fails; text
            // that is not an integer fails.
            if (!int.TryParse(s, out int v)) return false;
            return v >= min && v <= max;
        }

        private static bool ValidateFolderNameOrEmpty(string name)
        {
            // A blank name counts as valid here, unlike in ValidateFolderName.
            if (string.IsNullOrWhiteSpace(name)) return true;
            return ValidateFolderName(name);
        }

        private static bool ValidateFixedDigits(string s, int digits)
        {
            if (s == null) return false;
            if (s.Length != digits) return false;
            // The length must equal digits exactly, so for 4, "0930" passes and "930" fails;
            // char.IsDigit also accepts other Unicode decimal digits such as full-width ones.
            return s.All(char.IsDigit);
        }

        private static bool ValidateFolderPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return false;
            // Only invalid path characters are checked, so separators and drive colons pass,
            // unlike in ValidateFolderName.
            char[] invalid = Path.GetInvalidPathChars();
            return path.IndexOfAny(invalid) < 0;
        }

        private static void LogDebug(string msg)
        {
        }

        private static void LogWarn(string msg)
        {
        }

        #endregion
    }
}
