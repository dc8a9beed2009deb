/*
 * Edits one sorting condition in a dialog. The constructor copies a ConditionEditData into the
 * controls. Event handlers keep dependent controls enabled, disabled or mutually exclusive. The OK
 * handler validates the text fields and then builds a new ConditionEditData from the controls into
 * Result. UpdateRadioState is the shared routine that derives enabled states and tab-title markers
 * from the current check states. Timestamp-folder format values are stored 1-based while the combo
 * boxes are 0-based, so loading subtracts one and CollectConditionDataFromUI adds it back. A timer
 * repaints the timestamp preview and its pattern code from the combo selections on every tick.
 */
using ClassiNy2.Models;
using ClassiNy2.Utility;
using System.Data;
using System.Text.RegularExpressions;

namespace ClassiNy2
{
    public class FormCondition : Form
    {
        /// <summary>
        /// Holds the data passed to the constructor; the edited values are never written back into
        /// it, because OK builds a fresh object into Result instead.
        /// </summary>
        private ConditionEditData _data;

        private System.ComponentModel.IContainer components;
        private Label labelName;
        private TextBox textBoxSetName;
        private GroupBox groupBox1;
        private RadioButton radioButtonSubFolder;
        private RadioButton radioButtonMainFolder;
        private TextBox textBoxSrcFolder;
        private CheckBox checkBoxSubFolder;
        private Label labelKeyword;
        private TextBox textBoxKeyword;
        private RadioButton radioButtonAnd;
        private RadioButton radioButtonOr;
        private RadioButton radioButtonExcludeOr;
        private Label label2;
        private TextBox textBoxDestFolder;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private CheckBox checkBoxIgnoreCase;
        private CheckBox checkBoxIgnoreZenkaku;
        private CheckBox checkBoxKana;
        private CheckBox checkBoxFolderOnly;
        private CheckBox checkBoxTargetFolder;
        private CheckBox checkBoxExtChange;
        private CheckBox checkBoxNoHistory;
        private CheckBox checkBoxCompare;
        private CheckBox checkBoxRegx;
        private TabPage tabPage3;
        private CheckBox checkBoxSize1;
        private CheckBox checkBoxTimeStamp;
        private Button ButtonRefSource;
        private Button buttonOk;
        private Button buttonCancel;
        private CheckBox checkBoxCopyExec;
        private Button ButtonDestFolder;
        private Panel panelExclude;
        private RadioButton radioButtonExcludeAnd;
        private CheckBox checkBoxChkBox;
        private TextBox textBoxExcludeKeyword;
        private Label labelExcludeKeyWord;
        private Panel panelKeyword;
        private ToolTip toolTip1;
        private GroupBox GroupBoxFileSize;
        private ComboBox comboBoxUnit1;
        private NumericUpDown numericUpDownSize1;
        private ComboBox comboBoxCompare1;
        private ComboBox comboBoxCompare2;
        private ComboBox comboBoxUnit2;
        private NumericUpDown numericUpDownSize2;
        private CheckBox checkBoxSize2;
        private Label labelSize2;
        private Label labelSize1;
        private Label labelTS;
        private ComboBox comboBoxYY;
        private ComboBox comboBoxMM;
        private ComboBox comboBoxYY_MM;
        private ComboBox comboBoxDD;
        private ComboBox comboBoxMM_DD;
        private ComboBox comboBoxNN;
        private ComboBox comboBoxHH_NN;
        private ComboBox comboBoxHH;
        private ComboBox comboBoxDD_HH;
        private Label labelTS2;
        private Label labelTimeStamp;
        private System.Windows.Forms.Timer timer1;
        private CheckBox checkBoxDailyBackup;

        /// <summary>
        /// Characters rejected in every text field before saving, because the condition is
        /// persisted as CSV and a quote, comma or line break would split or merge fields.
        /// </summary>
        private static readonly char[] CsvUnsafeChars = { '"', ',', '\r', '\n' };
        /// <summary>
        /// Characters rejected in keywords only when regex mode is off. In regex mode, characters
        /// such as backslash and pipe are legitimate pattern syntax, so this list is skipped.
        /// </summary>
        private static readonly char[] FileNameInvalidChars = { '\\', '/', ':', '"', '<', '>', '|' };

        /// <summary>
        /// Stays null until OK passes every check; Cancel, Esc or closing the window leave it
        /// untouched.
        /// </summary>
        public ConditionEditData Result { get; private set; }

        /// <summary>
        /// Copies every field of the given data into the controls. Setting Checked on a box whose
        /// handler is already wired by InitializeComponent fires that handler when the value
        /// changes, so the order of the assignments below matters.
        /// </summary>
        public FormCondition(ConditionEditData data)
        {
            InitializeComponent();

            _data = data;

            // The check box is hidden (Visible is false in the designer); it only carries the
            // value through the dialog so that Result keeps it.
            checkBoxChkBox.Checked = data.Checked;
            textBoxSetName.Text = data.SetName;
            // Both radio buttons are set explicitly, so exactly one ends up checked even though
            // they start unchecked.
            radioButtonMainFolder.Checked = !data.UseSourceFolder;
            radioButtonSubFolder.Checked = data.UseSourceFolder;
            textBoxSrcFolder.Text = data.SourceFolder;
            checkBoxSubFolder.Checked = data.SubFolder;
            textBoxDestFolder.Text = data.Folder;
            radioButtonAnd.Checked = !data.IncludeOr;
            radioButtonOr.Checked = data.IncludeOr;
            radioButtonExcludeAnd.Checked = !data.ExcludeOr;
            radioButtonExcludeOr.Checked = data.ExcludeOr;
            // Checking this box fires CheckBoxRegx_CheckedChanged, which greys out the normal-mode
            // options. When the value stays false, the designer defaults already match non-regex
            // mode.
            checkBoxRegx.Checked = data.IsRegexMode;
            radioButtonAnd.Enabled = !data.IsRegexMode;
            radioButtonOr.Enabled = !data.IsRegexMode;
            checkBoxIgnoreCase.Checked = data.IgnoreCase;
            checkBoxIgnoreZenkaku.Checked = data.IgnoreZenkaku;
            checkBoxKana.Checked = data.IgnoreKana;
            checkBoxCompare.Checked = data.CompareMode;
            // A true value fires CheckBoxCopyExec_CheckedChanged and disables checkBoxCompare. Its
            // checked state is kept and still saved.
            checkBoxCopyExec.Checked = data.CopyExec;
            checkBoxNoHistory.Checked = data.NoHistory;
            checkBoxExtChange.Checked = data.ExtChange;
            // TargetFolder and FolderOnly clear each other through their handlers. If the data has
            // both set, FolderOnly is assigned last and wins.
            checkBoxTargetFolder.Checked = data.TargetFolder;
            checkBoxFolderOnly.Checked = data.FolderOnly;
            checkBoxSize1.Checked = data.Size1.Enabled;
            // NumericUpDown has Maximum 9999 and Minimum 0 from the designer. A stored size
            // outside that range makes this assignment throw.
            numericUpDownSize1.Value = data.Size1.Size;
            // Unit and Compare are indexes into three-item lists, so stored values must be 0 to 2;
            // another value makes SelectedIndex throw.
            comboBoxUnit1.SelectedIndex = data.Size1.Unit;
            comboBoxCompare1.SelectedIndex = data.Size1.Compare;
            checkBoxSize2.Checked = data.Size2.Enabled;
            numericUpDownSize2.Value = data.Size2.Size;
            comboBoxUnit2.SelectedIndex = data.Size2.Unit;
            comboBoxCompare2.SelectedIndex = data.Size2.Compare;
            // Keywords are shown space-separated; CollectConditionDataFromUI splits them back on
            // spaces.
            textBoxKeyword.Text = string.Join(" ", data.IncludeKeywords);
            textBoxExcludeKeyword.Text = string.Join(" ", data.ExcludeKeywords);
            checkBoxTimeStamp.Checked = data.TimestampFolder.Enabled;
            // Assigned after checkBoxTimeStamp. If the data has both flags set, the daily-backup
            // handler clears the timestamp box, so daily backup wins.
            checkBoxDailyBackup.Checked = data.DailyBackupMode;
            // Stored formats are 1-based and list indexes are 0-based. For example, YFormat 3
            // selects index 2, which is "YYYY", and 1 selects "なし". A stored 0 gives index -1 and
            // clears the selection.
            comboBoxYY.SelectedIndex = data.TimestampFolder.YFormat - 1;
            comboBoxYY_MM.SelectedIndex = data.TimestampFolder.Sep - 1;
            comboBoxMM.SelectedIndex = data.TimestampFolder.MFormat - 1;
            comboBoxMM_DD.SelectedIndex = data.TimestampFolder.Sep2 - 1;
            comboBoxDD.SelectedIndex = data.TimestampFolder.DFormat - 1;
            comboBoxDD_HH.SelectedIndex = data.TimestampFolder.Sep3 - 1;
            comboBoxHH.SelectedIndex = data.TimestampFolder.HFormat - 1;
            comboBoxHH_NN.SelectedIndex = data.TimestampFolder.Sep4 - 1;
            comboBoxNN.SelectedIndex = data.TimestampFolder.NFormat - 1;

            // Run explicitly because the radio buttons and other boxes may not have changed state,
            // and then no handler would have synced the dependent controls.
            UpdateRadioState();
        }

        /// <summary>
        /// Runs the checks in a fixed order: required fields, CSV characters, keyword syntax, then
        /// the timestamp format. Only the first failure is reported, and that field gets focus.
        /// Result is assigned only after every check has passed.
        /// </summary>
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // The source folder is required only when the individual source option is selected.
            // With the main-screen source, an empty box is accepted. Spaces alone count as empty,
            // because the value is trimmed when it is stored.
            if (textBoxSrcFolder.Text.Trim() == "" && radioButtonSubFolder.Checked)
            {
                MessageBox.Show("個別振り分け元フォルダが設定されていません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxSrcFolder.Focus();
                // Clearing DialogResult keeps the dialog open after a failed check, so the user
                // can correct the field.
                DialogResult = DialogResult.None;
                return;
            }

            if (textBoxKeyword.Text.Trim() == "")
            {
                MessageBox.Show("振り分けキーワードが設定されていません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxKeyword.Focus();
                DialogResult = DialogResult.None;
                return;
            }

            if (textBoxDestFolder.Text.Trim() == "")
            {
                MessageBox.Show("振り分け先フォルダが設定されていません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxDestFolder.Focus();
                DialogResult = DialogResult.None;
                return;
            }

            /* ★ 条件名：CSV 破壊文字チェック */
            foreach (char c in textBoxSetName.Text)
            {
                // The first offending character found is named in the message. The text is checked
                // untrimmed, so leading or trailing characters count too.
                if (CsvUnsafeChars.Contains(c))
                {
                    MessageBox.Show(
                        $"条件名に使用できない文字 \"{c}\" が含まれています。\n" +
                        $"（CSV が壊れるため本アプリでは使用できません）",
                        "警告",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    textBoxSetName.Focus();
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            /* ★ キーワード：CSV 破壊文字チェック */
            foreach (char c in textBoxKeyword.Text)
            {
                // The keyword is checked for CSV characters in both normal and regex mode.
                if (CsvUnsafeChars.Contains(c))
                {
                    MessageBox.Show(
                        $"振り分けキーワードに使用できない文字 \"{c}\" が含まれています。",
                        "警告",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    textBoxKeyword.Focus();
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            /* ★ 除外キーワード：CSV 破壊文字チェック */
            foreach (char c in textBoxExcludeKeyword.Text)
            {
                if (CsvUnsafeChars.Contains(c))
                {
                    MessageBox.Show(
                        $"除外キーワードに使用できない文字 \"{c}\" が含まれています。\n",
                        "警告",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    textBoxExcludeKeyword.Focus();
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            /* ★ 振り分け元フォルダ：CSV 破壊文字チェック（ファイル名不正文字はチェックしない） */
            foreach (char c in textBoxSrcFolder.Text)
            {
                if (CsvUnsafeChars.Contains(c))
                {
                    MessageBox.Show(
                        $"振り分け元フォルダに使用できない文字 \"{c}\" が含まれています。\n" +
                        $"（CSV が壊れるため本アプリでは使用できません）",
                        "警告",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    textBoxSrcFolder.Focus();
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            /* ★ 振り分け先フォルダ：CSV 破壊文字チェック */
            foreach (char c in textBoxDestFolder.Text)
            {
                if (CsvUnsafeChars.Contains(c))
                {
                    MessageBox.Show(
                        $"振り分け先フォルダに使用できない文字 \"{c}\" が含まれています。\n" +
                        $"（CSV が壊れるため本アプリでは使用できません）",
                        "警告",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    textBoxDestFolder.Focus();
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            /* キーワードの検査 */
            if (checkBoxRegx.Checked == false)
            {
                /* 標準モードがONのとき、予約語を含んでいないかを確認 */
                foreach (char c in textBoxKeyword.Text)
                {
                    // Normal mode only: keywords are treated as plain text, and characters that
                    // cannot appear in file names are refused.
                    if (FileNameInvalidChars.Contains(c))
                    {
                        MessageBox.Show($"振り分けキーワードに使用できない文字 \"{c}\" が含まれています。\n" +
                                        $"（通常モードではファイル名に使えない文字は使用できません）",
                                        "警告",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                        textBoxKeyword.Focus();
                        DialogResult = DialogResult.None;
                        return;
                    }
                }

                // The exclude keyword is checked here only in normal mode. In regex mode its box
                // is disabled and it gets no syntax check.
                foreach (char c in textBoxExcludeKeyword.Text)
                {
                    if (FileNameInvalidChars.Contains(c))
                    {
                        MessageBox.Show($"除外キーワードに使用できない文字 \"{c}\" が含まれています。\n" +
                                        $"（通常モードではファイル名に使えない文字は使用できません）",
                                        "警告",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                        textBoxExcludeKeyword.Focus();
                        DialogResult = DialogResult.None;
                        return;
                    }
                }
            }
            else
            {
                /* 正規表現が入っているかどうか */
                string pattern = textBoxKeyword.Text;

                // The whole keyword box is compiled as one pattern, spaces included, to catch
                // syntax errors. The stored IncludeKeywords are still split on spaces later. The
                // compiled object itself is discarded.
                try
                {
                    // ★ タイムアウト付きで構文を検証
                    var regex = new Regex(
                        pattern,
                        RegexOptions.None,
                        TimeSpan.FromMilliseconds(100)
                    );
                }
                catch (ArgumentException)
                {
                    // ★ 構文エラー
                    MessageBox.Show(
                        "正規表現の書き方が正しくありません。\n記号の使い方や括弧の対応を確認してください。",
                        "警告",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );

                    textBoxKeyword.Focus();
                    DialogResult = DialogResult.None;
                    return;
                }
                catch (RegexMatchTimeoutException)
                {
                    MessageBox.Show(
                        "この正規表現は処理に時間がかかりすぎるため禁止です。\nパターンを見直してください。",
                        "警告",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );

                    textBoxKeyword.Focus();
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            if (checkBoxTimeStamp.Checked || checkBoxDailyBackup.Checked)
            {
                // Builds a full temporary ConditionEditData just to read the timestamp format
                // values, with the same index +1 mapping used for saving.
                var tss = CollectConditionDataFromUI().TimestampFolder;
                if (!ValidateTimestampFolderFormat(tss))
                {
                    MessageBox.Show(
                        "タイムスタンプフォルダのフォーマットに、\n" +
                        "少なくとも1つの日時情報（年・月・日・時・分）を含めてください。",
                        "フォーマットエラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    tabControl1.SelectedTab = tabPage3;
                    // The tab switch happens first. The focus call is posted through BeginInvoke,
                    // so it runs after the current event has finished.
                    BeginInvoke(() => comboBoxYY.Focus());
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            // Collected again from the current controls, so Result reflects exactly what passed
            // validation.
            Result = CollectConditionDataFromUI();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The format is valid when at least one of year, month, day, hour or minute is something
        /// other than 1, because 1 means the "なし" item. Separators are ignored, so a format made
        /// only of separators fails.
        /// </summary>
        private bool ValidateTimestampFolderFormat(ConditionEditData.TimestampFolderCondition t)
        {
            // 最低1つは実際のタイムスタンプ文字が必要
            bool hasYear = t.YFormat != 1;
            bool hasMonth = t.MFormat != 1;
            bool hasDay = t.DFormat != 1;
            bool hasHour = t.HFormat != 1;
            bool hasMinute = t.NFormat != 1;

            // Example: every date/time combo on "なし" gives five 1 values, and the method returns
            // false.
            if (!hasYear && !hasMonth && !hasDay && !hasHour && !hasMinute)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a fresh ConditionEditData from the controls. The trimmed text fields, split
        /// keyword lists and 1-based timestamp values are assembled first, and Keyword is derived
        /// last from the finished object.
        /// </summary>
        private ConditionEditData CollectConditionDataFromUI()
        {
            // Size1, Size2 and TimestampFolder use nested initializers without new, so they set
            // properties on the objects that ConditionEditData already holds rather than replacing
            // them.
            var result = new ConditionEditData
            {
                ///////////////////////////////
                //　キーワード検索関係の値
                ///////////////////////////////
                IsRegexMode = checkBoxRegx.Checked,
                IncludeKeywords = textBoxKeyword.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList(),
                ExcludeKeywords = textBoxExcludeKeyword.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                                                            .Select(x => x.TrimStart('/'))
                                                            .ToList(),
                ///////////////////////////////
                SetName = textBoxSetName.Text.Trim(),
                Folder = textBoxDestFolder.Text.Trim(),
                SourceFolder = textBoxSrcFolder.Text.Trim(),
                ///////////////////////////////
                Checked = checkBoxChkBox.Checked,
                UseSourceFolder = radioButtonSubFolder.Checked,
                SubFolder = checkBoxSubFolder.Checked,
                IgnoreCase = checkBoxIgnoreCase.Checked,
                IgnoreZenkaku = checkBoxIgnoreZenkaku.Checked,
                IgnoreKana = checkBoxKana.Checked,
                IncludeOr = radioButtonOr.Checked,
                ExcludeOr = radioButtonExcludeOr.Checked,
                CompareMode = checkBoxCompare.Checked,
                CopyExec = checkBoxCopyExec.Checked,
                NoHistory = checkBoxNoHistory.Checked,
                ExtChange = checkBoxExtChange.Checked,
                TargetFolder = checkBoxTargetFolder.Checked,
                FolderOnly = checkBoxFolderOnly.Checked,
                Size1 =
                {
                    Enabled = checkBoxSize1.Checked,
                    Size = (int)numericUpDownSize1.Value,
                    Unit = comboBoxUnit1.SelectedIndex,
                    Compare = comboBoxCompare1.SelectedIndex
                },
                Size2 =
                {
                    Enabled = checkBoxSize2.Checked,
                    Size = (int)numericUpDownSize2.Value,
                    Unit = comboBoxUnit2.SelectedIndex,
                    Compare = comboBoxCompare2.SelectedIndex
                },
                TimestampFolder =
                {
                    Enabled = checkBoxTimeStamp.Checked

                },
                DailyBackupMode = checkBoxDailyBackup.Checked,
                ///////////////////////////////////
            };

            result.TimestampFolder.YFormat = comboBoxYY.SelectedIndex + 1;
            result.TimestampFolder.Sep = comboBoxYY_MM.SelectedIndex + 1;
            result.TimestampFolder.MFormat = comboBoxMM.SelectedIndex + 1;
            result.TimestampFolder.Sep2 = comboBoxMM_DD.SelectedIndex + 1;
            result.TimestampFolder.DFormat = comboBoxDD.SelectedIndex + 1;
            result.TimestampFolder.Sep3 = comboBoxDD_HH.SelectedIndex + 1;
            result.TimestampFolder.HFormat = comboBoxHH.SelectedIndex + 1;
            result.TimestampFolder.Sep4 = comboBoxHH_NN.SelectedIndex + 1;
            result.TimestampFolder.NFormat = comboBoxNN.SelectedIndex + 1;
            // Must run after every field above is set, because the keyword string is built from
            // the assembled result.
            result.Keyword = KeywordConverter.BuildKeywordRaw(result);

            return result;
        }

        /// <summary>
        /// When the user switches radio buttons, both this handler and the one for the other button
        /// fire, and each recomputes the whole state.
        /// </summary>
        private void RadioButtonMainFolder_CheckedChanged(object sender, EventArgs e)
        {
            UpdateRadioState();
        }

        private void RadioButtonSubFolder_CheckedChanged(object sender, EventArgs e)
        {
            UpdateRadioState();
        }

        /// <summary>
        /// Recomputes enabled states from the current check states only, so it is safe to call
        /// repeatedly. It also appends "*" to a tab title when an option on that tab is active.
        /// </summary>
        private void UpdateRadioState()
        {
            bool sub = radioButtonSubFolder.Checked;

            // Source-folder controls are usable only when the individual source option is chosen.
            // Their contents are still saved when they are disabled.
            textBoxSrcFolder.Enabled = sub;
            checkBoxSubFolder.Enabled = sub;
            ButtonRefSource.Enabled = sub;

            bool fs1 = checkBoxSize1.Checked;
            numericUpDownSize1.Enabled = fs1;
            comboBoxUnit1.Enabled = fs1;
            comboBoxCompare1.Enabled = fs1;
            labelSize1.Enabled = fs1;

            bool fs2 = checkBoxSize2.Checked;
            numericUpDownSize2.Enabled = fs2;
            comboBoxUnit2.Enabled = fs2;
            comboBoxCompare2.Enabled = fs2;
            labelSize2.Enabled = fs2;

            // For example, with only size condition 2 checked, the tab reads "ファイルサイズ限定*".
            if (fs1 || fs2)
            {
                tabPage2.Text = "ファイルサイズ限定*";
            }
            else
            {
                tabPage2.Text = "ファイルサイズ限定";
            }
            // Timestamp folders and daily backup share the same format combos, so either box
            // enables them.
            bool ts = checkBoxTimeStamp.Checked || checkBoxDailyBackup.Checked;
            labelTS.Enabled = ts;
            comboBoxYY.Enabled = ts;
            comboBoxYY_MM.Enabled = ts;
            comboBoxMM.Enabled = ts;
            comboBoxMM_DD.Enabled = ts;
            comboBoxDD.Enabled = ts;
            comboBoxDD_HH.Enabled = ts;
            comboBoxHH.Enabled = ts;
            comboBoxHH_NN.Enabled = ts;
            comboBoxNN.Enabled = ts;
            labelTS2.Enabled = ts;
            labelTimeStamp.Enabled = ts;
            if (ts)
            {
                tabPage3.Text = "振り分け先フォルダ自動作成*";
            }
            else
            {
                tabPage3.Text = "振り分け先フォルダ自動作成";
            }
        }

        /// <summary>
        /// Makes the two folder options mutually exclusive. Unchecking one never checks the other,
        /// so both may be off.
        /// </summary>
        private void CheckBoxTargetFolder_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxTargetFolder.Checked)
            {
                checkBoxFolderOnly.Checked = false;
            }
        }

        private void CheckBoxFolderOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxFolderOnly.Checked)
            {
                checkBoxTargetFolder.Checked = false;
            }
        }

        /// <summary>
        /// Copy mode greys out the compare option but keeps its checked value, and that value is
        /// still saved.
        /// </summary>
        private void CheckBoxCopyExec_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxCompare.Enabled = !checkBoxCopyExec.Checked;
        }

        /// <summary>
        /// Opens a folder picker that starts at the typed path, or at its nearest existing
        /// ancestor, and replaces the text only when the user confirms.
        /// </summary>
        private void ButtonRefSource_Click(object sender, EventArgs e)
        {
            using FolderBrowserDialog dlg = new();

            var path = textBoxSrcFolder.Text;

            // 変ならディレクトリまでさかのぼる
            if (!Directory.Exists(path))
            {
                path = Path.GetDirectoryName(path);

                // Walks up one level at a time. For example, "C:\a\b\missing" becomes "C:\a\b" if
                // that exists. The loop stops when the path becomes null or empty.
                while (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
                {
                    path = Path.GetDirectoryName(path);
                }
            }

            // When no ancestor exists, the path is null, and an empty start path is passed
            // instead.
            dlg.SelectedPath = path ?? "";
            dlg.Description = "振り分け元フォルダを選択してください";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                textBoxSrcFolder.Text = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Same start-folder logic as ButtonRefSource_Click, applied to the destination box.
        /// </summary>
        private void ButtonDestFolder_Click(object sender, EventArgs e)
        {
            using FolderBrowserDialog dlg = new();

            var path = textBoxDestFolder.Text;

            // 変ならディレクトリまでさかのぼる
            if (!Directory.Exists(path))
            {
                path = Path.GetDirectoryName(path);

                while (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
                {
                    path = Path.GetDirectoryName(path);
                }
            }

            dlg.SelectedPath = path ?? "";
            dlg.Description = "振り分け先フォルダを選択してください";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                textBoxDestFolder.Text = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Closes without setting Result. CancelButton also routes Esc here.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CheckBoxRegx_CheckedChanged(object sender, EventArgs e)
        {
            Regx_ColorChange();
        }

        /// <summary>
        /// Regex mode disables AND/OR, the whole exclude section, and the full-width and kana
        /// options, but leaves case-insensitive matching enabled. The colour change marks the
        /// keyword area while regex mode is on.
        /// </summary>
        private void Regx_ColorChange()
        {
            // 正規表現モードがONなら通常条件はOFFにしておく

            radioButtonAnd.Enabled = !checkBoxRegx.Checked;
            radioButtonOr.Enabled = !checkBoxRegx.Checked;
            labelExcludeKeyWord.Enabled = !checkBoxRegx.Checked;
            radioButtonExcludeAnd.Enabled = !checkBoxRegx.Checked;
            radioButtonExcludeOr.Enabled = !checkBoxRegx.Checked;
            textBoxExcludeKeyword.Enabled = !checkBoxRegx.Checked;
            checkBoxIgnoreZenkaku.Enabled = !checkBoxRegx.Checked;
            checkBoxKana.Enabled = !checkBoxRegx.Checked;

            if (checkBoxRegx.Checked)
            {
                checkBoxRegx.ForeColor = Color.BlueViolet;
                labelKeyword.ForeColor = Color.BlueViolet;
                labelExcludeKeyWord.ForeColor = Color.BlueViolet;
            }
            else
            {
                checkBoxRegx.ForeColor = Color.Black;
                labelKeyword.ForeColor = Color.Black;
                labelExcludeKeyWord.ForeColor = Color.Black;
            }
        }

        private void CheckBoxSize1_CheckedChanged(object sender, EventArgs e)
        {
            UpdateRadioState();
        }

        private void CheckBoxSize2_CheckedChanged(object sender, EventArgs e)
        {
            UpdateRadioState();
        }

        /// <summary>
        /// Unchecking the other box fires its handler as well, so UpdateRadioState may run twice;
        /// the result is the same.
        /// </summary>
        private void CheckBoxTimeStamp_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxTimeStamp.Checked)
            {
                checkBoxDailyBackup.Checked = false;
            }
            UpdateRadioState();
        }

        private void CheckBoxDailyBackup_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxDailyBackup.Checked)
            {
                checkBoxTimeStamp.Checked = false;
            }
            UpdateRadioState();
        }

        /// <summary>
        /// Rebuilds the preview on every tick rather than on combo changes. The timer is enabled in
        /// the designer with the default Windows Forms interval. The preview path uses a fixed
        /// sample moment of 2026-01-23 04:56. The pattern code gets one digit per combo, equal to
        /// SelectedIndex + 1, which matches the values saved by CollectConditionDataFromUI.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            string wkTimeStamp = @"（振り分け先フォルダ）\";
            string wkTimeStampCode = "";

            switch (comboBoxYY.SelectedIndex)
            {
                // The default branch covers "なし" at index 0 and an empty selection at -1; both
                // give digit 1.
                default:
                    wkTimeStampCode += "1";
                    break;
                case 1:
                    wkTimeStamp += "26";
                    wkTimeStampCode += "2";
                    break;
                case 2:
                    wkTimeStamp += "2026";
                    wkTimeStampCode += "3";
                    break;
            }
            switch (comboBoxYY_MM.SelectedIndex)
            {
                default:
                    wkTimeStampCode += "1";
                    break;
                case 1:
                    // Separators go through AddIfNotBackslash so that a "\" choice never doubles
                    // an existing trailing backslash. For example, year "なし" followed by "\" adds
                    // nothing after the base path.
                    AddIfNotBackslash(ref wkTimeStamp, "-");
                    wkTimeStampCode += "2";
                    break;
                case 2:
                    AddIfNotBackslash(ref wkTimeStamp, "_");
                    wkTimeStampCode += "3";
                    break;
                case 3:
                    AddIfNotBackslash(ref wkTimeStamp, @"\");
                    wkTimeStampCode += "4";
                    break;
            }
            switch (comboBoxMM.SelectedIndex)
            {
                default:
                    wkTimeStampCode += "1";
                    break;
                case 1:
                    wkTimeStamp += "01";
                    wkTimeStampCode += "2";
                    break;
            }
            switch (comboBoxMM_DD.SelectedIndex)
            {
                default:
                    wkTimeStampCode += "1";
                    break;
                case 1:
                    AddIfNotBackslash(ref wkTimeStamp, "-");
                    wkTimeStampCode += "2";
                    break;
                case 2:
                    AddIfNotBackslash(ref wkTimeStamp, "_");
                    wkTimeStampCode += "3";
                    break;
                case 3:
                    AddIfNotBackslash(ref wkTimeStamp, @"\");
                    wkTimeStampCode += "4";
                    break;
            }
            switch (comboBoxDD.SelectedIndex)
            {
                default:
                    wkTimeStampCode += "1";
                    break;
                case 1:
                    wkTimeStamp += "23";
                    wkTimeStampCode += "2";
                    break;
            }
            switch (comboBoxDD_HH.SelectedIndex)
            {
                default:
                    wkTimeStampCode += "1";
                    break;
                case 1:
                    AddIfNotBackslash(ref wkTimeStamp, "-");
                    wkTimeStampCode += "2";
                    break;
                case 2:
                    AddIfNotBackslash(ref wkTimeStamp, "_");
                    wkTimeStampCode += "3";
                    break;
                case 3:
                    AddIfNotBackslash(ref wkTimeStamp, @"\");
                    wkTimeStampCode += "4";
                    break;
            }
            switch (comboBoxHH.SelectedIndex)
            {
                default:
                    wkTimeStampCode += "1";
                    break;
                case 1:
                    wkTimeStamp += "04";
                    wkTimeStampCode += "2";
                    break;
            }
            switch (comboBoxHH_NN.SelectedIndex)
            {
                default:
                    wkTimeStampCode += "1";
                    break;
                case 1:
                    AddIfNotBackslash(ref wkTimeStamp, "-");
                    wkTimeStampCode += "2";
                    break;
                case 2:
                    AddIfNotBackslash(ref wkTimeStamp, "_");
                    wkTimeStampCode += "3";
                    break;
                case 3:
                    AddIfNotBackslash(ref wkTimeStamp, @"\");
                    wkTimeStampCode += "4";
                    break;
            }
            switch (comboBoxNN.SelectedIndex)
            {
                default:
                    wkTimeStampCode += "1";
                    break;
                case 1:
                    wkTimeStamp += "56";
                    wkTimeStampCode += "2";
                    break;
            }
            // Example: YYYY, "\", MM, "なし", DD and "なし" for the rest gives code 342121111 and the
            // path "（振り分け先フォルダ）\2026\0123\".
            labelTS2.Text = "▼（例）2026年01月23日04時56分で作成される日時フォルダ（パターンコード：" + wkTimeStampCode + "）";

            // Guarantees exactly one trailing backslash, whether or not the last separator chosen
            // was "\".
            AddIfNotBackslash(ref wkTimeStamp, @"\");
            labelTimeStamp.Text = wkTimeStamp;
        }

        /// <summary>
        /// Only a backslash following a backslash is suppressed; "-" and "_" are always appended.
        /// </summary>
        static void AddIfNotBackslash(ref string text, string add)
        {
            if (add == "\\" && text.EndsWith("\\"))
                return;

            text += add;
        }

        /// <summary>
        /// components owns toolTip1 and timer1, so disposing it also stops the preview timer.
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
        /// Designer setup. The placeholder texts set here are overwritten by the constructor. The
        /// combo item lists fix what each saved index means: units are bytes, KB and MB, and
        /// comparisons are "の", "以下の" and "以上の". The two panels make include AND/OR and exclude
        /// AND/OR separate radio groups. AcceptButton sends Enter through the OK validation.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            labelName = new Label();
            textBoxSetName = new TextBox();
            groupBox1 = new GroupBox();
            ButtonRefSource = new Button();
            checkBoxSubFolder = new CheckBox();
            textBoxSrcFolder = new TextBox();
            radioButtonSubFolder = new RadioButton();
            radioButtonMainFolder = new RadioButton();
            labelKeyword = new Label();
            textBoxKeyword = new TextBox();
            radioButtonAnd = new RadioButton();
            radioButtonOr = new RadioButton();
            radioButtonExcludeOr = new RadioButton();
            label2 = new Label();
            textBoxDestFolder = new TextBox();
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            checkBoxCopyExec = new CheckBox();
            checkBoxFolderOnly = new CheckBox();
            checkBoxTargetFolder = new CheckBox();
            checkBoxExtChange = new CheckBox();
            checkBoxNoHistory = new CheckBox();
            checkBoxCompare = new CheckBox();
            checkBoxKana = new CheckBox();
            checkBoxIgnoreZenkaku = new CheckBox();
            checkBoxIgnoreCase = new CheckBox();
            tabPage2 = new TabPage();
            GroupBoxFileSize = new GroupBox();
            labelSize2 = new Label();
            labelSize1 = new Label();
            comboBoxCompare2 = new ComboBox();
            comboBoxUnit2 = new ComboBox();
            numericUpDownSize2 = new NumericUpDown();
            checkBoxSize2 = new CheckBox();
            comboBoxCompare1 = new ComboBox();
            comboBoxUnit1 = new ComboBox();
            numericUpDownSize1 = new NumericUpDown();
            checkBoxSize1 = new CheckBox();
            tabPage3 = new TabPage();
            checkBoxDailyBackup = new CheckBox();
            labelTimeStamp = new Label();
            labelTS2 = new Label();
            comboBoxNN = new ComboBox();
            comboBoxHH_NN = new ComboBox();
            comboBoxHH = new ComboBox();
            comboBoxDD_HH = new ComboBox();
            comboBoxDD = new ComboBox();
            comboBoxMM_DD = new ComboBox();
            comboBoxMM = new ComboBox();
            comboBoxYY_MM = new ComboBox();
            comboBoxYY = new ComboBox();
            labelTS = new Label();
            checkBoxTimeStamp = new CheckBox();
            checkBoxRegx = new CheckBox();
            buttonOk = new Button();
            buttonCancel = new Button();
            ButtonDestFolder = new Button();
            panelExclude = new Panel();
            radioButtonExcludeAnd = new RadioButton();
            checkBoxChkBox = new CheckBox();
            textBoxExcludeKeyword = new TextBox();
            labelExcludeKeyWord = new Label();
            panelKeyword = new Panel();
            toolTip1 = new ToolTip(components);
            timer1 = new System.Windows.Forms.Timer(components);
            groupBox1.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            GroupBoxFileSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownSize2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownSize1).BeginInit();
            tabPage3.SuspendLayout();
            panelExclude.SuspendLayout();
            panelKeyword.SuspendLayout();
            SuspendLayout();
            // 
            // labelName
            // 
            labelName.AutoSize = true;
            labelName.Font = new Font("Yu Gothic UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            labelName.Location = new Point(12, 12);
            labelName.Name = "labelName";
            labelName.Size = new Size(47, 17);
            labelName.TabIndex = 0;
            labelName.Text = "条件名";
            // 
            // textBoxSetName
            // 
            textBoxSetName.Font = new Font("ＭＳ Ｐゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            textBoxSetName.Location = new Point(12, 32);
            textBoxSetName.Name = "textBoxSetName";
            textBoxSetName.Size = new Size(496, 19);
            textBoxSetName.TabIndex = 1;
            textBoxSetName.Text = "条件名";
            toolTip1.SetToolTip(textBoxSetName, "振り分け条件名を設定してください（任意）");
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(ButtonRefSource);
            groupBox1.Controls.Add(checkBoxSubFolder);
            groupBox1.Controls.Add(textBoxSrcFolder);
            groupBox1.Controls.Add(radioButtonSubFolder);
            groupBox1.Controls.Add(radioButtonMainFolder);
            groupBox1.Location = new Point(12, 60);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(496, 114);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "振り分け元フォルダの選択";
            // 
            // ButtonRefSource
            // 
            ButtonRefSource.Location = new Point(442, 61);
            ButtonRefSource.Name = "ButtonRefSource";
            ButtonRefSource.Size = new Size(48, 24);
            ButtonRefSource.TabIndex = 3;
            ButtonRefSource.Text = "参照...";
            ButtonRefSource.UseVisualStyleBackColor = true;
            ButtonRefSource.Click += ButtonRefSource_Click;
            // 
            // checkBoxSubFolder
            // 
            checkBoxSubFolder.AutoSize = true;
            checkBoxSubFolder.Location = new Point(26, 86);
            checkBoxSubFolder.Name = "checkBoxSubFolder";
            checkBoxSubFolder.Size = new Size(141, 19);
            checkBoxSubFolder.TabIndex = 4;
            checkBoxSubFolder.Text = "サブフォルダも対象とする";
            checkBoxSubFolder.UseVisualStyleBackColor = true;
            // 
            // textBoxSrcFolder
            // 
            textBoxSrcFolder.Font = new Font("ＭＳ Ｐゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            textBoxSrcFolder.Location = new Point(26, 64);
            textBoxSrcFolder.Name = "textBoxSrcFolder";
            textBoxSrcFolder.Size = new Size(409, 19);
            textBoxSrcFolder.TabIndex = 2;
            textBoxSrcFolder.Text = "個別設定の振り分け元フォルダ";
            // 
            // radioButtonSubFolder
            // 
            radioButtonSubFolder.AutoSize = true;
            radioButtonSubFolder.Location = new Point(8, 43);
            radioButtonSubFolder.Name = "radioButtonSubFolder";
            radioButtonSubFolder.Size = new Size(282, 19);
            radioButtonSubFolder.TabIndex = 1;
            radioButtonSubFolder.TabStop = true;
            radioButtonSubFolder.Text = "以下のフォルダ（個別振り分け元フォルダ）を適用する";
            radioButtonSubFolder.UseVisualStyleBackColor = true;
            radioButtonSubFolder.CheckedChanged += RadioButtonSubFolder_CheckedChanged;
            // 
            // radioButtonMainFolder
            // 
            radioButtonMainFolder.AutoSize = true;
            radioButtonMainFolder.Location = new Point(8, 22);
            radioButtonMainFolder.Name = "radioButtonMainFolder";
            radioButtonMainFolder.Size = new Size(290, 19);
            radioButtonMainFolder.TabIndex = 0;
            radioButtonMainFolder.TabStop = true;
            radioButtonMainFolder.Text = "メイン画面で設定した基本振り分け元フォルダを適用する";
            radioButtonMainFolder.UseVisualStyleBackColor = true;
            radioButtonMainFolder.CheckedChanged += RadioButtonMainFolder_CheckedChanged;
            // 
            // labelKeyword
            // 
            labelKeyword.AutoSize = true;
            labelKeyword.Font = new Font("Yu Gothic UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            labelKeyword.ForeColor = SystemColors.ControlText;
            labelKeyword.Location = new Point(12, 186);
            labelKeyword.Name = "labelKeyword";
            labelKeyword.Size = new Size(98, 17);
            labelKeyword.TabIndex = 3;
            labelKeyword.Text = "振り分けキーワード";
            // 
            // textBoxKeyword
            // 
            textBoxKeyword.Font = new Font("ＭＳ Ｐゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            textBoxKeyword.Location = new Point(12, 207);
            textBoxKeyword.Name = "textBoxKeyword";
            textBoxKeyword.Size = new Size(496, 19);
            textBoxKeyword.TabIndex = 8;
            textBoxKeyword.Text = "振り分けキーワード";
            toolTip1.SetToolTip(textBoxKeyword, "半角スペースで区切るとAND/OR条件が適用されます（正規表現を使う場合を除く）");
            // 
            // radioButtonAnd
            // 
            radioButtonAnd.AutoSize = true;
            radioButtonAnd.Location = new Point(2, 3);
            radioButtonAnd.Name = "radioButtonAnd";
            radioButtonAnd.Size = new Size(50, 19);
            radioButtonAnd.TabIndex = 5;
            radioButtonAnd.TabStop = true;
            radioButtonAnd.Text = "AND";
            radioButtonAnd.UseVisualStyleBackColor = true;
            // 
            // radioButtonOr
            // 
            radioButtonOr.AutoSize = true;
            radioButtonOr.Location = new Point(65, 3);
            radioButtonOr.Name = "radioButtonOr";
            radioButtonOr.Size = new Size(41, 19);
            radioButtonOr.TabIndex = 6;
            radioButtonOr.TabStop = true;
            radioButtonOr.Text = "OR";
            radioButtonOr.UseVisualStyleBackColor = true;
            // 
            // radioButtonExcludeOr
            // 
            radioButtonExcludeOr.AutoSize = true;
            radioButtonExcludeOr.Location = new Point(65, 3);
            radioButtonExcludeOr.Name = "radioButtonExcludeOr";
            radioButtonExcludeOr.Size = new Size(41, 19);
            radioButtonExcludeOr.TabIndex = 12;
            radioButtonExcludeOr.TabStop = true;
            radioButtonExcludeOr.Text = "OR";
            radioButtonExcludeOr.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Yu Gothic UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            label2.Location = new Point(13, 294);
            label2.Name = "label2";
            label2.Size = new Size(105, 17);
            label2.TabIndex = 14;
            label2.Text = "振り分け先フォルダ";
            // 
            // textBoxDestFolder
            // 
            textBoxDestFolder.Font = new Font("ＭＳ Ｐゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            textBoxDestFolder.Location = new Point(12, 314);
            textBoxDestFolder.Name = "textBoxDestFolder";
            textBoxDestFolder.Size = new Size(442, 19);
            textBoxDestFolder.TabIndex = 15;
            textBoxDestFolder.Text = "振り分け先フォルダ";
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Location = new Point(15, 348);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(497, 174);
            tabControl1.TabIndex = 17;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(checkBoxCopyExec);
            tabPage1.Controls.Add(checkBoxFolderOnly);
            tabPage1.Controls.Add(checkBoxTargetFolder);
            tabPage1.Controls.Add(checkBoxExtChange);
            tabPage1.Controls.Add(checkBoxNoHistory);
            tabPage1.Controls.Add(checkBoxCompare);
            tabPage1.Controls.Add(checkBoxKana);
            tabPage1.Controls.Add(checkBoxIgnoreZenkaku);
            tabPage1.Controls.Add(checkBoxIgnoreCase);
            tabPage1.Location = new Point(4, 24);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(489, 146);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "一般";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // checkBoxCopyExec
            // 
            checkBoxCopyExec.AutoSize = true;
            checkBoxCopyExec.Location = new Point(7, 111);
            checkBoxCopyExec.Name = "checkBoxCopyExec";
            checkBoxCopyExec.Size = new Size(196, 19);
            checkBoxCopyExec.TabIndex = 4;
            checkBoxCopyExec.Text = "振り分け（移動）ではなくコピーする";
            checkBoxCopyExec.UseVisualStyleBackColor = true;
            checkBoxCopyExec.CheckedChanged += CheckBoxCopyExec_CheckedChanged;
            // 
            // checkBoxFolderOnly
            // 
            checkBoxFolderOnly.AutoSize = true;
            checkBoxFolderOnly.Location = new Point(250, 85);
            checkBoxFolderOnly.Name = "checkBoxFolderOnly";
            checkBoxFolderOnly.Size = new Size(175, 19);
            checkBoxFolderOnly.TabIndex = 8;
            checkBoxFolderOnly.Text = "フォルダのみ振り分け対象とする";
            checkBoxFolderOnly.UseVisualStyleBackColor = true;
            checkBoxFolderOnly.CheckedChanged += CheckBoxFolderOnly_CheckedChanged;
            // 
            // checkBoxTargetFolder
            // 
            checkBoxTargetFolder.AutoSize = true;
            checkBoxTargetFolder.Location = new Point(250, 59);
            checkBoxTargetFolder.Name = "checkBoxTargetFolder";
            checkBoxTargetFolder.Size = new Size(163, 19);
            checkBoxTargetFolder.TabIndex = 7;
            checkBoxTargetFolder.Text = "フォルダも振り分け対象とする";
            checkBoxTargetFolder.UseVisualStyleBackColor = true;
            checkBoxTargetFolder.CheckedChanged += CheckBoxTargetFolder_CheckedChanged;
            // 
            // checkBoxExtChange
            // 
            checkBoxExtChange.AutoSize = true;
            checkBoxExtChange.Location = new Point(250, 33);
            checkBoxExtChange.Name = "checkBoxExtChange";
            checkBoxExtChange.Size = new Size(224, 19);
            checkBoxExtChange.TabIndex = 6;
            checkBoxExtChange.Text = "オプションの拡張子変更条件を適用しない";
            checkBoxExtChange.UseVisualStyleBackColor = true;
            // 
            // checkBoxNoHistory
            // 
            checkBoxNoHistory.AutoSize = true;
            checkBoxNoHistory.Location = new Point(250, 7);
            checkBoxNoHistory.Name = "checkBoxNoHistory";
            checkBoxNoHistory.Size = new Size(152, 19);
            checkBoxNoHistory.TabIndex = 5;
            checkBoxNoHistory.Text = "振り分け履歴に保存しない";
            checkBoxNoHistory.UseVisualStyleBackColor = true;
            // 
            // checkBoxCompare
            // 
            checkBoxCompare.AutoSize = true;
            checkBoxCompare.Location = new Point(7, 85);
            checkBoxCompare.Name = "checkBoxCompare";
            checkBoxCompare.Size = new Size(224, 19);
            checkBoxCompare.TabIndex = 3;
            checkBoxCompare.Text = "オプションのファイルコンペア処理を行わない";
            checkBoxCompare.UseVisualStyleBackColor = true;
            // 
            // checkBoxKana
            // 
            checkBoxKana.AutoSize = true;
            checkBoxKana.Location = new Point(7, 59);
            checkBoxKana.Name = "checkBoxKana";
            checkBoxKana.Size = new Size(219, 19);
            checkBoxKana.TabIndex = 2;
            checkBoxKana.Text = "キーワードのひらがな/カタカナを区別しない";
            checkBoxKana.UseVisualStyleBackColor = true;
            // 
            // checkBoxIgnoreZenkaku
            // 
            checkBoxIgnoreZenkaku.AutoSize = true;
            checkBoxIgnoreZenkaku.Location = new Point(7, 33);
            checkBoxIgnoreZenkaku.Name = "checkBoxIgnoreZenkaku";
            checkBoxIgnoreZenkaku.Size = new Size(192, 19);
            checkBoxIgnoreZenkaku.TabIndex = 1;
            checkBoxIgnoreZenkaku.Text = "キーワードの全角/半角を区別しない";
            checkBoxIgnoreZenkaku.UseVisualStyleBackColor = true;
            // 
            // checkBoxIgnoreCase
            // 
            checkBoxIgnoreCase.AutoSize = true;
            checkBoxIgnoreCase.Location = new Point(7, 7);
            checkBoxIgnoreCase.Name = "checkBoxIgnoreCase";
            checkBoxIgnoreCase.Size = new Size(216, 19);
            checkBoxIgnoreCase.TabIndex = 0;
            checkBoxIgnoreCase.Text = "キーワードの大文字/小文字を区別しない";
            checkBoxIgnoreCase.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(GroupBoxFileSize);
            tabPage2.Location = new Point(4, 24);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new Size(489, 146);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "ファイルサイズ限定";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // GroupBoxFileSize
            // 
            GroupBoxFileSize.Controls.Add(labelSize2);
            GroupBoxFileSize.Controls.Add(labelSize1);
            GroupBoxFileSize.Controls.Add(comboBoxCompare2);
            GroupBoxFileSize.Controls.Add(comboBoxUnit2);
            GroupBoxFileSize.Controls.Add(numericUpDownSize2);
            GroupBoxFileSize.Controls.Add(checkBoxSize2);
            GroupBoxFileSize.Controls.Add(comboBoxCompare1);
            GroupBoxFileSize.Controls.Add(comboBoxUnit1);
            GroupBoxFileSize.Controls.Add(numericUpDownSize1);
            GroupBoxFileSize.Controls.Add(checkBoxSize1);
            GroupBoxFileSize.Location = new Point(6, 6);
            GroupBoxFileSize.Name = "GroupBoxFileSize";
            GroupBoxFileSize.Size = new Size(477, 133);
            GroupBoxFileSize.TabIndex = 0;
            GroupBoxFileSize.TabStop = false;
            GroupBoxFileSize.Text = "ファイルサイズで処理を限定する";
            // 
            // labelSize2
            // 
            labelSize2.AutoSize = true;
            labelSize2.Location = new Point(278, 60);
            labelSize2.Name = "labelSize2";
            labelSize2.Size = new Size(152, 15);
            labelSize2.TabIndex = 9;
            labelSize2.Text = "ファイルを振り分け対象としない";
            // 
            // labelSize1
            // 
            labelSize1.AutoSize = true;
            labelSize1.Location = new Point(278, 33);
            labelSize1.Name = "labelSize1";
            labelSize1.Size = new Size(152, 15);
            labelSize1.TabIndex = 4;
            labelSize1.Text = "ファイルを振り分け対象としない";
            // 
            // comboBoxCompare2
            // 
            comboBoxCompare2.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCompare2.FormattingEnabled = true;
            comboBoxCompare2.Items.AddRange(new object[] { "の", "以下の", "以上の" });
            comboBoxCompare2.Location = new Point(205, 57);
            comboBoxCompare2.Name = "comboBoxCompare2";
            comboBoxCompare2.Size = new Size(67, 23);
            comboBoxCompare2.TabIndex = 8;
            // 
            // comboBoxUnit2
            // 
            comboBoxUnit2.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxUnit2.FormattingEnabled = true;
            comboBoxUnit2.Items.AddRange(new object[] { "バイト", "KB", "MB" });
            comboBoxUnit2.Location = new Point(135, 57);
            comboBoxUnit2.Name = "comboBoxUnit2";
            comboBoxUnit2.Size = new Size(57, 23);
            comboBoxUnit2.TabIndex = 7;
            // 
            // numericUpDownSize2
            // 
            numericUpDownSize2.Location = new Point(77, 57);
            numericUpDownSize2.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            numericUpDownSize2.Name = "numericUpDownSize2";
            numericUpDownSize2.Size = new Size(48, 23);
            numericUpDownSize2.TabIndex = 6;
            toolTip1.SetToolTip(numericUpDownSize2, "設定範囲：0～9999");
            numericUpDownSize2.Value = new decimal(new int[] { 9999, 0, 0, 0 });
            // 
            // checkBoxSize2
            // 
            checkBoxSize2.AutoSize = true;
            checkBoxSize2.Location = new Point(10, 59);
            checkBoxSize2.Name = "checkBoxSize2";
            checkBoxSize2.Size = new Size(56, 19);
            checkBoxSize2.TabIndex = 5;
            checkBoxSize2.Text = "条件2";
            checkBoxSize2.UseVisualStyleBackColor = true;
            checkBoxSize2.CheckedChanged += CheckBoxSize2_CheckedChanged;
            // 
            // comboBoxCompare1
            // 
            comboBoxCompare1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCompare1.FormattingEnabled = true;
            comboBoxCompare1.Items.AddRange(new object[] { "の", "以下の", "以上の" });
            comboBoxCompare1.Location = new Point(205, 30);
            comboBoxCompare1.Name = "comboBoxCompare1";
            comboBoxCompare1.Size = new Size(67, 23);
            comboBoxCompare1.TabIndex = 3;
            // 
            // comboBoxUnit1
            // 
            comboBoxUnit1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxUnit1.FormattingEnabled = true;
            comboBoxUnit1.Items.AddRange(new object[] { "バイト", "KB", "MB" });
            comboBoxUnit1.Location = new Point(135, 30);
            comboBoxUnit1.Name = "comboBoxUnit1";
            comboBoxUnit1.Size = new Size(57, 23);
            comboBoxUnit1.TabIndex = 2;
            // 
            // numericUpDownSize1
            // 
            numericUpDownSize1.Location = new Point(77, 30);
            numericUpDownSize1.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            numericUpDownSize1.Name = "numericUpDownSize1";
            numericUpDownSize1.Size = new Size(48, 23);
            numericUpDownSize1.TabIndex = 1;
            toolTip1.SetToolTip(numericUpDownSize1, "設定範囲：0～9999");
            numericUpDownSize1.Value = new decimal(new int[] { 9999, 0, 0, 0 });
            // 
            // checkBoxSize1
            // 
            checkBoxSize1.AutoSize = true;
            checkBoxSize1.Location = new Point(10, 32);
            checkBoxSize1.Name = "checkBoxSize1";
            checkBoxSize1.Size = new Size(56, 19);
            checkBoxSize1.TabIndex = 0;
            checkBoxSize1.Text = "条件1";
            checkBoxSize1.UseVisualStyleBackColor = true;
            checkBoxSize1.CheckedChanged += CheckBoxSize1_CheckedChanged;
            // 
            // tabPage3
            // 
            tabPage3.Controls.Add(checkBoxDailyBackup);
            tabPage3.Controls.Add(labelTimeStamp);
            tabPage3.Controls.Add(labelTS2);
            tabPage3.Controls.Add(comboBoxNN);
            tabPage3.Controls.Add(comboBoxHH_NN);
            tabPage3.Controls.Add(comboBoxHH);
            tabPage3.Controls.Add(comboBoxDD_HH);
            tabPage3.Controls.Add(comboBoxDD);
            tabPage3.Controls.Add(comboBoxMM_DD);
            tabPage3.Controls.Add(comboBoxMM);
            tabPage3.Controls.Add(comboBoxYY_MM);
            tabPage3.Controls.Add(comboBoxYY);
            tabPage3.Controls.Add(labelTS);
            tabPage3.Controls.Add(checkBoxTimeStamp);
            tabPage3.Location = new Point(4, 24);
            tabPage3.Name = "tabPage3";
            tabPage3.Size = new Size(489, 146);
            tabPage3.TabIndex = 2;
            tabPage3.Text = "振り分け先フォルダ自動作成";
            tabPage3.UseVisualStyleBackColor = true;
            // 
            // checkBoxDailyBackup
            // 
            checkBoxDailyBackup.AutoSize = true;
            checkBoxDailyBackup.Location = new Point(7, 27);
            checkBoxDailyBackup.Name = "checkBoxDailyBackup";
            checkBoxDailyBackup.Size = new Size(234, 19);
            checkBoxDailyBackup.TabIndex = 13;
            checkBoxDailyBackup.Text = "デイリーバックアップモードでファイルをコピーする";
            checkBoxDailyBackup.UseVisualStyleBackColor = true;
            checkBoxDailyBackup.CheckedChanged += CheckBoxDailyBackup_CheckedChanged;
            // 
            // labelTimeStamp
            // 
            labelTimeStamp.AutoSize = true;
            labelTimeStamp.Font = new Font("Yu Gothic UI", 9F);
            labelTimeStamp.Location = new Point(9, 124);
            labelTimeStamp.Name = "labelTimeStamp";
            labelTimeStamp.Size = new Size(203, 15);
            labelTimeStamp.TabIndex = 12;
            labelTimeStamp.Text = "（振り分け先フォルダ）\\202601230456\\";
            // 
            // labelTS2
            // 
            labelTS2.AutoSize = true;
            labelTS2.Font = new Font("Yu Gothic UI", 9F);
            labelTS2.Location = new Point(7, 104);
            labelTS2.Name = "labelTS2";
            labelTS2.Size = new Size(308, 15);
            labelTS2.TabIndex = 11;
            labelTS2.Text = "▼（例）2026年01月23日04時56分で作成される日時フォルダ";
            toolTip1.SetToolTip(labelTS2, "パターンコードはファイルインポート時に参照されます");
            // 
            // comboBoxNN
            // 
            comboBoxNN.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxNN.FormattingEnabled = true;
            comboBoxNN.Items.AddRange(new object[] { "なし", "NN" });
            comboBoxNN.Location = new Point(426, 70);
            comboBoxNN.Name = "comboBoxNN";
            comboBoxNN.Size = new Size(45, 23);
            comboBoxNN.TabIndex = 10;
            // 
            // comboBoxHH_NN
            // 
            comboBoxHH_NN.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxHH_NN.FormattingEnabled = true;
            comboBoxHH_NN.Items.AddRange(new object[] { "なし", "-", "_", "\\" });
            comboBoxHH_NN.Location = new Point(375, 70);
            comboBoxHH_NN.Name = "comboBoxHH_NN";
            comboBoxHH_NN.Size = new Size(45, 23);
            comboBoxHH_NN.TabIndex = 9;
            // 
            // comboBoxHH
            // 
            comboBoxHH.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxHH.FormattingEnabled = true;
            comboBoxHH.Items.AddRange(new object[] { "なし", "HH" });
            comboBoxHH.Location = new Point(324, 70);
            comboBoxHH.Name = "comboBoxHH";
            comboBoxHH.Size = new Size(45, 23);
            comboBoxHH.TabIndex = 8;
            // 
            // comboBoxDD_HH
            // 
            comboBoxDD_HH.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxDD_HH.FormattingEnabled = true;
            comboBoxDD_HH.Items.AddRange(new object[] { "なし", "-", "_", "\\" });
            comboBoxDD_HH.Location = new Point(273, 70);
            comboBoxDD_HH.Name = "comboBoxDD_HH";
            comboBoxDD_HH.Size = new Size(45, 23);
            comboBoxDD_HH.TabIndex = 7;
            // 
            // comboBoxDD
            // 
            comboBoxDD.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxDD.FormattingEnabled = true;
            comboBoxDD.Items.AddRange(new object[] { "なし", "DD" });
            comboBoxDD.Location = new Point(222, 70);
            comboBoxDD.Name = "comboBoxDD";
            comboBoxDD.Size = new Size(45, 23);
            comboBoxDD.TabIndex = 6;
            // 
            // comboBoxMM_DD
            // 
            comboBoxMM_DD.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxMM_DD.FormattingEnabled = true;
            comboBoxMM_DD.Items.AddRange(new object[] { "なし", "-", "_", "\\" });
            comboBoxMM_DD.Location = new Point(172, 70);
            comboBoxMM_DD.Name = "comboBoxMM_DD";
            comboBoxMM_DD.Size = new Size(45, 23);
            comboBoxMM_DD.TabIndex = 5;
            // 
            // comboBoxMM
            // 
            comboBoxMM.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxMM.FormattingEnabled = true;
            comboBoxMM.Items.AddRange(new object[] { "なし", "MM" });
            comboBoxMM.Location = new Point(122, 70);
            comboBoxMM.Name = "comboBoxMM";
            comboBoxMM.Size = new Size(45, 23);
            comboBoxMM.TabIndex = 4;
            // 
            // comboBoxYY_MM
            // 
            comboBoxYY_MM.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxYY_MM.FormattingEnabled = true;
            comboBoxYY_MM.Items.AddRange(new object[] { "なし", "-", "_", "\\" });
            comboBoxYY_MM.Location = new Point(72, 70);
            comboBoxYY_MM.Name = "comboBoxYY_MM";
            comboBoxYY_MM.Size = new Size(45, 23);
            comboBoxYY_MM.TabIndex = 3;
            // 
            // comboBoxYY
            // 
            comboBoxYY.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxYY.FormattingEnabled = true;
            comboBoxYY.Items.AddRange(new object[] { "なし", "YY", "YYYY" });
            comboBoxYY.Location = new Point(9, 70);
            comboBoxYY.Name = "comboBoxYY";
            comboBoxYY.Size = new Size(58, 23);
            comboBoxYY.TabIndex = 2;
            // 
            // labelTS
            // 
            labelTS.AutoSize = true;
            labelTS.Font = new Font("Yu Gothic UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            labelTS.Location = new Point(24, 50);
            labelTS.Name = "labelTS";
            labelTS.Size = new Size(433, 17);
            labelTS.TabIndex = 1;
            labelTS.Text = "年\u3000\u3000\u3000 \u3000\u3000\u3000\u3000月\u3000 \u3000 \u3000\u3000\u3000\u3000日\u3000\u3000\u3000\u3000\u3000   \u3000時\u3000\u3000\u3000\u3000     \u3000 分";
            // 
            // checkBoxTimeStamp
            // 
            checkBoxTimeStamp.AutoSize = true;
            checkBoxTimeStamp.Location = new Point(7, 7);
            checkBoxTimeStamp.Name = "checkBoxTimeStamp";
            checkBoxTimeStamp.Size = new Size(265, 19);
            checkBoxTimeStamp.TabIndex = 0;
            checkBoxTimeStamp.Text = "ファイルのタイムスタンプに応じてファイルを振り分ける";
            checkBoxTimeStamp.UseVisualStyleBackColor = true;
            checkBoxTimeStamp.CheckedChanged += CheckBoxTimeStamp_CheckedChanged;
            // 
            // checkBoxRegx
            // 
            checkBoxRegx.AutoSize = true;
            checkBoxRegx.ForeColor = SystemColors.ControlText;
            checkBoxRegx.Location = new Point(405, 187);
            checkBoxRegx.Name = "checkBoxRegx";
            checkBoxRegx.Size = new Size(103, 19);
            checkBoxRegx.TabIndex = 7;
            checkBoxRegx.Text = "正規表現を使う";
            checkBoxRegx.UseVisualStyleBackColor = true;
            checkBoxRegx.CheckedChanged += CheckBoxRegx_CheckedChanged;
            // 
            // buttonOk
            // 
            buttonOk.Location = new Point(324, 527);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(90, 31);
            buttonOk.TabIndex = 18;
            buttonOk.Text = "OK";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += ButtonOk_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new Point(418, 527);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(90, 31);
            buttonCancel.TabIndex = 19;
            buttonCancel.Text = "キャンセル";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += ButtonCancel_Click;
            // 
            // ButtonDestFolder
            // 
            ButtonDestFolder.Location = new Point(460, 311);
            ButtonDestFolder.Name = "ButtonDestFolder";
            ButtonDestFolder.Size = new Size(48, 24);
            ButtonDestFolder.TabIndex = 16;
            ButtonDestFolder.Text = "参照...";
            ButtonDestFolder.UseVisualStyleBackColor = true;
            ButtonDestFolder.Click += ButtonDestFolder_Click;
            // 
            // panelExclude
            // 
            panelExclude.Controls.Add(radioButtonExcludeAnd);
            panelExclude.Controls.Add(radioButtonExcludeOr);
            panelExclude.Location = new Point(99, 236);
            panelExclude.Name = "panelExclude";
            panelExclude.Size = new Size(106, 25);
            panelExclude.TabIndex = 10;
            // 
            // radioButtonExcludeAnd
            // 
            radioButtonExcludeAnd.AutoSize = true;
            radioButtonExcludeAnd.Location = new Point(2, 3);
            radioButtonExcludeAnd.Name = "radioButtonExcludeAnd";
            radioButtonExcludeAnd.Size = new Size(50, 19);
            radioButtonExcludeAnd.TabIndex = 11;
            radioButtonExcludeAnd.TabStop = true;
            radioButtonExcludeAnd.Text = "AND";
            radioButtonExcludeAnd.UseVisualStyleBackColor = true;
            // 
            // checkBoxChkBox
            // 
            checkBoxChkBox.AutoSize = true;
            checkBoxChkBox.Location = new Point(285, 7);
            checkBoxChkBox.Name = "checkBoxChkBox";
            checkBoxChkBox.Size = new Size(208, 19);
            checkBoxChkBox.TabIndex = 0;
            checkBoxChkBox.Text = "メインフォームでのチェックボックスの状態";
            checkBoxChkBox.UseVisualStyleBackColor = true;
            checkBoxChkBox.Visible = false;
            // 
            // textBoxExcludeKeyword
            // 
            textBoxExcludeKeyword.Font = new Font("ＭＳ Ｐゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            textBoxExcludeKeyword.Location = new Point(13, 261);
            textBoxExcludeKeyword.Name = "textBoxExcludeKeyword";
            textBoxExcludeKeyword.Size = new Size(496, 19);
            textBoxExcludeKeyword.TabIndex = 13;
            textBoxExcludeKeyword.Text = "除外キーワード";
            toolTip1.SetToolTip(textBoxExcludeKeyword, "メイン画面の振り分け条件リストのキーワード欄では先頭に\"/\"が付加されて表示されます");
            // 
            // labelExcludeKeyWord
            // 
            labelExcludeKeyWord.AutoSize = true;
            labelExcludeKeyWord.Font = new Font("Yu Gothic UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            labelExcludeKeyWord.ForeColor = SystemColors.ControlText;
            labelExcludeKeyWord.Location = new Point(12, 240);
            labelExcludeKeyWord.Name = "labelExcludeKeyWord";
            labelExcludeKeyWord.Size = new Size(79, 17);
            labelExcludeKeyWord.TabIndex = 9;
            labelExcludeKeyWord.Text = "除外キーワード";
            // 
            // panelKeyword
            // 
            panelKeyword.Controls.Add(radioButtonOr);
            panelKeyword.Controls.Add(radioButtonAnd);
            panelKeyword.Location = new Point(118, 182);
            panelKeyword.Name = "panelKeyword";
            panelKeyword.Size = new Size(106, 25);
            panelKeyword.TabIndex = 4;
            // 
            // toolTip1
            // 
            toolTip1.ShowAlways = true;
            // 
            // timer1
            // 
            timer1.Enabled = true;
            timer1.Tick += Timer1_Tick;
            // 
            // FormCondition
            // 
            AcceptButton = buttonOk;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(522, 570);
            Controls.Add(textBoxExcludeKeyword);
            Controls.Add(textBoxKeyword);
            Controls.Add(panelKeyword);
            Controls.Add(panelExclude);
            Controls.Add(labelExcludeKeyWord);
            Controls.Add(checkBoxChkBox);
            Controls.Add(ButtonDestFolder);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOk);
            Controls.Add(checkBoxRegx);
            Controls.Add(tabControl1);
            Controls.Add(textBoxDestFolder);
            Controls.Add(label2);
            Controls.Add(groupBox1);
            Controls.Add(textBoxSetName);
            Controls.Add(labelName);
            Controls.Add(labelKeyword);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormCondition";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "編集 - 振り分け条件";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            tabPage2.ResumeLayout(false);
            GroupBoxFileSize.ResumeLayout(false);
            GroupBoxFileSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownSize2).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownSize1).EndInit();
            tabPage3.ResumeLayout(false);
            tabPage3.PerformLayout();
            panelExclude.ResumeLayout(false);
            panelExclude.PerformLayout();
            panelKeyword.ResumeLayout(false);
            panelKeyword.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
