namespace ClassiNy2
{
	partial class FormProgressDialog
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
			progressBar1 = new ProgressBar();
			lblCurrent = new Label();
			btnCancel = new Button();
			SuspendLayout();
			// 
			// progressBar1
			// 
			progressBar1.Dock = DockStyle.Top;
			progressBar1.Location = new Point(0, 0);
			progressBar1.Name = "progressBar1";
			progressBar1.Size = new Size(432, 18);
			progressBar1.TabIndex = 0;
			// 
			// lblCurrent
			// 
			lblCurrent.Location = new Point(13, 29);
			lblCurrent.Name = "lblCurrent";
			lblCurrent.Size = new Size(406, 19);
			lblCurrent.TabIndex = 1;
			lblCurrent.Text = "逆移動";
			lblCurrent.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// btnCancel
			// 
			btnCancel.Dock = DockStyle.Bottom;
			btnCancel.Location = new Point(0, 64);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(432, 31);
			btnCancel.TabIndex = 2;
			btnCancel.Text = "キャンセル";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += btnCancel_Click;
			// 
			// FormProgressDialog
			// 
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(432, 95);
			ControlBox = false;
			Controls.Add(btnCancel);
			Controls.Add(lblCurrent);
			Controls.Add(progressBar1);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Name = "FormProgressDialog";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "振り分け元への逆移動";
			Shown += FormProgressDialog_Shown;
			ResumeLayout(false);
		}

		#endregion

		private ProgressBar progressBar1;
		private Label lblCurrent;
		private Button btnCancel;
	}
}
