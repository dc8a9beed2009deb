namespace ClassiNy2
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            menuStrip1 = new MenuStrip();
            menuFile = new ToolStripMenuItem();
            menuImport = new ToolStripMenuItem();
            menuExport = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            menuExit = new ToolStripMenuItem();
            menuCondition = new ToolStripMenuItem();
            menuAdd = new ToolStripMenuItem();
            menuEdit = new ToolStripMenuItem();
            menuDelete = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            menuOpenFolder = new ToolStripMenuItem();
            menuExec = new ToolStripMenuItem();
            menuRun = new ToolStripMenuItem();
            menuRunSelected = new ToolStripMenuItem();
            menuTool = new ToolStripMenuItem();
            menuHistory = new ToolStripMenuItem();
            menuTestKeyword = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            menuOption = new ToolStripMenuItem();
            menuHelp = new ToolStripMenuItem();
            menuVersion = new ToolStripMenuItem();
            panelSource = new Panel();
            labelSource = new Label();
            comboBoxSource = new ComboBox();
            buttonRefSource = new Button();
            buttonRun = new Button();
            listViewCond = new ListView();
            columnHeaderName = new ColumnHeader();
            columnHeaderKeyword = new ColumnHeader();
            columnHeaderFolder = new ColumnHeader();
            columnHeaderSource = new ColumnHeader();
            timerCycle = new System.Windows.Forms.Timer(components);
            menuStrip1.SuspendLayout();
            panelSource.SuspendLayout();
            SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] { menuFile, menuCondition, menuExec, menuTool, menuHelp });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(684, 24);
            menuStrip1.TabIndex = 0;
            // 
            // menuFile
            // 
            menuFile.DropDownItems.AddRange(new ToolStripItem[] { menuImport, menuExport, toolStripSeparator1, menuExit });
            menuFile.Name = "menuFile";
            menuFile.Text = "ファイル(&F)";
            // 
            // menuImport
            // 
            menuImport.Name = "menuImport";
            menuImport.Text = "振り分け条件のインポート(&I)...";
            menuImport.Click += MenuImport_Click;
            // 
            // menuExport
            // 
            menuExport.Name = "menuExport";
            menuExport.Text = "振り分け条件のエクスポート(&E)...";
            menuExport.Click += MenuExport_Click;
            // 
            // menuExit
            // 
            menuExit.Name = "menuExit";
            menuExit.Text = "終了(&X)";
            menuExit.Click += MenuExit_Click;
            // 
            // menuCondition
            // 
            menuCondition.DropDownItems.AddRange(new ToolStripItem[] { menuAdd, menuEdit, menuDelete, toolStripSeparator2, menuOpenFolder });
            menuCondition.Name = "menuCondition";
            menuCondition.Text = "振り分け条件(&C)";
            // 
            // menuAdd
            // 
            menuAdd.Name = "menuAdd";
            menuAdd.Text = "追加(&A)...";
            menuAdd.Click += MenuAdd_Click;
            // 
            // menuEdit
            // 
            menuEdit.Name = "menuEdit";
            menuEdit.Text = "編集(&E)...";
            menuEdit.Click += MenuEdit_Click;
            // 
            // menuDelete
            // 
            menuDelete.Name = "menuDelete";
            menuDelete.Text = "削除(&D)";
            menuDelete.Click += MenuDelete_Click;
            // 
            // menuOpenFolder
            // 
            menuOpenFolder.Name = "menuOpenFolder";
            menuOpenFolder.Text = "振り分け先フォルダを開く(&O)";
            menuOpenFolder.Click += MenuOpenFolder_Click;
            // 
            // menuExec
            // 
            menuExec.DropDownItems.AddRange(new ToolStripItem[] { menuRun, menuRunSelected });
            menuExec.Name = "menuExec";
            menuExec.Text = "実行(&R)";
            // 
            // menuRun
            // 
            menuRun.Name = "menuRun";
            menuRun.Text = "振り分け実行(&R)";
            menuRun.Click += MenuRun_Click;
            // 
            // menuRunSelected
            // 
            menuRunSelected.Name = "menuRunSelected";
            menuRunSelected.Text = "選択した条件で振り分け実行(&S)";
            menuRunSelected.Click += MenuRunSelected_Click;
            // 
            // menuTool
            // 
            menuTool.DropDownItems.AddRange(new ToolStripItem[] { menuHistory, menuTestKeyword, toolStripSeparator3, menuOption });
            menuTool.Name = "menuTool";
            menuTool.Text = "ツール(&T)";
            // 
            // menuHistory
            // 
            menuHistory.Name = "menuHistory";
            menuHistory.Text = "逆移動履歴(&H)...";
            menuHistory.Click += MenuHistory_Click;
            // 
            // menuTestKeyword
            // 
            menuTestKeyword.Name = "menuTestKeyword";
            menuTestKeyword.Text = "キーワードテスト(&K)...";
            menuTestKeyword.Click += MenuTestKeyword_Click;
            // 
            // menuOption
            // 
            menuOption.Name = "menuOption";
            menuOption.Text = "オプション(&O)...";
            menuOption.Click += MenuOption_Click;
            // 
            // menuHelp
            // 
            menuHelp.DropDownItems.AddRange(new ToolStripItem[] { menuVersion });
            menuHelp.Name = "menuHelp";
            menuHelp.Text = "ヘルプ(&H)";
            // 
            // menuVersion
            // 
            menuVersion.Name = "menuVersion";
            menuVersion.Text = "バージョン情報(&A)...";
            menuVersion.Click += MenuVersion_Click;
            // 
            // panelSource
            // 
            panelSource.Controls.Add(labelSource);
            panelSource.Controls.Add(comboBoxSource);
            panelSource.Controls.Add(buttonRefSource);
            panelSource.Controls.Add(buttonRun);
            panelSource.Dock = DockStyle.Top;
            panelSource.Location = new Point(0, 24);
            panelSource.Name = "panelSource";
            panelSource.Size = new Size(684, 36);
            panelSource.TabIndex = 1;
            // 
            // labelSource
            // 
            labelSource.AutoSize = true;
            labelSource.Location = new Point(8, 10);
            labelSource.Name = "labelSource";
            labelSource.Size = new Size(91, 15);
            labelSource.TabIndex = 0;
            labelSource.Text = "振り分け元フォルダ";
            // 
            // comboBoxSource
            // 
            comboBoxSource.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxSource.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSource.Location = new Point(112, 6);
            comboBoxSource.Name = "comboBoxSource";
            comboBoxSource.Size = new Size(392, 23);
            comboBoxSource.TabIndex = 1;
            comboBoxSource.SelectionChangeCommitted += ComboBoxSource_SelectionChangeCommitted;
            // 
            // buttonRefSource
            // 
            buttonRefSource.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonRefSource.Location = new Point(510, 5);
            buttonRefSource.Name = "buttonRefSource";
            buttonRefSource.Size = new Size(56, 25);
            buttonRefSource.TabIndex = 2;
            buttonRefSource.Text = "参照...";
            buttonRefSource.UseVisualStyleBackColor = true;
            buttonRefSource.Click += ButtonRefSource_Click;
            // 
            // buttonRun
            // 
            buttonRun.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonRun.Location = new Point(572, 5);
            buttonRun.Name = "buttonRun";
            buttonRun.Size = new Size(104, 25);
            buttonRun.TabIndex = 3;
            buttonRun.Text = "振り分け実行";
            buttonRun.UseVisualStyleBackColor = true;
            buttonRun.Click += MenuRun_Click;
            // 
            // listViewCond
            // 
            listViewCond.Columns.AddRange(new ColumnHeader[] { columnHeaderName, columnHeaderKeyword, columnHeaderFolder, columnHeaderSource });
            listViewCond.Dock = DockStyle.Fill;
            listViewCond.FullRowSelect = true;
            listViewCond.GridLines = true;
            listViewCond.HideSelection = false;
            listViewCond.Location = new Point(0, 60);
            listViewCond.MultiSelect = false;
            listViewCond.Name = "listViewCond";
            listViewCond.Size = new Size(684, 301);
            listViewCond.TabIndex = 2;
            listViewCond.UseCompatibleStateImageBehavior = false;
            listViewCond.View = View.Details;
            listViewCond.ItemChecked += ListViewCond_ItemChecked;
            listViewCond.MouseDown += ListViewCond_MouseDown;
            listViewCond.MouseUp += ListViewCond_MouseUp;
            listViewCond.DoubleClick += MenuEdit_Click;
            // 
            // columnHeaderName
            // 
            columnHeaderName.Text = "条件名";
            // 
            // columnHeaderKeyword
            // 
            columnHeaderKeyword.Text = "振り分けキーワード";
            // 
            // columnHeaderFolder
            // 
            columnHeaderFolder.Text = "振り分け先フォルダ";
            // 
            // columnHeaderSource
            // 
            columnHeaderSource.Text = "振り分け元フォルダ";
            // 
            // timerCycle
            // 
            timerCycle.Tick += TimerCycle_Tick;
            // 
            // FormMain
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(684, 361);
            Controls.Add(listViewCond);
            Controls.Add(panelSource);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            Name = "FormMain";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ClassiNy2";
            FormClosing += FormMain_FormClosing;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            panelSource.ResumeLayout(false);
            panelSource.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuFile;
        private ToolStripMenuItem menuImport;
        private ToolStripMenuItem menuExport;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menuExit;
        private ToolStripMenuItem menuCondition;
        private ToolStripMenuItem menuAdd;
        private ToolStripMenuItem menuEdit;
        private ToolStripMenuItem menuDelete;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem menuOpenFolder;
        private ToolStripMenuItem menuExec;
        private ToolStripMenuItem menuRun;
        private ToolStripMenuItem menuRunSelected;
        private ToolStripMenuItem menuTool;
        private ToolStripMenuItem menuHistory;
        private ToolStripMenuItem menuTestKeyword;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem menuOption;
        private ToolStripMenuItem menuHelp;
        private ToolStripMenuItem menuVersion;
        private Panel panelSource;
        private Label labelSource;
        private ComboBox comboBoxSource;
        private Button buttonRefSource;
        private Button buttonRun;
        private ListView listViewCond;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderKeyword;
        private ColumnHeader columnHeaderFolder;
        private ColumnHeader columnHeaderSource;
        private System.Windows.Forms.Timer timerCycle;
    }
}
