using ClassiNy2.Config;
using static ClassiNy2.Tests.SortTests;

namespace ClassiNy2.Tests;

public class HistoryTests
{
    static (FormMain main, string src, string dst) SortTwo(string dir, params string[] names)
    {
        string src = Path.Combine(dir, "src"), dst = Path.Combine(dir, "dst");
        foreach (var name in names)
            Ui.Write(src, name);
        Condition("移動", "*", dst);
        UseSource(src);
        var main = new FormMain();
        main.Show();
        Sort(main);
        return (main, src, dst);
    }

    [Fact]
    public void SelectedEntriesMoveBackAndAMissingOneIsPassedOver()
    {
        string dir = Ui.Reset();
        var (main, src, dst) = SortTwo(dir, "a.txt", "b.txt");
        File.Delete(Path.Combine(dst, "b.txt"));
        string done = null;
        using var history = new FormHistory();
        history.Show();
        var list = Ui.Find<ListView>(history, "listViewHistory");
        Assert.Equal(2, list.Items.Count);
        foreach (ListViewItem item in list.Items)
            item.Selected = true;

        Ui.Answer(f =>
        {
            if (f is not FormProgressDialog || Ui.Find<Button>(f, "btnCancel").Text != "閉じる")
                return false;
            done = Ui.Find<Label>(f, "lblCurrent").Text;
            Ui.Press(Ui.Find<Button>(f, "btnCancel"));
            return true;
        });
        Ui.Click(history, "MenuReverseMove_Click");

        Assert.Equal("逆移動が完了しました。", done);
        Assert.True(File.Exists(Path.Combine(src, "a.txt")));
        Assert.False(File.Exists(Path.Combine(src, "b.txt")));
        Assert.Equal("⏪逆移動", list.Items[0].SubItems[1].Text);   // the list is read again, newest first
        Assert.Equal(3, list.Items.Count);
        main.Dispose();
    }

    [Fact]
    public void AnOverwriteWithAnExtensionChangeMovesBackWhole()
    {
        string dir = Ui.Reset();
        Ui.Write(Path.Combine(dir, "dst"), "a.dat", "old");
        ConfigManager.Current.SameName0 = 2;   // overwrite
        ConfigManager.Current.ExtBefore[0] = "dat";
        ConfigManager.Current.ExtAfter[0] = "bin";
        var (main, src, _) = SortTwo(dir, "a.dat");
        using var history = new FormHistory();
        history.Show();
        foreach (ListViewItem item in Ui.Find<ListView>(history, "listViewHistory").Items)
            item.Selected = true;

        Ui.Answer(f => f is FormProgressDialog && Ui.Find<Button>(f, "btnCancel").Text == "閉じる" && Ui.Press(Ui.Find<Button>(f, "btnCancel")));
        Ui.Click(history, "MenuReverseMove_Click");
        Assert.Equal("x", File.ReadAllText(Path.Combine(src, "a.bin")));
        main.Dispose();
    }

    [Fact]
    public void AHistoryHeldByAnotherProgramIsNotOverwrittenAndTheRunIsWrittenLater()
    {
        string dir = Ui.Reset();
        var (main, src, _) = SortTwo(dir, "a.txt");
        Ui.Write(src, "b.txt");
        using (new FileStream("History.cnh", FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            Sort(main);
        Ui.Write(src, "c.txt");
        Sort(main);
        Assert.Equal(new[] { "a.txt", "b.txt", "c.txt" }, HistoryManager.Load().Select(h => h.FileName));
        main.Dispose();
    }

    [Fact]
    public void OpeningADangerousFileWarnsFirst()
    {
        string dir = Ui.Reset();
        var (main, _, _) = SortTwo(dir, "tool.exe");
        Assert.True(ConfigManager.Current.ArchiveAlarm);
        using var history = new FormHistory();
        history.Show();
        Ui.Find<ListView>(history, "listViewHistory").Items[0].Selected = true;
        var seen = new List<string>();
        Ui.Answer(Ui.Reply(DialogResult.No, seen));
        Ui.Click(history, "ListViewHistory_DoubleClick");
        Assert.Contains("tool.exe は開くと危険な種類のファイルです", seen.Single());
        main.Dispose();
    }
}
