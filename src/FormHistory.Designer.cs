namespace ClassiNy2
{
    partial class FormHistory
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
            listViewHistory = new ListView();
            columnHeaderTime = new ColumnHeader();
            columnHeaderProcess = new ColumnHeader();
            columnHeaderFile = new ColumnHeader();
            columnHeaderSrc = new ColumnHeader();
            columnHeaderDest = new ColumnHeader();
            columnHeaderSetting = new ColumnHeader();
            contextMenuStrip1 = new ContextMenuStrip(components);
            menuReverseMove = new ToolStripMenuItem();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // listViewHistory
            // 
            listViewHistory.Columns.AddRange(new ColumnHeader[] { columnHeaderTime, columnHeaderProcess, columnHeaderFile, columnHeaderSrc, columnHeaderDest, columnHeaderSetting });
            listViewHistory.ContextMenuStrip = contextMenuStrip1;
            listViewHistory.Dock = DockStyle.Fill;
            listViewHistory.FullRowSelect = true;
            listViewHistory.GridLines = true;
            listViewHistory.HideSelection = false;
            listViewHistory.Location = new Point(0, 0);
            listViewHistory.Name = "listViewHistory";
            listViewHistory.Size = new Size(784, 361);
            listViewHistory.TabIndex = 0;
            listViewHistory.UseCompatibleStateImageBehavior = false;
            listViewHistory.View = View.Details;
            listViewHistory.DoubleClick += ListViewHistory_DoubleClick;
            // 
            // columnHeaderTime
            // 
            columnHeaderTime.Text = "日時";
            // 
            // columnHeaderProcess
            // 
            columnHeaderProcess.Text = "処理";
            // 
            // columnHeaderFile
            // 
            columnHeaderFile.Text = "ファイル名";
            // 
            // columnHeaderSrc
            // 
            columnHeaderSrc.Text = "振り分け元";
            // 
            // columnHeaderDest
            // 
            columnHeaderDest.Text = "振り分け先";
            // 
            // columnHeaderSetting
            // 
            columnHeaderSetting.Text = "条件名";
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { menuReverseMove });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(161, 26);
            // 
            // menuReverseMove
            // 
            menuReverseMove.Name = "menuReverseMove";
            menuReverseMove.Size = new Size(160, 22);
            menuReverseMove.Text = "過去振り分け実行";
            menuReverseMove.Click += MenuReverseMove_Click;
            // 
            // FormHistory
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(784, 361);
            Controls.Add(listViewHistory);
            Name = "FormHistory";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "逆移動履歴";
            FormClosing += FormHistory_FormClosing;
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private ListView listViewHistory;
        private ColumnHeader columnHeaderTime;
        private ColumnHeader columnHeaderProcess;
        private ColumnHeader columnHeaderFile;
        private ColumnHeader columnHeaderSrc;
        private ColumnHeader columnHeaderDest;
        private ColumnHeader columnHeaderSetting;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem menuReverseMove;
    }
}
