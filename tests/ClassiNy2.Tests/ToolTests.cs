/*
 * Tests the keyword self-test dialog, the version dialog and how FileOpenUtil.OpenFolder starts a
 * folder viewer. The last test uses small shell scripts in place of the viewers. Each script
 * writes its first argument to a file named after itself with .out added, so the test can read
 * back which program got which folder.
 */
using ClassiNy2.Config;
using ClassiNy2.Utility;

namespace ClassiNy2.Tests;

public class ToolTests
{
    [Fact]
    public void TheKeywordTestListsEveryCaseAsOk()
    {
        Ui.Reset();
        using var form = new FormTestKeyword();
        form.Show();
        Ui.Click(form, "btnRun_Click");
        // Each line joins the first and second columns, and every line must begin with OK.
        var results = Ui.Find<ListView>(form, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).ToList();
        Assert.NotEmpty(results);
        Assert.All(results, r => Assert.StartsWith("OK", r));
    }

    [Fact]
    public void TheVersionDialogShowsTheVersionLine()
    {
        using var form = new FormVersion();
        form.Show();
        Assert.StartsWith("ClassiNy2    Version ", Ui.Find<Label>(form, "labelVersion").Text);
    }

    static string Recorder(string dir, string name)
    {
        string script = Ui.Write(dir, name, "#!/bin/sh\necho \"$1\" > \"$0.out\"\n");
        // The script must be executable because it is started directly as a program.
        System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
        return script;
    }

    [Fact]
    public void AFolderOpensInTheChosenFilerElseInExplorer()
    {
        string dir = Ui.Reset();
        string folder = Path.Combine(dir, "dest");
        Directory.CreateDirectory(folder);
        string filer = Recorder(dir, "filer.sh");
        string explorer = Recorder(Path.Combine(dir, "bin"), "explorer.exe");
        string path = Environment.GetEnvironmentVariable("PATH");
        // Putting the script's folder first on PATH makes the name explorer.exe resolve to the
        // recording script.
        Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(explorer) + ":" + path);
        try
        {
            ConfigManager.Current.OtherFiler = true;
            ConfigManager.Current.FilerProg = filer;
            FileOpenUtil.OpenFolder(folder);
            ConfigManager.Current.OtherFiler = false;
            // With OtherFiler off, the same call goes to explorer instead of FilerProg.
            FileOpenUtil.OpenFolder(folder);
            // The viewers run as separate processes, so the test waits until both output files
            // exist.
            Ui.PumpUntil(() => File.Exists(filer + ".out") && File.Exists(explorer + ".out"));
            Assert.Equal(folder, File.ReadAllText(filer + ".out").Trim());
            Assert.Equal(folder, File.ReadAllText(explorer + ".out").Trim());
        }
        finally
        {
            // PATH is restored even when an assertion fails, because later tests run in the same
            // process.
            Environment.SetEnvironmentVariable("PATH", path);
        }
    }
}
