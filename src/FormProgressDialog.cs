/*
 * Moves the items of a history list back from their destination folder to their source folder on a
 * worker thread while the dialog shows progress. When the form is shown, the progress bar is sized
 * to the item count and RunReverseMove runs via Task.Run. For each item, RunReverseMove reports to
 * the UI through Invoke and calls DoReverseMove, which buffers one result record per attempted
 * item in the shared HistoryManager.TempHistoryList. The cancel button signals the token that is
 * checked before each item, and the finally block writes the buffered records to history in one
 * append.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ClassiNy2
{
	public partial class FormProgressDialog : Form
	{
		readonly List<HistoryManager.HistoryItem> _items;
		/// <summary>
		/// Shared by the cancel button and the worker; it is cancelled at most once and never
		/// reset.
		/// </summary>
		CancellationTokenSource _cts = new();

		public FormProgressDialog(List<HistoryManager.HistoryItem> items)
		{
			InitializeComponent();
			_items = items;
		}

		async void FormProgressDialog_Shown(object? sender, EventArgs e)
		{
			progressBar1.Minimum = 0;
			// Maximum equals the item count, so the one Value++ per item in RunReverseMove reaches
			// Maximum exactly at the end; three items step 1, 2, 3.
			progressBar1.Maximum = _items.Count;
			progressBar1.Value = 0;

			try
			{
				// Running off the UI thread keeps the dialog responsive; the
				// OperationCanceledException from ThrowIfCancellationRequested comes back through
				// this await.
				await Task.Run(() => RunReverseMove(_cts.Token));

				lblCurrent.Text = "逆移動が完了しました。";
			}
			catch (OperationCanceledException)
			{
				lblCurrent.Text = "キャンセルされました。";
			}
			finally
			{
				// 作業完了したら HistListに一つにまとめて追加
				if (HistoryManager.TempHistoryList.Count > 0)
				{
					// The finally also runs after cancellation, so records for items already
					// processed before the stop are still saved, then the shared buffer is
					// emptied.
					HistoryManager.AppendRange(HistoryManager.TempHistoryList);
					HistoryManager.TempHistoryList.Clear();
				}
				// btnCancel_Click checks this caption to decide whether to close or to cancel.
				btnCancel.Text = "閉じる";
				btnCancel.Enabled = true;
			}
		}


		/* “逆移動履歴”画面で右クリックで出せる
		 ・過去振り分け実行
			いつどんな設定を実行したか分からなくても、逆移動履歴の記録を元に逆移動できます。
		→ ＜振り分け実行＞タブ側の [実行] ボタンとは無関係に、”逆移動履歴”中のファイルを、ファイル名だけ“逆”振り分けします。
		 */
		void RunReverseMove(CancellationToken token)
		{
			foreach (var h in _items)
			{
				// Cancellation is checked only between items, so an item whose move has started
				// always finishes.
				token.ThrowIfCancellationRequested();

				string fullPath = Path.Combine(h.DestFolder, h.FileName);
				// A missing item still advances the progress bar but is skipped below and leaves
				// no history record.
				bool exists = File.Exists(fullPath) || Directory.Exists(fullPath);

				// Invoke blocks the worker until the UI thread has applied the update, because
				// controls may be touched only on that thread.
				Invoke(new Action(() =>
				{
					// ProgressBar表示更新
					lblCurrent.Text = exists
						? "移動中: " + h.FileName
						: "存在しません: " + h.FileName;

					progressBar1.Value++;
				}));

				// ファイルが残ってる場合のみ実行
				if (!exists)
					continue;

				DoReverseMove(h);

				System.Threading.Thread.Sleep(30);
			}
		}


		private void btnCancel_Click(object? sender, EventArgs e)
		{
			// The caption is the only state telling a finished run from a running one.
			if (btnCancel.Text == "閉じる")
			{
				Close();
				return;
			}

			btnCancel.Enabled = false;
			btnCancel.Text = "停止中...";
			// The button is disabled first so a second click cannot arrive while the worker winds
			// down.
			_cts.Cancel();
		}



		/// <summary>
		/// 逆移動の整理と実行
		/// </summary>
		/// <param name="h"></param>
		void DoReverseMove(HistoryManager.HistoryItem h)
		{
			// コピーはここでスキップ（または履歴だけ残す）
			if (h.Process.Contains("コピー"))
			{
				// A copy left the original in place, so nothing is moved; only a skip record is
				// buffered, with the folders swapped like a real reverse move.
				HistoryManager.TempHistoryList.Add(new HistoryManager.HistoryItem
				{
					Time = DateTime.Now,
					Process = FormClassify.ProcessIconHelper.AddIcon("逆移動スキップ（コピーのため）"),
					FileName = h.FileName,
					SrcFolder = h.DestFolder,
					DestFolder = h.SrcFolder,
					SettingName = h.SettingName
				});
				return;
			}

			// The item now lives in DestFolder, and SrcFolder is where it goes back to.
			string srcPath = Path.Combine(h.DestFolder, h.FileName);
			string dstPath = Path.Combine(h.SrcFolder, h.FileName);

			// フォルダ移動時は Microsoft.VisualBasic.Devices.Computer は使わずあくまでSystem.IOで実装する。
			bool isDirectory = Directory.Exists(srcPath) || h.Process.Contains("フォルダ");

			// The label combines the folder check with whether the original process was a rename;
			// for example, a folder with a rename gives フォルダ逆移動（リネーム）.
			string resultKind;
			if (isDirectory)
			{
				resultKind = h.Process.Contains("リネーム")
					? "フォルダ逆移動（リネーム）"
					: "フォルダ逆移動";
			}
			else
			{
				resultKind = h.Process.Contains("リネーム")
					? "逆移動（リネーム）"
					: "逆移動";
			}

			// 振り分け先が無くなっている場合の対応
			if (!Directory.Exists(h.SrcFolder))
			{
				// Recreates the original folder if it was removed, so the copy or move has a
				// parent to land in.
				Directory.CreateDirectory(h.SrcFolder);
			}

			// 逆移動
			bool ok = false;
			try
			{
				// 同一ドライブならMove、別ならCopy→Delete
				if (Path.GetPathRoot(srcPath) != Path.GetPathRoot(dstPath))
				{
					// Directory.Move cannot cross volumes, so across roots the data is copied and
					// the source deleted. File.Copy with false throws if the target exists, which
					// ends in a 逆移動失敗 record; so does a folder that kept some of its files.
					if (isDirectory)
					{
						// When CopyDirectory reports a skipped file, the throw bypasses
						// Directory.Delete, so the source folder stays intact.
						if (!CopyDirectory(srcPath, dstPath))
							throw new IOException("（同名ファイルあり）");
						Directory.Delete(srcPath, true);
					}
					else
					{
						File.Copy(srcPath, dstPath, false);
						File.Delete(srcPath);
					}

					ok = true;
				}
				else
				{
					// On the same root an existing target is deleted first, so the moved item
					// replaces it. A target that is the item itself is kept.
					if (isDirectory)
					{
						if (Directory.Exists(dstPath) && dstPath != srcPath) Directory.Delete(dstPath, true);
						Directory.Move(srcPath, dstPath);
					}
					else
					{
						if (File.Exists(dstPath) && dstPath != srcPath)
						{
							File.Delete(dstPath);
						}
						File.Move(srcPath, dstPath);
					}

					ok = true;
				}
			}
			catch
			{
				// Any exception becomes a 逆移動失敗 record instead of stopping the loop over the
				// remaining items.
				ok = false;
			}
			// 逆移動した実績をTempHistoryListへ記録（後でListに追加）
			HistoryManager.TempHistoryList.Add(
			    new HistoryManager.HistoryItem
			    {
				    Time = DateTime.Now,
				    Process = ok
					? FormClassify.ProcessIconHelper.AddIcon(resultKind)
					: FormClassify.ProcessIconHelper.AddIcon("逆移動失敗"),
				    FileName = h.FileName,
				    // Src/Destは逆
				    SrcFolder = h.DestFolder,
				    DestFolder = h.SrcFolder,
				    SettingName = h.SettingName
			    }
			);
		}

		// サブフォルダ対応。すべてのファイルをコピーできたときだけ true
		static bool CopyDirectory(string srcDir, string dstDir)
		{
			// A missing source counts as success because there is nothing to copy.
			if (!Directory.Exists(srcDir)) return true;
			if (!Directory.Exists(dstDir)) Directory.CreateDirectory(dstDir);
			bool all = true;
			// フォルダの属性をコピー
			File.SetAttributes(dstDir, File.GetAttributes(srcDir));
			// ファイルをコピー
			foreach (var file in Directory.GetFiles(srcDir))
			{
				var name = Path.GetFileName(file);
				var dstFile = Path.Combine(dstDir, name);
				// Existing target files are never overwritten; each one clears the flag, but the
				// other files are still copied.
				if (!File.Exists(dstFile))
					File.Copy(file, dstFile, false);
				else
					all = false;
			}
			// サブフォルダ
			foreach (var dir in Directory.GetDirectories(srcDir))
			{
				var name = Path.GetFileName(dir);
				var dstSub = Path.Combine(dstDir, name);
				// With &=, one failing subfolder makes the whole result false, while its siblings
				// are still copied.
				all &= CopyDirectory(dir, dstSub);
			}
			return all;

		}
	}
}
