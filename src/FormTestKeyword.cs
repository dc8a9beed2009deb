/*
 * Runs the keyword matcher tests and lists one result per row. The constructor creates five detail
 * columns. Each click clears the list, runs all tests, and adds a row colored green for OK or red
 * for NG, with label, file, keyword and message filling the remaining columns in order.
 */
using System;
using System.Windows.Forms;

using System.IO;

namespace ClassiNy2
{
	public partial class FormTestKeyword : Form
	{
		public FormTestKeyword()
		{
			InitializeComponent();
			InitListView();
		}

		void InitListView()
		{
			listView1.View = View.Details;
			listView1.FullRowSelect = true;

			listView1.Columns.Add("結果", 60);
			listView1.Columns.Add("ラベル", 100);
			listView1.Columns.Add("fileName", 150);
			listView1.Columns.Add("keyword", 200);
			listView1.Columns.Add("詳細", 200);
		}

		private void btnRun_Click(object? sender, EventArgs e)
        {
            listView1.Items.Clear();

            var results = TestKeywordMatcher.RunAllTestsWithResult();

            foreach (var r in results)
            {
                var item = new ListViewItem(r.Passed ? "OK" : "NG");

                // 色（任意）
                if (!r.Passed)
                    item.ForeColor = System.Drawing.Color.Red;
                else
                    item.ForeColor = System.Drawing.Color.DarkGreen;

                // Sub-items fill columns in the order they are added, after the first column text,
                // so this order must match InitListView.
                item.SubItems.Add(r.Label);
                item.SubItems.Add(r.File);
                item.SubItems.Add(r.Keyword);
                item.SubItems.Add(r.Message);

                listView1.Items.Add(item);
            }
        }
    }
}
