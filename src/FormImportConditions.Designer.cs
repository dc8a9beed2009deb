namespace ClassiNy2
{
    partial class FormImportConditions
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.GroupBoxImportMode = new System.Windows.Forms.GroupBox();
            this.rbInsertCursor = new System.Windows.Forms.RadioButton();
            this.rbInsertBottom = new System.Windows.Forms.RadioButton();
            this.rbInsertTop = new System.Windows.Forms.RadioButton();
            this.rbClearAndImport = new System.Windows.Forms.RadioButton();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonExec = new System.Windows.Forms.Button();
            this.labelKeyword = new System.Windows.Forms.Label();
            this.buttonUndo = new System.Windows.Forms.Button();
            this.buttonFileOpen = new System.Windows.Forms.Button();
            this.comboBoxImport = new System.Windows.Forms.ComboBox();
            this.GroupBoxImportMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(279, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "インポートファイルを指定し、[実行]ボタンを押してください。";
            // 
            // GroupBoxImportMode
            // 
            this.GroupBoxImportMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBoxImportMode.Controls.Add(this.rbInsertCursor);
            this.GroupBoxImportMode.Controls.Add(this.rbInsertBottom);
            this.GroupBoxImportMode.Controls.Add(this.rbInsertTop);
            this.GroupBoxImportMode.Controls.Add(this.rbClearAndImport);
            this.GroupBoxImportMode.Location = new System.Drawing.Point(12, 73);
            this.GroupBoxImportMode.Name = "GroupBoxImportMode";
            this.GroupBoxImportMode.Size = new System.Drawing.Size(570, 127);
            this.GroupBoxImportMode.TabIndex = 3;
            this.GroupBoxImportMode.TabStop = false;
            this.GroupBoxImportMode.Text = "インポート方法";
            // 
            // rbInsertCursor
            // 
            this.rbInsertCursor.AutoSize = true;
            this.rbInsertCursor.Location = new System.Drawing.Point(17, 97);
            this.rbInsertCursor.Name = "rbInsertCursor";
            this.rbInsertCursor.Size = new System.Drawing.Size(247, 19);
            this.rbInsertCursor.TabIndex = 3;
            this.rbInsertCursor.TabStop = true;
            this.rbInsertCursor.Text = "現在の振り分け条件の選択行に追加インポート";
            this.rbInsertCursor.UseVisualStyleBackColor = true;
            this.rbInsertCursor.CheckedChanged += new System.EventHandler(this.RadioChanged);
            // 
            // rbInsertBottom
            // 
            this.rbInsertBottom.AutoSize = true;
            this.rbInsertBottom.Location = new System.Drawing.Point(17, 72);
            this.rbInsertBottom.Name = "rbInsertBottom";
            this.rbInsertBottom.Size = new System.Drawing.Size(247, 19);
            this.rbInsertBottom.TabIndex = 2;
            this.rbInsertBottom.TabStop = true;
            this.rbInsertBottom.Text = "現在の振り分け条件の最後尾に追加インポート";
            this.rbInsertBottom.UseVisualStyleBackColor = true;
            this.rbInsertBottom.CheckedChanged += new System.EventHandler(this.RadioChanged);
            // 
            // rbInsertTop
            // 
            this.rbInsertTop.AutoSize = true;
            this.rbInsertTop.Location = new System.Drawing.Point(17, 47);
            this.rbInsertTop.Name = "rbInsertTop";
            this.rbInsertTop.Size = new System.Drawing.Size(235, 19);
            this.rbInsertTop.TabIndex = 1;
            this.rbInsertTop.TabStop = true;
            this.rbInsertTop.Text = "現在の振り分け条件の先頭に追加インポート";
            this.rbInsertTop.UseVisualStyleBackColor = true;
            this.rbInsertTop.CheckedChanged += new System.EventHandler(this.RadioChanged);
            // 
            // rbClearAndImport
            // 
            this.rbClearAndImport.AutoSize = true;
            this.rbClearAndImport.Location = new System.Drawing.Point(17, 22);
            this.rbClearAndImport.Name = "rbClearAndImport";
            this.rbClearAndImport.Size = new System.Drawing.Size(220, 19);
            this.rbClearAndImport.TabIndex = 0;
            this.rbClearAndImport.TabStop = true;
            this.rbClearAndImport.Text = "現在の振り分け条件をクリアしてインポート";
            this.rbClearAndImport.UseVisualStyleBackColor = true;
            this.rbClearAndImport.CheckedChanged += new System.EventHandler(this.RadioChanged);
            // 
            // buttonImport
            // 
            this.buttonImport.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonImport.Location = new System.Drawing.Point(535, 32);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(49, 23);
            this.buttonImport.TabIndex = 2;
            this.buttonImport.Text = "参照...";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.ButtonImport_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(494, 214);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(90, 31);
            this.buttonClose.TabIndex = 7;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // buttonExec
            // 
            this.buttonExec.Location = new System.Drawing.Point(400, 214);
            this.buttonExec.Name = "buttonExec";
            this.buttonExec.Size = new System.Drawing.Size(90, 31);
            this.buttonExec.TabIndex = 6;
            this.buttonExec.Text = "実行";
            this.buttonExec.UseVisualStyleBackColor = true;
            this.buttonExec.Click += new System.EventHandler(this.ButtonExec_Click);
            // 
            // labelKeyword
            // 
            this.labelKeyword.AutoSize = true;
            this.labelKeyword.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelKeyword.ForeColor = System.Drawing.Color.DarkGreen;
            this.labelKeyword.Location = new System.Drawing.Point(105, -109);
            this.labelKeyword.Name = "labelKeyword";
            this.labelKeyword.Size = new System.Drawing.Size(98, 17);
            this.labelKeyword.TabIndex = 19;
            this.labelKeyword.Text = "振り分けキーワード";
            // 
            // buttonUndo
            // 
            this.buttonUndo.Location = new System.Drawing.Point(106, 214);
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.Size = new System.Drawing.Size(90, 31);
            this.buttonUndo.TabIndex = 5;
            this.buttonUndo.Text = "元に戻す";
            this.buttonUndo.UseVisualStyleBackColor = true;
            this.buttonUndo.Visible = false;
            // 
            // buttonFileOpen
            // 
            this.buttonFileOpen.Location = new System.Drawing.Point(12, 214);
            this.buttonFileOpen.Name = "buttonFileOpen";
            this.buttonFileOpen.Size = new System.Drawing.Size(90, 31);
            this.buttonFileOpen.TabIndex = 4;
            this.buttonFileOpen.Text = "ファイルを開く";
            this.buttonFileOpen.UseVisualStyleBackColor = true;
            this.buttonFileOpen.Click += new System.EventHandler(this.ButtonFileOpen_Click);
            // 
            // comboBoxImport
            // 
            this.comboBoxImport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxImport.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F);
            this.comboBoxImport.FormattingEnabled = true;
            this.comboBoxImport.Location = new System.Drawing.Point(12, 35);
            this.comboBoxImport.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBoxImport.Name = "comboBoxImport";
            this.comboBoxImport.Size = new System.Drawing.Size(517, 20);
            this.comboBoxImport.TabIndex = 1;
            // 
            // FormImportConditions
            // 
            this.AcceptButton = this.buttonExec;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(593, 256);
            this.Controls.Add(this.comboBoxImport);
            this.Controls.Add(this.buttonUndo);
            this.Controls.Add(this.buttonFileOpen);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonExec);
            this.Controls.Add(this.labelKeyword);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.GroupBoxImportMode);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormImportConditions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "振り分け条件インポート";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormImportConditions_FormClosing);
            this.Load += new System.EventHandler(this.FormImport_Load);
            this.GroupBoxImportMode.ResumeLayout(false);
            this.GroupBoxImportMode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox GroupBoxImportMode;
        private System.Windows.Forms.RadioButton rbInsertCursor;
        private System.Windows.Forms.RadioButton rbInsertBottom;
        private System.Windows.Forms.RadioButton rbInsertTop;
        private System.Windows.Forms.RadioButton rbClearAndImport;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonExec;
        private System.Windows.Forms.Label labelKeyword;
        private System.Windows.Forms.Button buttonUndo;
        private System.Windows.Forms.Button buttonFileOpen;
        private System.Windows.Forms.ComboBox comboBoxImport;
    }
}
