/*
 * Checks that settings written to the ini file come back when it is loaded again, and that the
 * main window builds its condition list from the stored rules rather than from the in-memory list.
 */
using ClassiNy2.Config;

namespace ClassiNy2.Tests;

public class StartTests
{
    [Fact]
    public void SavedSettingsComeBackAtTheNextLoad()
    {
        string dir = Ui.Reset();
        string ini = Path.Combine(dir, "ClassiNy.ini");
        var cfg = ConfigManager.Current;
        cfg.SourceFolders.AddRange(new[] { "/data/振り分け元", "/data/二つ目" });
        cfg.SourceFolder = "/data/振り分け元";
        cfg.NgKeyword = "tmp 仮";
        cfg.CycleExec = true;
        cfg.CycleExecTime = 15;
        cfg.SameName0 = 2;
        cfg.ExtBefore[0] = "jpeg";
        cfg.ExtAfter[0] = "jpg";
        cfg.ListWidth[2] = 333;
        Assert.True(ConfigManager.Save(ini));

        ConfigManager.Load(ini);
        // Current is fetched again after Load so that the checks read the values just loaded.
        cfg = ConfigManager.Current;
        Assert.Equal(new[] { "/data/振り分け元", "/data/二つ目" }, cfg.SourceFolders);
        Assert.Equal("/data/振り分け元", cfg.SourceFolder);
        Assert.Equal("tmp 仮", cfg.NgKeyword);
        Assert.True(cfg.CycleExec);
        Assert.Equal(15, cfg.CycleExecTime);
        Assert.Equal(2, cfg.SameName0);
        Assert.Equal(("jpeg", "jpg"), (cfg.ExtBefore[0], cfg.ExtAfter[0]));
        Assert.Equal(333, cfg.ListWidth[2]);
        Assert.True(cfg.DustBox);   // a key that was never written keeps its default
    }

    [Fact]
    public void TheMainWindowShowsTheConditionsOfTheRuleStore()
    {
        Ui.Reset();
        // An empty imported row gives a rule with default values, which the test then fills in.
        var d = FormMain.ConvertImportRowToCondition(FormMain.ValidateImportRow(new Models.ImportRow()));
        d.SetName = "報告書";
        d.Keyword = "report /old";
        d.Folder = "/data/先";
        d.UseSourceFolder = true;
        d.SourceFolder = "/data/元";
        d.Size1.Enabled = true;
        d.Size1.Size = 42;
        FormMain.CondList.Add(d);
        FormMain.DumpCondList();
        // With the in-memory list cleared, the new window can only get its row from the store.
        FormMain.CondList.Clear();

        using var main = new FormMain();
        var item = Ui.Find<ListView>(main, "listViewCond").Items.Cast<ListViewItem>().Single();
        // The part of the keyword after the slash is an exclusion: the list marks it with 【除外】,
        // and ExcludeKeywords holds it without the slash.
        Assert.Equal(new[] { "報告書", "report 【除外】old", "/data/先", "/data/元" },
            item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
        var back = FormMain.CondList.Single();
        // The size filter is not shown in the list, so this checks that hidden fields also come
        // back.
        Assert.Equal((true, 42), (back.Size1.Enabled, back.Size1.Size));
        Assert.Equal(new[] { "old" }, back.ExcludeKeywords);
    }
}
