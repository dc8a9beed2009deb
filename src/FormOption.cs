/*
 * Shows the application's option settings in a tabbed dialog and writes them back. Load copies
 * each value from ConfigManager.Current into a control, and several radio-button groups are
 * translated through arrays whose index is the stored value. CheckedChanged handlers keep
 * dependent inputs enabled only while the option that governs them is on. OK writes every control
 * back to ConfigManager.Current, saves ClassiNy.ini in the startup folder and creates or removes
 * the startup shortcut, while Cancel closes without touching the settings. Rows of the
 * extension-change list are added and edited through FormExtension and capped at
 * AppConstants.EXT_CHANGE_MAX.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ClassiNy2.Config;

namespace ClassiNy2;

public partial class FormOption : Form
{
    /// <summary>
    /// The position of each button in these arrays is the integer stored in the settings. For
    /// example, SameName0 = 2 checks radioButtonSameFile2, and on OK the index of the checked
    /// button is written back.
    /// </summary>
    private RadioButton[] sameNameButtonsFile;
    private RadioButton[] sameNameButtonsFolder;
    /// <summary>
    /// Index 0 is the "do not classify" button, stored as NotClass true; index 1 is the
    /// quarantine-folder button.
    /// </summary>
    private RadioButton[] doubtButtonsClassify;
    /// <summary>
    /// Index 1 means CycleExec is true. This is the reverse of doubtButtonsClassify, where index 0
    /// maps to true.
    /// </summary>
    private RadioButton[] cycleButtonClassify;

    public FormOption()
    {
        InitializeComponent();
        // The arrays are built after InitializeComponent because the control fields are still null
        // before it runs.
        sameNameButtonsFile = new RadioButton[]
        {
            radioButtonSameFile0,
            radioButtonSameFile1,
            radioButtonSameFile2,
        };
        sameNameButtonsFolder = new RadioButton[]
        {
            radioButtonSameFolder0,
            radioButtonSameFolder1,
            radioButtonSameFolder2,
        };
        doubtButtonsClassify = new RadioButton[]
        {
            radioButtonNoClassify0,
            radioButtonNoClassify1,
        };
        cycleButtonClassify = new RadioButton[]
        {
            radioButtonCycle0,
            radioButtonCycle1,
        };
    }

    /// <summary>
    /// Reads settings only, so closing with Cancel leaves ConfigManager.Current as it was.
    /// Assigning Checked here fires the CheckedChanged handlers wired in InitializeComponent, so
    /// the explicit Enabled assignments and calls below set the final state.
    /// </summary>
    private void FormOption_Load(object sender, EventArgs e)
    {
        // 同名処理設定
        sameNameButtonsFile[ConfigManager.Current.SameName0].Checked = true;
        // SameName0 and SameName1 must be 0 to 2. Any other value indexes outside the three-button
        // arrays and throws IndexOutOfRangeException.
        sameNameButtonsFolder[ConfigManager.Current.SameName1].Checked = true;

        // 怪しいファイルの処理
        checkBoxExecFile.Checked = ConfigManager.Current.NotExe;
        // Setting these two boxes runs SuspiciousFile_CheckedChanged before the radio buttons
        // below have been loaded, so that result is later recomputed.
        checkBoxMultiExt.Checked = ConfigManager.Current.NotDouble;
        // Two radio buttons show one boolean. NotClass true checks button 0, false checks button
        // 1, and buttonOk_Click reads it back the same way.
        doubtButtonsClassify[0].Checked = ConfigManager.Current.NotClass;
        doubtButtonsClassify[1].Checked = !ConfigManager.Current.NotClass;
        textBoxDoubtFolder.Text = ConfigManager.Current.DoubtFolder;
        textBoxDoubtFolder.Enabled = doubtButtonsClassify[1].Checked;
        buttonRefDoubtFolder.Enabled = doubtButtonsClassify[1].Checked;
        // This runs after the two lines above, so the folder box and its button are enabled only
        // while a suspicious-file check box is on and the quarantine radio button is chosen.
        SuspiciousFile_CheckedChanged();

        // 振り分けないファイル
        textBoxNgKeyword.Text = ConfigManager.Current.NgKeyword;
        checkBoxIncomplete.Checked = ConfigManager.Current.NotIncomplete;
        checkBoxFileUsing.Checked = true; // チェック不可、常時振り分けない

        // その他処理
        // 定周期実行
        cycleButtonClassify[0].Checked = !ConfigManager.Current.CycleExec;
        cycleButtonClassify[1].Checked = ConfigManager.Current.CycleExec;
        numericUpDownCycle.Enabled = cycleButtonClassify[1].Checked;
        // NumericUpDown throws ArgumentOutOfRangeException for values outside its range, so
        // CycleExecTime must be 1 to 9999. The same holds for HistMax (1 to 999) and DailyBkMax (1
        // to 99) below.
        numericUpDownCycle.Value = ConfigManager.Current.CycleExecTime;

        // その他設定
        checkBoxExecAll.Checked = ConfigManager.Current.ExecAll;
        checkBoxDustBox.Checked = ConfigManager.Current.DustBox;
        checkBoxArchiveAlarm.Checked = ConfigManager.Current.ArchiveAlarm;
        checkBoxMakeFolder.Checked = true; // チェック不可、常時フォルダ作成する
        checkBoxStartMin.Checked = ConfigManager.Current.StartMin;
        checkBoxExecChkBox.Checked = ConfigManager.Current.ExecChkBox;
        checkBoxReadOnly.Checked = true; // チェック不可、常時読み取り専用ファイルを振り分けできるようにする
        checkBoxStartUp.Checked = ConfigManager.Current.StartUp;

        // その他2
        CheckBoxCompare.Checked = ConfigManager.Current.FileComp;
        CheckBoxHistLimit.Checked = ConfigManager.Current.HistDel;
        numericUpDownHist.Value = ConfigManager.Current.HistMax;
        numericUpDownHist.Enabled = CheckBoxHistLimit.Checked;
        CheckBoxNy.Checked = ConfigManager.Current.Ny;
        labelNy.Enabled = CheckBoxNy.Checked;
        textBoxWinny.Enabled = CheckBoxNy.Checked;
        textBoxWinny.Text = ConfigManager.Current.NyFolder;
        buttonWinny.Enabled = CheckBoxNy.Checked;
        CheckBoxFiler.Checked = ConfigManager.Current.OtherFiler;
        textBoxFiler.Text = ConfigManager.Current.FilerProg;
        textBoxFiler.Enabled = CheckBoxFiler.Checked;
        buttonFiler.Enabled = CheckBoxFiler.Checked;
        checkBoxDailyBackup.Checked = ConfigManager.Current.DelDailyBk;
        numericUpDownDailyBackup.Enabled = checkBoxDailyBackup.Checked;
        numericUpDownDailyBackup.Value = ConfigManager.Current.DailyBkMax;

        // Only slots where the before or after text is non-blank become rows. Blank slots are
        // dropped, and buttonOk_Click later writes the rows back from slot 0, so gaps close. For
        // example, filled slots 0 and 3 come back as slots 0 and 1.
        ListViewExt.Items.Clear();
        for (int i = 0; i < AppConstants.EXT_CHANGE_MAX; i++)
        {
            string before = ConfigManager.Current.ExtBefore[i];
            string after = ConfigManager.Current.ExtAfter[i];
            if (!string.IsNullOrWhiteSpace(before) || !string.IsNullOrWhiteSpace(after))
            {
                var item = new ListViewItem(before);
                item.SubItems.Add(after);
                ListViewExt.Items.Add(item);
            }
        }

        // Sets the Add, Edit and Delete buttons for the loaded row count with no selection yet.
        ListViewExt_SelectedIndexChanged_sub();
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
        // 同名処理設定
        ConfigManager.Current.SameName0 = Array.FindIndex(sameNameButtonsFile, rb => rb.Checked);
        ConfigManager.Current.SameName1 = Array.FindIndex(sameNameButtonsFolder, rb => rb.Checked);

        // 怪しいファイルの処理
        ConfigManager.Current.NotExe = checkBoxExecFile.Checked;
        ConfigManager.Current.NotDouble = checkBoxMultiExt.Checked;
        // Button 1 is the only other choice, so checking it stores false. DoubtFolder is saved
        // even while its box is disabled.
        ConfigManager.Current.NotClass = doubtButtonsClassify[0].Checked;
        ConfigManager.Current.DoubtFolder = textBoxDoubtFolder.Text;

        // 振り分けないファイル
        ConfigManager.Current.NgKeyword = textBoxNgKeyword.Text;
        ConfigManager.Current.NotIncomplete = checkBoxIncomplete.Checked;
        // checkBoxFileUsing is disabled in the designer and checked in Load, so this stores true.
        // checkBoxMakeFolder and checkBoxReadOnly below are handled the same way.
        ConfigManager.Current.FileUsing = checkBoxFileUsing.Checked;

        // 拡張子変更
        for (int i = 0; i < AppConstants.EXT_CHANGE_MAX; i++)
        {
            // Every slot is cleared first so that rows deleted in the dialog do not leave their
            // old values behind.
            ConfigManager.Current.ExtBefore[i] = "";
            ConfigManager.Current.ExtAfter[i] = "";
        }
        int idx = 0;
        foreach (ListViewItem item in ListViewExt.Items)
        {
            // Caps the copy at EXT_CHANGE_MAX slots, even though the Add button is already
            // disabled at that row count.
            if (idx >= AppConstants.EXT_CHANGE_MAX) break;
            ConfigManager.Current.ExtBefore[idx] = item.SubItems[0].Text;
            ConfigManager.Current.ExtAfter[idx] = item.SubItems[1].Text;
            idx++;
        }

        // その他処理
        // 定周期実行
        ConfigManager.Current.CycleExec = cycleButtonClassify[1].Checked;
        // The controls use whole-number steps, so the cast from decimal drops nothing.
        ConfigManager.Current.CycleExecTime = (int)numericUpDownCycle.Value;

        // その他設定
        ConfigManager.Current.ExecAll = checkBoxExecAll.Checked;
        ConfigManager.Current.DustBox = checkBoxDustBox.Checked;
        ConfigManager.Current.ArchiveAlarm = checkBoxArchiveAlarm.Checked;
        ConfigManager.Current.MakeFolder = checkBoxMakeFolder.Checked;
        ConfigManager.Current.StartMin = checkBoxStartMin.Checked;
        ConfigManager.Current.ExecChkBox = checkBoxExecChkBox.Checked;
        ConfigManager.Current.ReadOnly = checkBoxReadOnly.Checked;
        ConfigManager.Current.StartUp = checkBoxStartUp.Checked;
        ConfigManager.Current.DelDailyBk = checkBoxDailyBackup.Checked;
        ConfigManager.Current.DailyBkMax = (int)numericUpDownDailyBackup.Value;

        // その他2
        ConfigManager.Current.FileComp = CheckBoxCompare.Checked;
        ConfigManager.Current.HistDel = CheckBoxHistLimit.Checked;
        ConfigManager.Current.HistMax = (int)numericUpDownHist.Value;
        ConfigManager.Current.Ny = CheckBoxNy.Checked;
        ConfigManager.Current.NyFolder = textBoxWinny.Text;
        ConfigManager.Current.OtherFiler = CheckBoxFiler.Checked;
        ConfigManager.Current.FilerProg = textBoxFiler.Text;

        // 保存
        string iniPath = Path.Combine(Application.StartupPath, @"ClassiNy.ini");
        ConfigManager.Save(iniPath);

        // Runs on every OK, so the shortcut matches the saved StartUp flag even when the box was
        // not changed.
        if (ConfigManager.Current.StartUp)
            StartupManager.CreateStartupShortcut();
        else
            StartupManager.RemoveStartupShortcut();

        // All values have already been written to ConfigManager.Current and saved before the form
        // closes.
        Close();
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void checkBoxExecFile_CheckedChanged(object sender, EventArgs e)
    {
        SuspiciousFile_CheckedChanged();
    }

    private void checkBoxMultiExt_CheckedChanged(object sender, EventArgs e)
    {
        SuspiciousFile_CheckedChanged();
    }

    /// <summary>
    /// Both handlers of the two suspicious-file check boxes share this method. Turning both boxes
    /// off disables the radio pair. The folder box and its button also need button 1 checked: with
    /// ExecFile on and button 0 checked, the radio buttons are enabled but the folder box is not.
    /// </summary>
    private void SuspiciousFile_CheckedChanged()
    {
        bool check = true;
        if (!checkBoxExecFile.Checked && !checkBoxMultiExt.Checked)
            check = false;

        radioButtonNoClassify0.Enabled = check;
        radioButtonNoClassify1.Enabled = check;
        textBoxDoubtFolder.Enabled = check && doubtButtonsClassify[1].Checked;
        buttonRefDoubtFolder.Enabled = check && doubtButtonsClassify[1].Checked;
    }

    /// <summary>
    /// Wired only to radioButtonNoClassify0. Its Checked value flips whenever either button in the
    /// group is chosen, so this handler covers both buttons.
    /// </summary>
    private void RadioButtonNoClassify_CheckedChanged(object sender, EventArgs e)
    {
        textBoxDoubtFolder.Enabled = doubtButtonsClassify[1].Checked;
        buttonRefDoubtFolder.Enabled = doubtButtonsClassify[1].Checked;
    }

    private void RadioButtonCycle_CheckedChanged(object sender, EventArgs e)
    {
        // Wired only to radioButtonCycle0, and it covers both cycle buttons in the same way.
        numericUpDownCycle.Enabled = cycleButtonClassify[1].Checked;
    }

    private void CheckBoxDailyBackup_CheckedChanged(object sender, EventArgs e)
    {
        numericUpDownDailyBackup.Enabled = checkBoxDailyBackup.Checked;
    }

    private void CheckBoxHistLimit_CheckedChanged(object sender, EventArgs e)
    {
        numericUpDownHist.Enabled = CheckBoxHistLimit.Checked;
    }

    private void CheckBoxNy_CheckedChanged(object sender, EventArgs e)
    {
        labelNy.Enabled = CheckBoxNy.Checked;
        textBoxWinny.Enabled = CheckBoxNy.Checked;
        buttonWinny.Enabled = CheckBoxNy.Checked;
    }

    private void CheckBoxFiler_CheckedChanged(object sender, EventArgs e)
    {
        textBoxFiler.Enabled = CheckBoxFiler.Checked;
        buttonFiler.Enabled = CheckBoxFiler.Checked;
    }

    private void buttonRefDoubtFolder_Click(object sender, EventArgs e)
    {
        using var fdbd = new FolderBrowserDialog();

        // The folder browser starts at the nearest existing folder. For example, if only D:\a
        // exists out of D:\a\b\c, the path is walked up D:\a\b, then D:\a, and stops there. If no
        // ancestor exists, the walk ends on null or empty and the starting path becomes "".
        string path = textBoxDoubtFolder.Text;
        if (!Directory.Exists(path))
        {
            path = Path.GetDirectoryName(path);
            while (!string.IsNullOrEmpty(path) && !Directory.Exists(path)) 
                path = Path.GetDirectoryName(path);
        }

        fdbd.SelectedPath = path ?? "";
        fdbd.Description = "怪しいファイルの振り分け先フォルダを選択してください";
        if (fdbd.ShowDialog() == DialogResult.OK)
        {
            textBoxDoubtFolder.Text = fdbd.SelectedPath;
        }
    }

    private void buttonWinny_Click(object sender, EventArgs e)
    {
        using var fdbd = new FolderBrowserDialog();

        // Starts the browser at the nearest existing folder, walking up the text in the same way
        // as buttonRefDoubtFolder_Click.
        string path = textBoxWinny.Text;
        if (!Directory.Exists(path))
        {
            path = Path.GetDirectoryName(path);
            while (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
                path = Path.GetDirectoryName(path);
        }

        fdbd.SelectedPath = path ?? "";
        fdbd.Description = "Winnyがあるフォルダを選択してください";
        if (fdbd.ShowDialog() == DialogResult.OK)
        {
            textBoxWinny.Text = fdbd.SelectedPath;
        }
    }

    private void buttonFiler_Click(object sender, EventArgs e)
    {
        using var ofd = new OpenFileDialog();

        ofd.Title = "ファイラープログラムを選択してください";
        ofd.Filter = "実行ファイル (*.exe)|*.exe|すべてのファイル (*.*)|*.*";
        ofd.CheckFileExists = true;
        ofd.CheckPathExists = true;

        // The dialog opens on the current filer path when one is set. If splitting the text
        // throws, the catch keeps whatever was set before the throw and the dialog still opens.
        if (!string.IsNullOrEmpty(textBoxFiler.Text))
        {
            try
            {
                ofd.InitialDirectory = Path.GetDirectoryName(textBoxFiler.Text);
                ofd.FileName = Path.GetFileName(textBoxFiler.Text);
            }
            catch
            {
            }
        }

        if (ofd.ShowDialog() == DialogResult.OK)
        {
            textBoxFiler.Text = ofd.FileName;
        }
    }

    /// <summary>
    /// Fills a new ExtChangeItem through FormExtension. On OK, the row is inserted above the
    /// selected row, or appended when nothing is selected, and then it becomes the selection.
    /// </summary>
    private void ButtonExtAdd_Click(object sender, EventArgs e)
    {
        var item = new FormExtension.ExtChangeItem();
        using (var form = new FormExtension(item))
        {
            form.TopMost = TopMost;
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                var viewItem = new ListViewItem(item.Before);
                viewItem.SubItems.Add(item.After);
                if (ListViewExt.SelectedItems.Count > 0)
                {
                    int idx = ListViewExt.SelectedItems[0].Index;
                    ListViewExt.Items.Insert(idx, viewItem);
                }
                else
                {
                    ListViewExt.Items.Add(viewItem);
                }
                viewItem.Selected = true;
                viewItem.Focused = true;
            }
        }
        // Runs whether or not OK was pressed, so the Add button turns off as soon as the row count
        // reaches the cap.
        ListViewExt_SelectedIndexChanged_sub();
    }

    private void buttonExtEdit_Click(object sender, EventArgs e)
    {
        ListViewExt_Edit_sub();
    }

    private void ListViewExt_ItemActivate(object sender, EventArgs e)
    {
        ListViewExt_Edit_sub();
    }

    /// <summary>
    /// Shared by the Edit button and by item activation. The selected row is copied into an
    /// ExtChangeItem, and the row is updated from that item only when the dialog returns OK, so
    /// Cancel leaves it unchanged.
    /// </summary>
    private void ListViewExt_Edit_sub()
    {
        if (ListViewExt.SelectedItems.Count == 0)
            return;
        var lv = ListViewExt.SelectedItems[0];
        var item = GetItemFromListView(lv);
        using (var form = new FormExtension(item))
        {
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                lv.SubItems[0].Text = item.Before;
                lv.SubItems[1].Text = item.After;
            }
        }
    }

    private FormExtension.ExtChangeItem GetItemFromListView(ListViewItem lv)
    {
        return new FormExtension.ExtChangeItem
        {
            Before = lv.SubItems[0].Text,
            After = lv.SubItems[1].Text
        };
    }

    private void buttonExtDel_Click(object sender, EventArgs e)
    {
        DeleteSelectedItems();
    }

    private void ListViewExt_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
        {
            DeleteSelectedItems();
        }
    }

    private void DeleteSelectedItems()
    {
        if (ListViewExt.SelectedItems.Count == 0)
            return;
        // The default button is No (Button2), so pressing Enter does not delete the row.
        var result = MessageBox.Show("選択した拡張子変更条件を削除しますか？", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
        if (result != DialogResult.Yes)
            return;
        foreach (ListViewItem item in ListViewExt.SelectedItems)
        {
            ListViewExt.Items.Remove(item);
        }
    }

    private void ListViewExt_SelectedIndexChanged(object sender, EventArgs e)
    {
        ListViewExt_SelectedIndexChanged_sub();
    }

    private void ListViewExt_SelectedIndexChanged_sub()
    {
        // Add is disabled once the list holds EXT_CHANGE_MAX rows. Edit and Delete need a selected
        // row, and ListViewExt allows at most one because MultiSelect is off.
        buttonExtAdd.Enabled = ListViewExt.Items.Count < AppConstants.EXT_CHANGE_MAX;
        buttonExtEdit.Enabled = ListViewExt.SelectedItems.Count != 0;
        buttonExtDel.Enabled = ListViewExt.SelectedItems.Count != 0;
    }
}
