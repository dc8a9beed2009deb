/*
 * Runs whole sorts through the main window on real temporary folders. Each test calls Ui.Reset,
 * writes sample files, stores rules with Condition and source folders with UseSource, and only
 * then builds FormMain, because the window fills its list from the stored rules. Sort calls a
 * private handler, pumps messages until the result window reports it is done, and returns that
 * window's rows as string arrays. The assertions then check which files moved, the row texts and
 * the history entries.
 */
using ClassiNy2.Config;
using ClassiNy2.Models;

namespace ClassiNy2.Tests;

public class SortTests
{
    /// <summary>
    /// Builds the rule through the same validate-and-convert path an imported row takes. Without
    /// ownSource the rule searches only the main source folder; with it, the rule searches that
    /// folder and its subfolders. The rule is returned so a test can change it, but after a change
    /// the test must call DumpCondList again to store it.
    /// </summary>
    internal static ConditionEditData Condition(string name, string keyword, string dest, string ownSource = null)
    {
        var d = FormMain.ConvertImportRowToCondition(FormMain.ValidateImportRow(new ImportRow
        {
            ChkBox = true, SetName = name, Keyword = keyword, DestFolder = dest,
            MainFolder = ownSource == null, SrcFolder = ownSource, SubFolder = ownSource != null,
            IgnoreCase = true, TimeStampPattern = "332123212"
        }));
        FormMain.CondList.Add(d);
        FormMain.DumpCondList();    // the rule store that the main window starts from
        return d;
    }

    /// <summary>
    /// The folder is added to the list and made the current one, so calling this twice leaves the
    /// second folder current while both stay listed.
    /// </summary>
    internal static void UseSource(string folder)
    {
        ConfigManager.Current.SourceFolders.Add(folder);
        ConfigManager.Current.SourceFolder = folder;
    }

    /// <summary>Runs a handler of the main window that opens a sort and waits until the sort has finished.</summary>
    internal static List<string[]> Sort(FormMain main, string handler = "MenuRun_Click")
    {
        Ui.Click(main, handler);
        // _classify is the result window the handler opened, and it is read again after every
        // click.
        var run = Ui.Field<FormClassify>(main, "_classify");
        // PumpUntil throws TimeoutException if the title has not started with the completion text
        // within 30 seconds.
        Ui.PumpUntil(() => run.Text.StartsWith("振り分け完了"));
        return Ui.Find<ListView>(run, "listView1").Items.Cast<ListViewItem>()
            .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToList();
    }

    [Fact]
    public void RunAllMovesTheMatchingFilesListsThemAndRecordsHistory()
    {
        // Only the top-level report file matches: photo.jpg lacks the keyword, and
        // sub/report_old.txt is in a subfolder, which a rule without its own source does not
        // search.
        string dir = Ui.Reset();
        string src = Path.Combine(dir, "src"), dst = Path.Combine(dir, "dst");
        Ui.Write(src, "report_2024.txt");
        Ui.Write(src, "photo.jpg");
        Ui.Write(src, "sub/report_old.txt");
        Condition("報告", "report", dst);
        UseSource(src);
        using var main = new FormMain();
        main.Show();

        var rows = Sort(main);
        Assert.True(File.Exists(Path.Combine(dst, "report_2024.txt")));
        Assert.True(File.Exists(Path.Combine(src, "photo.jpg")));
        Assert.True(File.Exists(Path.Combine(src, "sub", "report_old.txt")));
        // Columns are condition name, file name, action and destination; only the first four are
        // compared.
        Assert.Equal(new[] { "報告", "report_2024.txt", "移動", dst }, rows.Single().Take(4));
        // The entry records the folder the file was found in and the name of the rule that moved
        // it.
        var h = HistoryManager.Load().Single();
        Assert.Equal(("report_2024.txt", src, dst, "報告"), (h.FileName, h.SrcFolder, h.DestFolder, h.SettingName));
    }

    [Fact]
    public void ASingleConditionRunsAloneWithItsOwnSourceAndSubfolders()
    {
        string dir = Ui.Reset();
        string src = Path.Combine(dir, "src"), dst = Path.Combine(dir, "dst");
        Ui.Write(src, "report_2024.txt");
        Ui.Write(src, "photo.jpg");
        Ui.Write(src, "sub/report_old.txt");
        Condition("写真", "photo", Path.Combine(dir, "photos"));
        Condition("報告", "report", dst, ownSource: src);
        using var main = new FormMain();
        main.Show();
        // Index 1 selects the second rule, which has its own source with subfolders; the first
        // rule does not run, so photo.jpg stays where it is.
        Ui.Find<ListView>(main, "listViewCond").Items[1].Selected = true;

        var rows = Sort(main, "MenuRunSelected_Click");
        // Both report files match, and the one from sub lands directly in dst, not in a copied
        // subfolder.
        Assert.Equal(2, rows.Count);
        Assert.True(File.Exists(Path.Combine(dst, "report_2024.txt")));
        Assert.True(File.Exists(Path.Combine(dst, "report_old.txt")));
        Assert.True(File.Exists(Path.Combine(src, "photo.jpg")));
    }

    [Fact]
    public void EachPeriodicTickRunsWhileTheLastResultIsStillOpen()
    {
        string dir = Ui.Reset();
        string src = Path.Combine(dir, "src");
        Ui.Write(src, "report_1.txt");
        Condition("報告", "report", Path.Combine(dir, "dst"));
        UseSource(src);
        using var main = new FormMain();
        main.Show();

        // The first tick moves report_1.txt, so the only row of the second tick is the file
        // written between the two ticks.
        Sort(main, "TimerCycle_Tick");
        Ui.Write(src, "report_2.txt");
        Assert.Equal("report_2.txt", Sort(main, "TimerCycle_Tick").Single()[1]);
    }

    [Fact]
    public void ADestinationThatCannotBeMadeShowsAFailureAndTheRunGoesOn()
    {
        string dir = Ui.Reset();
        string src = Path.Combine(dir, "src");
        Ui.Write(src, "report_2024.txt");
        Ui.Write(src, "photo.jpg");
        // Because blocker.txt is a plain file, no folder path beneath it can be created.
        string blocker = Ui.Write(dir, "blocker.txt");
        // This rule's own source folder does not exist, which is a second way for a rule to fail.
        Condition("元なし", "report", Path.Combine(dir, "out"), ownSource: Path.Combine(dir, "missing"));
        Condition("壊れ", "report", Path.Combine(blocker, "sub"));
        Condition("写真", "photo", Path.Combine(dir, "photos"));
        UseSource(src);
        using var main = new FormMain();
        main.Show();

        var rows = Sort(main);
        // Column 2 holds the action, and report_2024.txt stays in src because both failing rules
        // targeted it.
        Assert.StartsWith("処理失敗", rows.Single(r => r[0] == "元なし")[2]);
        Assert.StartsWith("処理失敗", rows.Single(r => r[0] == "壊れ")[2]);
        Assert.Equal("移動", rows.Single(r => r[0] == "写真")[2]);
        Assert.True(File.Exists(Path.Combine(src, "report_2024.txt")));
        Assert.True(File.Exists(Path.Combine(dir, "photos", "photo.jpg")));
    }

    [Fact]
    public void ADestinationBesideTheSourceIsNoChildAndANoHistoryConditionLeavesOtherEntries()
    {
        string dir = Ui.Reset();
        // dst starts with the same characters as src but lies beside it, and the report must still
        // be moved there.
        string src = Path.Combine(dir, "src"), dst = Path.Combine(dir, "src_sorted");
        Ui.Write(src, "report_2024.txt");
        Ui.Write(src, "data.dat");
        Condition("報告", "report", dst);
        Condition("履歴なし", "data", Path.Combine(dir, "data")).NoHistory = true;
        FormMain.DumpCondList();
        UseSource(src);
        // Slot 0 of the extension change turns .dat into .bin during the move, which is why
        // data.bin is expected.
        ConfigManager.Current.ExtBefore[0] = "dat";
        ConfigManager.Current.ExtAfter[0] = "bin";
        using var main = new FormMain();
        main.Show();

        Sort(main);
        Assert.True(File.Exists(Path.Combine(dst, "report_2024.txt")));
        Assert.True(File.Exists(Path.Combine(dir, "data", "data.bin")));
        // The NoHistory rule adds no entry, and the report's entry is still there.
        var h = HistoryManager.Load().Single();
        Assert.Equal(("report_2024.txt", dst), (h.FileName, h.DestFolder));
    }

    [Fact]
    public void FoldersMergeIntoExistingOnesKeepWhatWasLeftAndAreRecordedOnce()
    {
        string dir = Ui.Reset();
        string srcA = Path.Combine(dir, "a"), srcB = Path.Combine(dir, "b"), dst = Path.Combine(dir, "dst");
        Ui.Write(srcA, "proj1/x.txt");
        Ui.Write(srcA, "proj1/.keep");
        Ui.Write(srcB, "proj2/y.txt");
        // dst already has a proj1 folder, so proj1 from a is merged into it rather than moved
        // beside it.
        Ui.Write(dst, "proj1/old.txt");
        Condition("フォルダ", "proj", dst).FolderOnly = true;
        FormMain.DumpCondList();
        UseSource(srcA);
        UseSource(srcB);
        ConfigManager.Current.SameName1 = 2;   // overwrite
        using var main = new FormMain();
        main.Show();

        Sort(main);
        Assert.Equal(new[] { "old.txt", "x.txt" }, Directory.GetFiles(Path.Combine(dst, "proj1")).Select(Path.GetFileName).OrderBy(n => n));
        Assert.True(File.Exists(Path.Combine(srcA, "proj1", ".keep")));   // a hidden file is not merged, so its folder stays
        Assert.True(File.Exists(Path.Combine(dst, "proj2", "y.txt")));
        // History holds one entry per moved folder, not one per file inside it.
        Assert.Equal(new[] { "proj1", "proj2" }, HistoryManager.Load().Select(h => h.FileName));
    }

    [Fact]
    public void TheChosenSourceFolderAndWindowStateComeBackAfterRestarts()
    {
        string dir = Ui.Reset();
        // Settings are saved to ClassiNy.ini beside the program, and Reset deletes that file.
        string ini = Path.Combine(Application.StartupPath, "ClassiNy.ini");
        ConfigManager.Current.SourceFolders.AddRange(new[] { "/a", "/b" });
        ConfigManager.Current.SourceFolder = "/a";
        ConfigManager.Current.HwndTop = true;
        using (var main = new FormMain())
        {
            main.Show();
            Assert.True(main.TopMost);
            var combo = Ui.Find<ComboBox>(main, "comboBoxSource");
            combo.SelectedIndex = 1;
            // Committing index 1 makes /b current and, as the final checks show, moves it to the
            // front of the list.
            Ui.Click(main, "ComboBoxSource_SelectionChangeCommitted");
            main.Bounds = new Rectangle(30, 40, 500, 300);
            Ui.Find<ListView>(main, "listViewCond").Columns[1].Width = 222;
            main.Close();
        }
        // Each restart loads what the previous window saved, so the bounds must survive two rounds
        // of loading and saving.
        for (int restart = 0; restart < 2; restart++)
        {
            ConfigManager.Load(ini);
            using var main = new FormMain();
            main.Show();
            Assert.Equal(new Rectangle(30, 40, 500, 300), main.Bounds);
            main.Close();
        }
        ConfigManager.Load(ini);
        Assert.Equal(new[] { "/b", "/a" }, ConfigManager.Current.SourceFolders);
        Assert.Equal("/b", ConfigManager.Current.SourceFolder);
        Assert.Equal(222, ConfigManager.Current.ListWidth[1]);
    }
}
