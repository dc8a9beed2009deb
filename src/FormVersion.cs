using System;
using System.Diagnostics;
using System.Windows.Forms;


namespace ClassiNy2
{
	public partial class FormVersion : Form
	{
		public FormVersion()
		{
			InitializeComponent();
		}

		private void FormVersion_Load(object? sender, EventArgs e)
		{
			// このプログラムのバージョン
			FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(System.Windows.Forms.Application.ExecutablePath);
			
			// バージョン
			labelVersion.Text = "ClassiNy2    Version " + fileVersion.ProductVersion;
			// コピーライト
			labelCopyright.Text = fileVersion.LegalCopyright + "  All Rights Reserved.";
			
			var linkText = "こちら";

			// "・ヘルプや作者への連絡は 「こちら」 の公式サイトから";
			// のようなテキストで、“こちら”だけをリンク設定 入力済
			int start = linkLabelCN2Web.Text.IndexOf(linkText);
			// The link covers only these characters, starting where IndexOf finds them in the
			// label text.
			int length = linkText.Length;

			linkLabelCN2Web.Links.Add(
				start,
				length,
				"https://docs.example/ClassiNy2");
		}

		private void LinkLabelIcon8_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
		{
			// The label's displayed text is itself the address that gets opened.
			var psi = new ProcessStartInfo
			{
				FileName = linkLabelIcon8.Text,
				UseShellExecute = true
			};
			Process.Start(psi);
		}

		private void linkLabelCN2Web_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
		{
			// Only non-empty string link data is opened; any other link is ignored.
			if (e.Link.LinkData is string url && !string.IsNullOrEmpty(url))
			{
				var psi = new ProcessStartInfo
				{
					FileName = url,
					UseShellExecute = true
				};
				Process.Start(psi);
			}
		}

	}
}
