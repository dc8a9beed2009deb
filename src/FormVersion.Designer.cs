namespace ClassiNy2
{
	partial class FormVersion
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVersion));
			groupBox2 = new GroupBox();
			linkLabelCN2Web = new LinkLabel();
			label1 = new Label();
			linkLabelIcon8 = new LinkLabel();
			labelCopyright = new Label();
			labelVersion = new Label();
			pictureBox2 = new PictureBox();
			contextMenuStrip1 = new ContextMenuStrip(components);
			copyToolStripMenuItem = new ToolStripMenuItem();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
			contextMenuStrip1.SuspendLayout();
			SuspendLayout();
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(linkLabelCN2Web);
			groupBox2.Controls.Add(label1);
			groupBox2.Controls.Add(linkLabelIcon8);
			groupBox2.Controls.Add(labelCopyright);
			groupBox2.Controls.Add(labelVersion);
			groupBox2.Controls.Add(pictureBox2);
			groupBox2.Location = new Point(7, -2);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new Size(432, 160);
			groupBox2.TabIndex = 0;
			groupBox2.TabStop = false;
			// 
			// linkLabelCN2Web
			// 
			linkLabelCN2Web.AutoSize = true;
			linkLabelCN2Web.Location = new Point(94, 82);
			linkLabelCN2Web.Name = "linkLabelCN2Web";
			linkLabelCN2Web.Size = new Size(251, 15);
			linkLabelCN2Web.TabIndex = 11;
			linkLabelCN2Web.TabStop = true;
			linkLabelCN2Web.Text = "◆ ヘルプや作者への連絡は こちら の公式サイトから";
			linkLabelCN2Web.LinkClicked += linkLabelCN2Web_LinkClicked;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(94, 120);
			label1.Name = "label1";
			label1.Size = new Size(157, 15);
			label1.TabIndex = 6;
			label1.Text = "◆ アイコン素材をお借りしたのは";
			// 
			// linkLabelIcon8
			// 
			linkLabelIcon8.AutoSize = true;
			linkLabelIcon8.Location = new Point(248, 119);
			linkLabelIcon8.Name = "linkLabelIcon8";
			linkLabelIcon8.Size = new Size(99, 15);
			linkLabelIcon8.TabIndex = 7;
			linkLabelIcon8.TabStop = true;
			linkLabelIcon8.Text = "https://icons8.jp/";
			linkLabelIcon8.LinkClicked += LinkLabelIcon8_LinkClicked;
			// 
			// labelCopyright
			// 
			labelCopyright.AutoSize = true;
			labelCopyright.Location = new Point(94, 44);
			labelCopyright.Name = "labelCopyright";
			labelCopyright.Size = new Size(308, 15);
			labelCopyright.TabIndex = 1;
			labelCopyright.Text = "Copyright (C) 2003-2026 ixtetixヒキ弱 All Rights Reserved.";
			// 
			// labelVersion
			// 
			labelVersion.AutoSize = true;
			labelVersion.Location = new Point(94, 22);
			labelVersion.Name = "labelVersion";
			labelVersion.Size = new Size(143, 15);
			labelVersion.TabIndex = 0;
			labelVersion.Text = "ClassiNy2　　Version x.xx";
			// 
			// pictureBox2
			// 
			pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
			pictureBox2.Location = new Point(20, 17);
			pictureBox2.Name = "pictureBox2";
			pictureBox2.Size = new Size(52, 57);
			pictureBox2.TabIndex = 6;
			pictureBox2.TabStop = false;
			// 
			// contextMenuStrip1
			// 
			contextMenuStrip1.Items.AddRange(new ToolStripItem[] { copyToolStripMenuItem });
			contextMenuStrip1.Name = "contextMenuStrip1";
			contextMenuStrip1.Size = new Size(115, 26);
			contextMenuStrip1.Text = "コピー(&C)";
			// 
			// copyToolStripMenuItem
			// 
			copyToolStripMenuItem.Checked = true;
			copyToolStripMenuItem.CheckState = CheckState.Checked;
			copyToolStripMenuItem.Image = (Image)resources.GetObject("copyToolStripMenuItem.Image");
			copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			copyToolStripMenuItem.Size = new Size(114, 22);
			copyToolStripMenuItem.Text = "コピー(&C)";
			// 
			// FormVersion
			// 
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(446, 164);
			Controls.Add(groupBox2);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Icon = (Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormVersion";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "ClassiNy2 のバージョン情報";
			Load += FormVersion_Load;
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
			contextMenuStrip1.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label labelCopyright;
		private System.Windows.Forms.LinkLabel linkLabelIcon8;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.LinkLabel linkLabelCN2Web;
	}
}
