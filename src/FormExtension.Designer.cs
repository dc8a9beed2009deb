namespace ClassiNy2
{
    partial class FormExtension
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
            labelBefore = new Label();
            textBoxBefore = new TextBox();
            labelAfter = new Label();
            textBoxAfter = new TextBox();
            buttonOk = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            // 
            // labelBefore
            // 
            labelBefore.AutoSize = true;
            labelBefore.Location = new Point(12, 15);
            labelBefore.Name = "labelBefore";
            labelBefore.Size = new Size(67, 15);
            labelBefore.TabIndex = 0;
            labelBefore.Text = "変更前拡張子";
            // 
            // textBoxBefore
            // 
            textBoxBefore.Location = new Point(100, 12);
            textBoxBefore.Name = "textBoxBefore";
            textBoxBefore.Size = new Size(150, 23);
            textBoxBefore.TabIndex = 1;
            // 
            // labelAfter
            // 
            labelAfter.AutoSize = true;
            labelAfter.Location = new Point(12, 47);
            labelAfter.Name = "labelAfter";
            labelAfter.Size = new Size(67, 15);
            labelAfter.TabIndex = 2;
            labelAfter.Text = "変更後拡張子";
            // 
            // textBoxAfter
            // 
            textBoxAfter.Location = new Point(100, 44);
            textBoxAfter.Name = "textBoxAfter";
            textBoxAfter.Size = new Size(150, 23);
            textBoxAfter.TabIndex = 3;
            // 
            // buttonOk
            // 
            buttonOk.Location = new Point(64, 82);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(90, 31);
            buttonOk.TabIndex = 4;
            buttonOk.Text = "OK";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += ButtonOk_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new Point(160, 82);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(90, 31);
            buttonCancel.TabIndex = 5;
            buttonCancel.Text = "キャンセル";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += ButtonCancel_Click;
            // 
            // FormExtension
            // 
            AcceptButton = buttonOk;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(264, 125);
            Controls.Add(labelBefore);
            Controls.Add(textBoxBefore);
            Controls.Add(labelAfter);
            Controls.Add(textBoxAfter);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormExtension";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "拡張子変更条件";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label labelBefore;
        private TextBox textBoxBefore;
        private Label labelAfter;
        private TextBox textBoxAfter;
        private Button buttonOk;
        private Button buttonCancel;
    }
}
