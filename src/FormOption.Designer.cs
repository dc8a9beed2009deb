namespace ClassiNy2;

partial class FormOption
{
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        tabControl1 = new System.Windows.Forms.TabControl();
        tabPage1 = new System.Windows.Forms.TabPage();
        label1 = new System.Windows.Forms.Label();
        GroupBoxSameFolder = new System.Windows.Forms.GroupBox();
        radioButtonSameFolder2 = new System.Windows.Forms.RadioButton();
        radioButtonSameFolder1 = new System.Windows.Forms.RadioButton();
        radioButtonSameFolder0 = new System.Windows.Forms.RadioButton();
        GroupBoxSameFile = new System.Windows.Forms.GroupBox();
        radioButtonSameFile2 = new System.Windows.Forms.RadioButton();
        radioButtonSameFile1 = new System.Windows.Forms.RadioButton();
        radioButtonSameFile0 = new System.Windows.Forms.RadioButton();
        tabPage2 = new System.Windows.Forms.TabPage();
        buttonRefDoubtFolder = new System.Windows.Forms.Button();
        textBoxDoubtFolder = new System.Windows.Forms.TextBox();
        radioButtonNoClassify1 = new System.Windows.Forms.RadioButton();
        radioButtonNoClassify0 = new System.Windows.Forms.RadioButton();
        checkBoxMultiExt = new System.Windows.Forms.CheckBox();
        checkBoxExecFile = new System.Windows.Forms.CheckBox();
        tabPage3 = new System.Windows.Forms.TabPage();
        checkBoxFileUsing = new System.Windows.Forms.CheckBox();
        checkBoxIncomplete = new System.Windows.Forms.CheckBox();
        textBoxNgKeyword = new System.Windows.Forms.TextBox();
        label3 = new System.Windows.Forms.Label();
        tabPage4 = new System.Windows.Forms.TabPage();
        buttonExtDel = new System.Windows.Forms.Button();
        buttonExtEdit = new System.Windows.Forms.Button();
        buttonExtAdd = new System.Windows.Forms.Button();
        ListViewExt = new System.Windows.Forms.ListView();
        columnHeader1 = new System.Windows.Forms.ColumnHeader();
        columnHeader2 = new System.Windows.Forms.ColumnHeader();
        tabPage5 = new System.Windows.Forms.TabPage();
        numericUpDownDailyBackup = new System.Windows.Forms.NumericUpDown();
        checkBoxDailyBackup = new System.Windows.Forms.CheckBox();
        checkBoxStartUp = new System.Windows.Forms.CheckBox();
        checkBoxExecChkBox = new System.Windows.Forms.CheckBox();
        checkBoxStartMin = new System.Windows.Forms.CheckBox();
        checkBoxArchiveAlarm = new System.Windows.Forms.CheckBox();
        checkBoxDustBox = new System.Windows.Forms.CheckBox();
        checkBoxExecAll = new System.Windows.Forms.CheckBox();
        groupBox2 = new System.Windows.Forms.GroupBox();
        numericUpDownCycle = new System.Windows.Forms.NumericUpDown();
        radioButtonCycle1 = new System.Windows.Forms.RadioButton();
        radioButtonCycle0 = new System.Windows.Forms.RadioButton();
        tabPage6 = new System.Windows.Forms.TabPage();
        checkBoxReadOnly = new System.Windows.Forms.CheckBox();
        buttonFiler = new System.Windows.Forms.Button();
        buttonWinny = new System.Windows.Forms.Button();
        checkBoxMakeFolder = new System.Windows.Forms.CheckBox();
        textBoxFiler = new System.Windows.Forms.TextBox();
        CheckBoxFiler = new System.Windows.Forms.CheckBox();
        textBoxWinny = new System.Windows.Forms.TextBox();
        labelNy = new System.Windows.Forms.Label();
        CheckBoxNy = new System.Windows.Forms.CheckBox();
        numericUpDownHist = new System.Windows.Forms.NumericUpDown();
        CheckBoxHistLimit = new System.Windows.Forms.CheckBox();
        CheckBoxCompare = new System.Windows.Forms.CheckBox();
        buttonCancel = new System.Windows.Forms.Button();
        buttonOk = new System.Windows.Forms.Button();
        toolTip1 = new System.Windows.Forms.ToolTip(components);
        tabControl1.SuspendLayout();
        tabPage1.SuspendLayout();
        GroupBoxSameFolder.SuspendLayout();
        GroupBoxSameFile.SuspendLayout();
        tabPage2.SuspendLayout();
        tabPage3.SuspendLayout();
        tabPage4.SuspendLayout();
        tabPage5.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDownDailyBackup).BeginInit();
        groupBox2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDownCycle).BeginInit();
        tabPage6.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDownHist).BeginInit();
        SuspendLayout();
        // 
        // tabControl1
        // 
        tabControl1.Controls.Add(tabPage1);
        tabControl1.Controls.Add(tabPage2);
        tabControl1.Controls.Add(tabPage3);
        tabControl1.Controls.Add(tabPage4);
        tabControl1.Controls.Add(tabPage5);
        tabControl1.Controls.Add(tabPage6);
        tabControl1.Location = new System.Drawing.Point(12, 12);
        tabControl1.Name = "tabControl1";
        tabControl1.SelectedIndex = 0;
        tabControl1.Size = new System.Drawing.Size(600, 326);
        tabControl1.TabIndex = 0;
        // 
        // tabPage1
        // 
        tabPage1.Controls.Add(label1);
        tabPage1.Controls.Add(GroupBoxSameFolder);
        tabPage1.Controls.Add(GroupBoxSameFile);
        tabPage1.Location = new System.Drawing.Point(4, 24);
        tabPage1.Name = "tabPage1";
        tabPage1.Padding = new System.Windows.Forms.Padding(3);
        tabPage1.Size = new System.Drawing.Size(592, 298);
        tabPage1.TabIndex = 0;
        tabPage1.Text = "同名処理";
        tabPage1.UseVisualStyleBackColor = true;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new System.Drawing.Point(15, 131);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(386, 15);
        label1.TabIndex = 5;
        label1.Text = "★ 同名処理は［その他2］のタブにある「ファイルコンペア処理」の後に行われます";
        // 
        // GroupBoxSameFolder
        // 
        GroupBoxSameFolder.Controls.Add(radioButtonSameFolder2);
        GroupBoxSameFolder.Controls.Add(radioButtonSameFolder1);
        GroupBoxSameFolder.Controls.Add(radioButtonSameFolder0);
        GroupBoxSameFolder.Location = new System.Drawing.Point(299, 15);
        GroupBoxSameFolder.Name = "GroupBoxSameFolder";
        GroupBoxSameFolder.Size = new System.Drawing.Size(277, 101);
        GroupBoxSameFolder.TabIndex = 4;
        GroupBoxSameFolder.TabStop = false;
        GroupBoxSameFolder.Text = "フォルダ名が同じ場合";
        // 
        // radioButtonSameFolder2
        // 
        radioButtonSameFolder2.AutoSize = true;
        radioButtonSameFolder2.Location = new System.Drawing.Point(12, 72);
        radioButtonSameFolder2.Name = "radioButtonSameFolder2";
        radioButtonSameFolder2.Size = new System.Drawing.Size(185, 19);
        radioButtonSameFolder2.TabIndex = 2;
        radioButtonSameFolder2.TabStop = true;
        radioButtonSameFolder2.Text = "振り分け元のフォルダで上書きする";
        radioButtonSameFolder2.UseVisualStyleBackColor = true;
        // 
        // radioButtonSameFolder1
        // 
        radioButtonSameFolder1.AutoSize = true;
        radioButtonSameFolder1.Location = new System.Drawing.Point(12, 47);
        radioButtonSameFolder1.Name = "radioButtonSameFolder1";
        radioButtonSameFolder1.Size = new System.Drawing.Size(220, 19);
        radioButtonSameFolder1.TabIndex = 1;
        radioButtonSameFolder1.TabStop = true;
        radioButtonSameFolder1.Text = "フォルダ名を変えて振り分ける（リネーム）";
        radioButtonSameFolder1.UseVisualStyleBackColor = true;
        // 
        // radioButtonSameFolder0
        // 
        radioButtonSameFolder0.AutoSize = true;
        radioButtonSameFolder0.Location = new System.Drawing.Point(12, 22);
        radioButtonSameFolder0.Name = "radioButtonSameFolder0";
        radioButtonSameFolder0.Size = new System.Drawing.Size(145, 19);
        radioButtonSameFolder0.TabIndex = 0;
        radioButtonSameFolder0.TabStop = true;
        radioButtonSameFolder0.Text = "振り分けない（スキップ）";
        radioButtonSameFolder0.UseVisualStyleBackColor = true;
        // 
        // GroupBoxSameFile
        // 
        GroupBoxSameFile.Controls.Add(radioButtonSameFile2);
        GroupBoxSameFile.Controls.Add(radioButtonSameFile1);
        GroupBoxSameFile.Controls.Add(radioButtonSameFile0);
        GroupBoxSameFile.Location = new System.Drawing.Point(15, 15);
        GroupBoxSameFile.Name = "GroupBoxSameFile";
        GroupBoxSameFile.Size = new System.Drawing.Size(277, 101);
        GroupBoxSameFile.TabIndex = 0;
        GroupBoxSameFile.TabStop = false;
        GroupBoxSameFile.Text = "ファイル名が同じ場合";
        // 
        // radioButtonSameFile2
        // 
        radioButtonSameFile2.AutoSize = true;
        radioButtonSameFile2.Location = new System.Drawing.Point(12, 72);
        radioButtonSameFile2.Name = "radioButtonSameFile2";
        radioButtonSameFile2.Size = new System.Drawing.Size(184, 19);
        radioButtonSameFile2.TabIndex = 2;
        radioButtonSameFile2.TabStop = true;
        radioButtonSameFile2.Text = "振り分け元のファイルで上書きする";
        radioButtonSameFile2.UseVisualStyleBackColor = true;
        // 
        // radioButtonSameFile1
        // 
        radioButtonSameFile1.AutoSize = true;
        radioButtonSameFile1.Location = new System.Drawing.Point(12, 47);
        radioButtonSameFile1.Name = "radioButtonSameFile1";
        radioButtonSameFile1.Size = new System.Drawing.Size(219, 19);
        radioButtonSameFile1.TabIndex = 1;
        radioButtonSameFile1.TabStop = true;
        radioButtonSameFile1.Text = "ファイル名を変えて振り分ける（リネーム）";
        radioButtonSameFile1.UseVisualStyleBackColor = true;
        // 
        // radioButtonSameFile0
        // 
        radioButtonSameFile0.AutoSize = true;
        radioButtonSameFile0.Location = new System.Drawing.Point(12, 22);
        radioButtonSameFile0.Name = "radioButtonSameFile0";
        radioButtonSameFile0.Size = new System.Drawing.Size(145, 19);
        radioButtonSameFile0.TabIndex = 0;
        radioButtonSameFile0.TabStop = true;
        radioButtonSameFile0.Text = "振り分けない（スキップ）";
        radioButtonSameFile0.UseVisualStyleBackColor = true;
        // 
        // tabPage2
        // 
        tabPage2.Controls.Add(buttonRefDoubtFolder);
        tabPage2.Controls.Add(textBoxDoubtFolder);
        tabPage2.Controls.Add(radioButtonNoClassify1);
        tabPage2.Controls.Add(radioButtonNoClassify0);
        tabPage2.Controls.Add(checkBoxMultiExt);
        tabPage2.Controls.Add(checkBoxExecFile);
        tabPage2.Location = new System.Drawing.Point(4, 24);
        tabPage2.Name = "tabPage2";
        tabPage2.Padding = new System.Windows.Forms.Padding(3);
        tabPage2.Size = new System.Drawing.Size(592, 298);
        tabPage2.TabIndex = 1;
        tabPage2.Text = "怪しいファイルの処理";
        tabPage2.UseVisualStyleBackColor = true;
        // 
        // buttonRefDoubtFolder
        // 
        buttonRefDoubtFolder.Location = new System.Drawing.Point(535, 126);
        buttonRefDoubtFolder.Name = "buttonRefDoubtFolder";
        buttonRefDoubtFolder.Size = new System.Drawing.Size(48, 24);
        buttonRefDoubtFolder.TabIndex = 10;
        buttonRefDoubtFolder.Text = "参照...";
        buttonRefDoubtFolder.UseVisualStyleBackColor = true;
        buttonRefDoubtFolder.Click += buttonRefDoubtFolder_Click;
        // 
        // textBoxDoubtFolder
        // 
        textBoxDoubtFolder.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        textBoxDoubtFolder.Location = new System.Drawing.Point(35, 129);
        textBoxDoubtFolder.Name = "textBoxDoubtFolder";
        textBoxDoubtFolder.Size = new System.Drawing.Size(492, 19);
        textBoxDoubtFolder.TabIndex = 9;
        textBoxDoubtFolder.Text = "怪しいファイルの振り分け先フォルダ";
        // 
        // radioButtonNoClassify1
        // 
        radioButtonNoClassify1.AutoSize = true;
        radioButtonNoClassify1.Location = new System.Drawing.Point(15, 104);
        radioButtonNoClassify1.Name = "radioButtonNoClassify1";
        radioButtonNoClassify1.Size = new System.Drawing.Size(310, 19);
        radioButtonNoClassify1.TabIndex = 3;
        radioButtonNoClassify1.TabStop = true;
        radioButtonNoClassify1.Text = "怪しいとみなしたファイルは以下の隔離用フォルダに振り分ける";
        radioButtonNoClassify1.UseVisualStyleBackColor = true;
        // 
        // radioButtonNoClassify0
        // 
        radioButtonNoClassify0.AutoSize = true;
        radioButtonNoClassify0.Location = new System.Drawing.Point(15, 75);
        radioButtonNoClassify0.Name = "radioButtonNoClassify0";
        radioButtonNoClassify0.Size = new System.Drawing.Size(207, 19);
        radioButtonNoClassify0.TabIndex = 2;
        radioButtonNoClassify0.TabStop = true;
        radioButtonNoClassify0.Text = "怪しいとみなしたファイルは振り分けない";
        radioButtonNoClassify0.UseVisualStyleBackColor = true;
        radioButtonNoClassify0.CheckedChanged += RadioButtonNoClassify_CheckedChanged;
        // 
        // checkBoxMultiExt
        // 
        checkBoxMultiExt.AutoSize = true;
        checkBoxMultiExt.Location = new System.Drawing.Point(15, 40);
        checkBoxMultiExt.Name = "checkBoxMultiExt";
        checkBoxMultiExt.Size = new System.Drawing.Size(199, 19);
        checkBoxMultiExt.TabIndex = 1;
        checkBoxMultiExt.Text = "多重拡張子ファイルを怪しいとみなす";
        checkBoxMultiExt.UseVisualStyleBackColor = true;
        checkBoxMultiExt.CheckedChanged += checkBoxMultiExt_CheckedChanged;
        // 
        // checkBoxExecFile
        // 
        checkBoxExecFile.AutoSize = true;
        checkBoxExecFile.Location = new System.Drawing.Point(15, 15);
        checkBoxExecFile.Name = "checkBoxExecFile";
        checkBoxExecFile.Size = new System.Drawing.Size(310, 19);
        checkBoxExecFile.TabIndex = 0;
        checkBoxExecFile.Text = "com / exe / scr / vbs / lnk ファイルを怪しいファイルとみなす";
        checkBoxExecFile.UseVisualStyleBackColor = true;
        checkBoxExecFile.CheckedChanged += checkBoxExecFile_CheckedChanged;
        // 
        // tabPage3
        // 
        tabPage3.Controls.Add(checkBoxFileUsing);
        tabPage3.Controls.Add(checkBoxIncomplete);
        tabPage3.Controls.Add(textBoxNgKeyword);
        tabPage3.Controls.Add(label3);
        tabPage3.Location = new System.Drawing.Point(4, 24);
        tabPage3.Name = "tabPage3";
        tabPage3.Size = new System.Drawing.Size(592, 298);
        tabPage3.TabIndex = 2;
        tabPage3.Text = "振り分けないファイル";
        tabPage3.UseVisualStyleBackColor = true;
        // 
        // checkBoxFileUsing
        // 
        checkBoxFileUsing.AutoSize = true;
        checkBoxFileUsing.Enabled = false;
        checkBoxFileUsing.Location = new System.Drawing.Point(15, 99);
        checkBoxFileUsing.Name = "checkBoxFileUsing";
        checkBoxFileUsing.Size = new System.Drawing.Size(279, 19);
        checkBoxFileUsing.TabIndex = 12;
        checkBoxFileUsing.Text = "使用中のファイルは振り分けない（常時ONとします）";
        checkBoxFileUsing.UseVisualStyleBackColor = true;
        // 
        // checkBoxIncomplete
        // 
        checkBoxIncomplete.AutoSize = true;
        checkBoxIncomplete.Location = new System.Drawing.Point(15, 74);
        checkBoxIncomplete.Name = "checkBoxIncomplete";
        checkBoxIncomplete.Size = new System.Drawing.Size(303, 19);
        checkBoxIncomplete.TabIndex = 11;
        checkBoxIncomplete.Text = "ファイル名に「_incomplete」が含まれる場合は振り分けない";
        checkBoxIncomplete.UseVisualStyleBackColor = true;
        // 
        // textBoxNgKeyword
        // 
        textBoxNgKeyword.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        textBoxNgKeyword.Location = new System.Drawing.Point(15, 33);
        textBoxNgKeyword.Name = "textBoxNgKeyword";
        textBoxNgKeyword.Size = new System.Drawing.Size(563, 19);
        textBoxNgKeyword.TabIndex = 10;
        textBoxNgKeyword.Text = "NGキーワード";
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.Location = new System.Drawing.Point(15, 15);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(251, 15);
        label3.TabIndex = 0;
        label3.Text = "NGキーワード（スペースで区切った場合はOR条件）";
        // 
        // tabPage4
        // 
        tabPage4.Controls.Add(buttonExtDel);
        tabPage4.Controls.Add(buttonExtEdit);
        tabPage4.Controls.Add(buttonExtAdd);
        tabPage4.Controls.Add(ListViewExt);
        tabPage4.Location = new System.Drawing.Point(4, 24);
        tabPage4.Name = "tabPage4";
        tabPage4.Size = new System.Drawing.Size(592, 298);
        tabPage4.TabIndex = 3;
        tabPage4.Text = "拡張子変更";
        tabPage4.UseVisualStyleBackColor = true;
        // 
        // buttonExtDel
        // 
        buttonExtDel.Location = new System.Drawing.Point(492, 89);
        buttonExtDel.Name = "buttonExtDel";
        buttonExtDel.Size = new System.Drawing.Size(90, 31);
        buttonExtDel.TabIndex = 23;
        buttonExtDel.Text = "削除";
        buttonExtDel.UseVisualStyleBackColor = true;
        buttonExtDel.Click += buttonExtDel_Click;
        // 
        // buttonExtEdit
        // 
        buttonExtEdit.Location = new System.Drawing.Point(492, 52);
        buttonExtEdit.Name = "buttonExtEdit";
        buttonExtEdit.Size = new System.Drawing.Size(90, 31);
        buttonExtEdit.TabIndex = 22;
        buttonExtEdit.Text = "編集";
        buttonExtEdit.UseVisualStyleBackColor = true;
        buttonExtEdit.Click += buttonExtEdit_Click;
        // 
        // buttonExtAdd
        // 
        buttonExtAdd.Location = new System.Drawing.Point(492, 15);
        buttonExtAdd.Name = "buttonExtAdd";
        buttonExtAdd.Size = new System.Drawing.Size(90, 31);
        buttonExtAdd.TabIndex = 21;
        buttonExtAdd.Text = "追加";
        buttonExtAdd.UseVisualStyleBackColor = true;
        buttonExtAdd.Click += ButtonExtAdd_Click;
        // 
        // ListViewExt
        // 
        ListViewExt.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        ListViewExt.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader2 });
        ListViewExt.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        ListViewExt.FullRowSelect = true;
        ListViewExt.GridLines = true;
        ListViewExt.LabelWrap = false;
        ListViewExt.Location = new System.Drawing.Point(15, 15);
        ListViewExt.MultiSelect = false;
        ListViewExt.Name = "ListViewExt";
        ListViewExt.ShowGroups = false;
        ListViewExt.Size = new System.Drawing.Size(469, 268);
        ListViewExt.TabIndex = 5;
        ListViewExt.UseCompatibleStateImageBehavior = false;
        ListViewExt.View = System.Windows.Forms.View.Details;
        ListViewExt.ItemActivate += ListViewExt_ItemActivate;
        ListViewExt.SelectedIndexChanged += ListViewExt_SelectedIndexChanged;
        ListViewExt.KeyDown += ListViewExt_KeyDown;
        // 
        // columnHeader1
        // 
        columnHeader1.Text = "変更前拡張子";
        columnHeader1.Width = 220;
        // 
        // columnHeader2
        // 
        columnHeader2.Text = "変更後拡張子";
        columnHeader2.Width = 220;
        // 
        // tabPage5
        // 
        tabPage5.Controls.Add(numericUpDownDailyBackup);
        tabPage5.Controls.Add(checkBoxDailyBackup);
        tabPage5.Controls.Add(checkBoxStartUp);
        tabPage5.Controls.Add(checkBoxExecChkBox);
        tabPage5.Controls.Add(checkBoxStartMin);
        tabPage5.Controls.Add(checkBoxArchiveAlarm);
        tabPage5.Controls.Add(checkBoxDustBox);
        tabPage5.Controls.Add(checkBoxExecAll);
        tabPage5.Controls.Add(groupBox2);
        tabPage5.Location = new System.Drawing.Point(4, 24);
        tabPage5.Name = "tabPage5";
        tabPage5.Size = new System.Drawing.Size(592, 298);
        tabPage5.TabIndex = 4;
        tabPage5.Text = "その他1";
        tabPage5.UseVisualStyleBackColor = true;
        // 
        // numericUpDownDailyBackup
        // 
        numericUpDownDailyBackup.Location = new System.Drawing.Point(248, 260);
        numericUpDownDailyBackup.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
        numericUpDownDailyBackup.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numericUpDownDailyBackup.Name = "numericUpDownDailyBackup";
        numericUpDownDailyBackup.Size = new System.Drawing.Size(36, 23);
        numericUpDownDailyBackup.TabIndex = 8;
        toolTip1.SetToolTip(numericUpDownDailyBackup, "制限値を超えた場合は古いフォルダから削除されます");
        numericUpDownDailyBackup.Value = new decimal(new int[] { 99, 0, 0, 0 });
        // 
        // checkBoxDailyBackup
        // 
        checkBoxDailyBackup.AutoSize = true;
        checkBoxDailyBackup.Location = new System.Drawing.Point(15, 262);
        checkBoxDailyBackup.Name = "checkBoxDailyBackup";
        checkBoxDailyBackup.Size = new System.Drawing.Size(348, 19);
        checkBoxDailyBackup.TabIndex = 7;
        checkBoxDailyBackup.Text = "デイリーバックアップするフォルダ数を制限する                 個（1～99）";
        toolTip1.SetToolTip(checkBoxDailyBackup, "制限値を超えた場合は古いフォルダから削除されます");
        checkBoxDailyBackup.UseVisualStyleBackColor = true;
        checkBoxDailyBackup.CheckedChanged += CheckBoxDailyBackup_CheckedChanged;
        // 
        // checkBoxStartUp
        // 
        checkBoxStartUp.AutoSize = true;
        checkBoxStartUp.Location = new System.Drawing.Point(15, 137);
        checkBoxStartUp.Name = "checkBoxStartUp";
        checkBoxStartUp.Size = new System.Drawing.Size(187, 19);
        checkBoxStartUp.TabIndex = 2;
        checkBoxStartUp.Text = "Windows起動時に自動起動する";
        checkBoxStartUp.UseVisualStyleBackColor = true;
        // 
        // checkBoxExecChkBox
        // 
        checkBoxExecChkBox.AutoSize = true;
        checkBoxExecChkBox.Location = new System.Drawing.Point(15, 237);
        checkBoxExecChkBox.Name = "checkBoxExecChkBox";
        checkBoxExecChkBox.Size = new System.Drawing.Size(246, 19);
        checkBoxExecChkBox.TabIndex = 6;
        checkBoxExecChkBox.Text = "振り分け条件リストにチェックボックスを表示する";
        toolTip1.SetToolTip(checkBoxExecChkBox, "すべての条件で振り分け実行する際、チェックが付いている条件でのみ振り分け処理を行います");
        checkBoxExecChkBox.UseVisualStyleBackColor = true;
        // 
        // checkBoxStartMin
        // 
        checkBoxStartMin.AutoSize = true;
        checkBoxStartMin.Location = new System.Drawing.Point(15, 112);
        checkBoxStartMin.Name = "checkBoxStartMin";
        checkBoxStartMin.Size = new System.Drawing.Size(115, 19);
        checkBoxStartMin.TabIndex = 1;
        checkBoxStartMin.Text = "最小化で起動する";
        checkBoxStartMin.UseVisualStyleBackColor = true;
        // 
        // checkBoxArchiveAlarm
        // 
        checkBoxArchiveAlarm.AutoSize = true;
        checkBoxArchiveAlarm.Location = new System.Drawing.Point(15, 212);
        checkBoxArchiveAlarm.Name = "checkBoxArchiveAlarm";
        checkBoxArchiveAlarm.Size = new System.Drawing.Size(506, 19);
        checkBoxArchiveAlarm.TabIndex = 5;
        checkBoxArchiveAlarm.Text = "振り分け履歴で拡張子が exe, zip, vbs などの安易に開くと危険な種類のファイルを開くときに警告する";
        checkBoxArchiveAlarm.UseVisualStyleBackColor = true;
        // 
        // checkBoxDustBox
        // 
        checkBoxDustBox.AutoSize = true;
        checkBoxDustBox.Location = new System.Drawing.Point(15, 187);
        checkBoxDustBox.Name = "checkBoxDustBox";
        checkBoxDustBox.Size = new System.Drawing.Size(392, 19);
        checkBoxDustBox.TabIndex = 4;
        checkBoxDustBox.Text = "ファイル振り分け時および振り分け履歴操作時の削除の際はごみ箱に移動する";
        toolTip1.SetToolTip(checkBoxDustBox, "OFFの場合は復旧困難な永久削除となります");
        checkBoxDustBox.UseVisualStyleBackColor = true;
        // 
        // checkBoxExecAll
        // 
        checkBoxExecAll.AutoSize = true;
        checkBoxExecAll.Location = new System.Drawing.Point(15, 162);
        checkBoxExecAll.Name = "checkBoxExecAll";
        checkBoxExecAll.Size = new System.Drawing.Size(280, 19);
        checkBoxExecAll.TabIndex = 3;
        checkBoxExecAll.Text = "すべての基本振り分け元フォルダで振り分けを実行する";
        toolTip1.SetToolTip(checkBoxExecAll, "振り分け元フォルダが＜基本＞のとき、設定されているすべての基本振り分け元フォルダで振り分けを行います");
        checkBoxExecAll.UseVisualStyleBackColor = true;
        // 
        // groupBox2
        // 
        groupBox2.Controls.Add(numericUpDownCycle);
        groupBox2.Controls.Add(radioButtonCycle1);
        groupBox2.Controls.Add(radioButtonCycle0);
        groupBox2.Location = new System.Drawing.Point(15, 15);
        groupBox2.Name = "groupBox2";
        groupBox2.Size = new System.Drawing.Size(345, 84);
        groupBox2.TabIndex = 0;
        groupBox2.TabStop = false;
        groupBox2.Text = "定周期実行";
        // 
        // numericUpDownCycle
        // 
        numericUpDownCycle.Location = new System.Drawing.Point(180, 46);
        numericUpDownCycle.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
        numericUpDownCycle.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numericUpDownCycle.Name = "numericUpDownCycle";
        numericUpDownCycle.Size = new System.Drawing.Size(48, 23);
        numericUpDownCycle.TabIndex = 2;
        toolTip1.SetToolTip(numericUpDownCycle, "最小化するとタスクトレイに格納され定周期実行を開始します");
        numericUpDownCycle.Value = new decimal(new int[] { 9999, 0, 0, 0 });
        // 
        // radioButtonCycle1
        // 
        radioButtonCycle1.AutoSize = true;
        radioButtonCycle1.Location = new System.Drawing.Point(12, 47);
        radioButtonCycle1.Name = "radioButtonCycle1";
        radioButtonCycle1.Size = new System.Drawing.Size(317, 19);
        radioButtonCycle1.TabIndex = 1;
        radioButtonCycle1.TabStop = true;
        radioButtonCycle1.Text = "定周期で振り分けを実行する\u3000\u3000\u3000\u3000\u3000 分毎（1～9999）";
        toolTip1.SetToolTip(radioButtonCycle1, "最小化するとタスクトレイに格納され定周期実行を開始します");
        radioButtonCycle1.UseVisualStyleBackColor = true;
        // 
        // radioButtonCycle0
        // 
        radioButtonCycle0.AutoSize = true;
        radioButtonCycle0.Location = new System.Drawing.Point(12, 22);
        radioButtonCycle0.Name = "radioButtonCycle0";
        radioButtonCycle0.Size = new System.Drawing.Size(113, 19);
        radioButtonCycle0.TabIndex = 0;
        radioButtonCycle0.TabStop = true;
        radioButtonCycle0.Text = "定周期実行しない";
        radioButtonCycle0.UseVisualStyleBackColor = true;
        radioButtonCycle0.CheckedChanged += RadioButtonCycle_CheckedChanged;
        // 
        // tabPage6
        // 
        tabPage6.Controls.Add(checkBoxReadOnly);
        tabPage6.Controls.Add(buttonFiler);
        tabPage6.Controls.Add(buttonWinny);
        tabPage6.Controls.Add(checkBoxMakeFolder);
        tabPage6.Controls.Add(textBoxFiler);
        tabPage6.Controls.Add(CheckBoxFiler);
        tabPage6.Controls.Add(textBoxWinny);
        tabPage6.Controls.Add(labelNy);
        tabPage6.Controls.Add(CheckBoxNy);
        tabPage6.Controls.Add(numericUpDownHist);
        tabPage6.Controls.Add(CheckBoxHistLimit);
        tabPage6.Controls.Add(CheckBoxCompare);
        tabPage6.Location = new System.Drawing.Point(4, 24);
        tabPage6.Name = "tabPage6";
        tabPage6.Size = new System.Drawing.Size(592, 298);
        tabPage6.TabIndex = 5;
        tabPage6.Text = "その他2";
        tabPage6.UseVisualStyleBackColor = true;
        // 
        // checkBoxReadOnly
        // 
        checkBoxReadOnly.AutoSize = true;
        checkBoxReadOnly.Enabled = false;
        checkBoxReadOnly.Location = new System.Drawing.Point(15, 157);
        checkBoxReadOnly.Name = "checkBoxReadOnly";
        checkBoxReadOnly.Size = new System.Drawing.Size(513, 19);
        checkBoxReadOnly.TabIndex = 7;
        checkBoxReadOnly.Text = "読み取り専用ファイルを振り分ける際、確認ダイアログを表示せず振り分け処理する（常時ONとします）";
        toolTip1.SetToolTip(checkBoxReadOnly, "ClassiNy2では無条件にONとする仕様にしました");
        checkBoxReadOnly.UseVisualStyleBackColor = true;
        // 
        // buttonFiler
        // 
        buttonFiler.Location = new System.Drawing.Point(535, 84);
        buttonFiler.Name = "buttonFiler";
        buttonFiler.Size = new System.Drawing.Size(48, 24);
        buttonFiler.TabIndex = 5;
        buttonFiler.Text = "参照...";
        buttonFiler.UseVisualStyleBackColor = true;
        buttonFiler.Click += buttonFiler_Click;
        // 
        // buttonWinny
        // 
        buttonWinny.Enabled = false;
        buttonWinny.Location = new System.Drawing.Point(535, 221);
        buttonWinny.Name = "buttonWinny";
        buttonWinny.Size = new System.Drawing.Size(48, 24);
        buttonWinny.TabIndex = 11;
        buttonWinny.Text = "参照...";
        buttonWinny.UseVisualStyleBackColor = true;
        buttonWinny.Click += buttonWinny_Click;
        // 
        // checkBoxMakeFolder
        // 
        checkBoxMakeFolder.AutoSize = true;
        checkBoxMakeFolder.BackColor = System.Drawing.Color.Transparent;
        checkBoxMakeFolder.Enabled = false;
        checkBoxMakeFolder.Location = new System.Drawing.Point(15, 132);
        checkBoxMakeFolder.Name = "checkBoxMakeFolder";
        checkBoxMakeFolder.Size = new System.Drawing.Size(389, 19);
        checkBoxMakeFolder.TabIndex = 6;
        checkBoxMakeFolder.Text = "振り分け先フォルダが存在しない場合は自動で作成する（常時ONとします）";
        toolTip1.SetToolTip(checkBoxMakeFolder, "ClassiNy2では無条件にONとする仕様にしました");
        checkBoxMakeFolder.UseVisualStyleBackColor = false;
        // 
        // textBoxFiler
        // 
        textBoxFiler.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        textBoxFiler.Location = new System.Drawing.Point(29, 87);
        textBoxFiler.Name = "textBoxFiler";
        textBoxFiler.Size = new System.Drawing.Size(497, 19);
        textBoxFiler.TabIndex = 4;
        // 
        // CheckBoxFiler
        // 
        CheckBoxFiler.AutoSize = true;
        CheckBoxFiler.Location = new System.Drawing.Point(15, 65);
        CheckBoxFiler.Name = "CheckBoxFiler";
        CheckBoxFiler.Size = new System.Drawing.Size(229, 19);
        CheckBoxFiler.TabIndex = 3;
        CheckBoxFiler.Text = "フォルダを開く際は以下のファイラを使用する";
        toolTip1.SetToolTip(CheckBoxFiler, "Asrなどエクスプローラ以外のファイラを使う方はどうぞ");
        CheckBoxFiler.UseVisualStyleBackColor = true;
        CheckBoxFiler.CheckedChanged += CheckBoxFiler_CheckedChanged;
        // 
        // textBoxWinny
        // 
        textBoxWinny.Enabled = false;
        textBoxWinny.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        textBoxWinny.Location = new System.Drawing.Point(30, 224);
        textBoxWinny.Name = "textBoxWinny";
        textBoxWinny.Size = new System.Drawing.Size(497, 19);
        textBoxWinny.TabIndex = 10;
        // 
        // labelNy
        // 
        labelNy.AutoSize = true;
        labelNy.Enabled = false;
        labelNy.Location = new System.Drawing.Point(30, 206);
        labelNy.Name = "labelNy";
        labelNy.Size = new System.Drawing.Size(105, 15);
        labelNy.TabIndex = 9;
        labelNy.Text = "Winnyがあるフォルダ";
        // 
        // CheckBoxNy
        // 
        CheckBoxNy.AutoSize = true;
        CheckBoxNy.Enabled = false;
        CheckBoxNy.Location = new System.Drawing.Point(15, 184);
        CheckBoxNy.Name = "CheckBoxNy";
        CheckBoxNy.Size = new System.Drawing.Size(529, 19);
        CheckBoxNy.TabIndex = 8;
        CheckBoxNy.Text = "Winnyによる情報流出を防止するためのアシスト機能を利用する（需要無いと思うので本機能は休止中）";
        CheckBoxNy.UseVisualStyleBackColor = true;
        CheckBoxNy.CheckedChanged += CheckBoxNy_CheckedChanged;
        // 
        // numericUpDownHist
        // 
        numericUpDownHist.Location = new System.Drawing.Point(253, 38);
        numericUpDownHist.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
        numericUpDownHist.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numericUpDownHist.Name = "numericUpDownHist";
        numericUpDownHist.Size = new System.Drawing.Size(42, 23);
        numericUpDownHist.TabIndex = 2;
        toolTip1.SetToolTip(numericUpDownHist, "制限値を超えると古い履歴から削除されます");
        numericUpDownHist.Value = new decimal(new int[] { 100, 0, 0, 0 });
        // 
        // CheckBoxHistLimit
        // 
        CheckBoxHistLimit.AutoSize = true;
        CheckBoxHistLimit.Location = new System.Drawing.Point(15, 40);
        CheckBoxHistLimit.Name = "CheckBoxHistLimit";
        CheckBoxHistLimit.Size = new System.Drawing.Size(376, 19);
        CheckBoxHistLimit.TabIndex = 1;
        CheckBoxHistLimit.Text = "振り分け履歴ファイルの保存件数を制限する\u3000\u3000\u3000\u3000   百件（1～999）";
        toolTip1.SetToolTip(CheckBoxHistLimit, "制限値を超えると古い履歴から削除されます");
        CheckBoxHistLimit.UseVisualStyleBackColor = true;
        CheckBoxHistLimit.CheckedChanged += CheckBoxHistLimit_CheckedChanged;
        // 
        // CheckBoxCompare
        // 
        CheckBoxCompare.AutoSize = true;
        CheckBoxCompare.Location = new System.Drawing.Point(15, 15);
        CheckBoxCompare.Name = "CheckBoxCompare";
        CheckBoxCompare.Size = new System.Drawing.Size(507, 19);
        CheckBoxCompare.TabIndex = 0;
        CheckBoxCompare.Text = "ファイルコンペア処理を行う（振り分け先に完全一致のファイルがあれば振り分け元ファイルを削除する）";
        toolTip1.SetToolTip(CheckBoxCompare, "重複ファイルの検索、削除に便利です。コピー時にはこの処理は行われません。");
        CheckBoxCompare.UseVisualStyleBackColor = true;
        // 
        // buttonCancel
        // 
        buttonCancel.Location = new System.Drawing.Point(522, 343);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.Size = new System.Drawing.Size(90, 31);
        buttonCancel.TabIndex = 20;
        buttonCancel.Text = "キャンセル";
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += buttonCancel_Click;
        // 
        // buttonOk
        // 
        buttonOk.Location = new System.Drawing.Point(428, 343);
        buttonOk.Name = "buttonOk";
        buttonOk.Size = new System.Drawing.Size(90, 31);
        buttonOk.TabIndex = 19;
        buttonOk.Text = "OK";
        buttonOk.UseVisualStyleBackColor = true;
        buttonOk.Click += buttonOk_Click;
        // 
        // toolTip1
        // 
        toolTip1.ShowAlways = true;
        // 
        // FormOption
        // 
        AcceptButton = buttonOk;
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(623, 384);
        Controls.Add(buttonCancel);
        Controls.Add(buttonOk);
        Controls.Add(tabControl1);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FormOption";
        ShowIcon = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "オプション";
        Load += FormOption_Load;
        tabControl1.ResumeLayout(false);
        tabPage1.ResumeLayout(false);
        tabPage1.PerformLayout();
        GroupBoxSameFolder.ResumeLayout(false);
        GroupBoxSameFolder.PerformLayout();
        GroupBoxSameFile.ResumeLayout(false);
        GroupBoxSameFile.PerformLayout();
        tabPage2.ResumeLayout(false);
        tabPage2.PerformLayout();
        tabPage3.ResumeLayout(false);
        tabPage3.PerformLayout();
        tabPage4.ResumeLayout(false);
        tabPage5.ResumeLayout(false);
        tabPage5.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDownDailyBackup).EndInit();
        groupBox2.ResumeLayout(false);
        groupBox2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDownCycle).EndInit();
        tabPage6.ResumeLayout(false);
        tabPage6.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDownHist).EndInit();
        ResumeLayout(false);
    }

    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.TabPage tabPage3;
    private System.Windows.Forms.TabPage tabPage4;
    private System.Windows.Forms.TabPage tabPage5;
    private System.Windows.Forms.TabPage tabPage6;
    private System.Windows.Forms.GroupBox GroupBoxSameFile;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonOk;
    private System.Windows.Forms.RadioButton radioButtonSameFile2;
    private System.Windows.Forms.RadioButton radioButtonSameFile1;
    private System.Windows.Forms.RadioButton radioButtonSameFile0;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.GroupBox GroupBoxSameFolder;
    private System.Windows.Forms.RadioButton radioButtonSameFolder2;
    private System.Windows.Forms.RadioButton radioButtonSameFolder1;
    private System.Windows.Forms.RadioButton radioButtonSameFolder0;
    private System.Windows.Forms.CheckBox checkBoxMultiExt;
    private System.Windows.Forms.CheckBox checkBoxExecFile;
    private System.Windows.Forms.RadioButton radioButtonNoClassify1;
    private System.Windows.Forms.RadioButton radioButtonNoClassify0;
    private System.Windows.Forms.TextBox textBoxDoubtFolder;
    private System.Windows.Forms.Button buttonRefDoubtFolder;
    private System.Windows.Forms.CheckBox checkBoxFileUsing;
    private System.Windows.Forms.CheckBox checkBoxIncomplete;
    private System.Windows.Forms.TextBox textBoxNgKeyword;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.RadioButton radioButtonCycle1;
    private System.Windows.Forms.RadioButton radioButtonCycle0;
    private System.Windows.Forms.NumericUpDown numericUpDownCycle;
    private System.Windows.Forms.CheckBox CheckBoxCompare;
    private System.Windows.Forms.CheckBox CheckBoxHistLimit;
    private System.Windows.Forms.CheckBox CheckBoxNy;
    private System.Windows.Forms.NumericUpDown numericUpDownHist;
    private System.Windows.Forms.TextBox textBoxWinny;
    private System.Windows.Forms.Label labelNy;
    private System.Windows.Forms.Button buttonFiler;
    private System.Windows.Forms.Button buttonWinny;
    private System.Windows.Forms.TextBox textBoxFiler;
    private System.Windows.Forms.CheckBox CheckBoxFiler;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.CheckBox checkBoxExecAll;
    private System.Windows.Forms.CheckBox checkBoxDustBox;
    private System.Windows.Forms.CheckBox checkBoxExecChkBox;
    private System.Windows.Forms.CheckBox checkBoxStartMin;
    private System.Windows.Forms.CheckBox checkBoxArchiveAlarm;
    private System.Windows.Forms.ListView ListViewExt;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.Button buttonExtDel;
    private System.Windows.Forms.Button buttonExtEdit;
    private System.Windows.Forms.Button buttonExtAdd;
    private System.Windows.Forms.CheckBox checkBoxReadOnly;
    private System.Windows.Forms.CheckBox checkBoxMakeFolder;
    private System.Windows.Forms.CheckBox checkBoxStartUp;
    private System.Windows.Forms.NumericUpDown numericUpDownDailyBackup;
    private System.Windows.Forms.CheckBox checkBoxDailyBackup;
}
