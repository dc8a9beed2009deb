/*
 * Edits one before/after extension pair in place: the constructor copies the item's values into
 * the two text boxes, and OK writes the trimmed text back into that same object. The caller
 * therefore sees the change through its own reference. Cancel closes the modal dialog without
 * setting DialogResult, so ShowDialog returns Cancel and the item is untouched.
 */
using System;
using System.Windows.Forms;

namespace ClassiNy2
{
    /// <summary>
    /// 拡張子変更条件（変更前 → 変更後）の追加・編集ダイアログ。
    /// OK で渡された項目の Before と After を書き換え、DialogResult.OK を返す。
    /// </summary>
    public partial class FormExtension : Form
    {
        /// <summary>拡張子変更条件 1 件</summary>
        public class ExtChangeItem
        {
            public string Before { get; set; } = "";
            public string After { get; set; } = "";
        }

        private readonly ExtChangeItem _item;

        public FormExtension(ExtChangeItem item)
        {
            InitializeComponent();
            _item = item;
            textBoxBefore.Text = item.Before;
            textBoxAfter.Text = item.After;
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only before extension keeps the dialog open, with focus on
            // that box, because DialogResult stays None.
            if (textBoxBefore.Text.Trim() == "")
            {
                MessageBox.Show("変更前拡張子が設定されていません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxBefore.Focus();
                DialogResult = DialogResult.None;
                return;
            }

            _item.Before = textBoxBefore.Text.Trim();
            _item.After = textBoxAfter.Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
