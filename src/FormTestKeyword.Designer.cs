namespace ClassiNy2
{
	partial class FormTestKeyword
	{
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			btnRun = new Button();
			listView1 = new ListView();
			SuspendLayout();
			// 
			// btnRun
			// 
			btnRun.Location = new Point(12, 12);
			btnRun.Name = "btnRun";
			btnRun.Size = new Size(120, 40);
			btnRun.TabIndex = 0;
			btnRun.Text = "テスト実行";
			btnRun.UseVisualStyleBackColor = true;
			btnRun.Click += btnRun_Click;
			// 
			// listView1
			// 
			listView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			listView1.Location = new Point(12, 70);
			listView1.Name = "listView1";
			listView1.Size = new Size(760, 501);
			listView1.TabIndex = 1;
			listView1.UseCompatibleStateImageBehavior = false;
			// 
			// FormTestKeyword
			// 
			ClientSize = new Size(784, 583);
			Controls.Add(btnRun);
			Controls.Add(listView1);
			Name = "FormTestKeyword";
			Text = "検索エンジン テスト";
			ResumeLayout(false);
		}

		#endregion

		private Button btnRun;
		private ListView listView1;
	}
}
