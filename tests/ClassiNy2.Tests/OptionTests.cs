using ClassiNy2.Config;
using static ClassiNy2.Tests.SortTests;

namespace ClassiNy2.Tests;

public class OptionTests
{
    /// <summary>A dialog step that acts on the form once it is a T.</summary>
    static Func<Form, bool> On<T>(Action<Form> act) where T : Form => f =>
    {
        if (f is not T)
            return false;
        act(f);
        return true;
    };

    [Fact]
    public void OptionsAreKeptAndTheSortFollowsThem()
    {
        string dir = Ui.Reset();
        string src = Path.Combine(dir, "src"), dst = Path.Combine(dir, "dst");
        Ui.Write(src, "x_tmp.txt");
        Ui.Write(src, "a.jpeg");
        Ui.Write(src, "same.txt", "new");
        Ui.Write(dst, "same.txt", "old");
        Condition("全部", "*", dst);
        UseSource(src);
        using var main = new FormMain();
        main.Show();

        Ui.Answer(
            On<FormOption>(f =>
            {
                Ui.Find<TextBox>(f, "textBoxNgKeyword").Text = "tmp";
                Ui.Find<RadioButton>(f, "radioButtonSameFile2").Checked = true;
                Ui.Find<RadioButton>(f, "radioButtonCycle1").Checked = true;
                Ui.Find<NumericUpDown>(f, "numericUpDownCycle").Value = 1;
                f.BeginInvoke(new Action(() => Ui.Click(f, "ButtonExtAdd_Click")));   // its tab is not shown
            }),
            On<FormExtension>(f =>
            {
                Ui.Find<TextBox>(f, "textBoxBefore").Text = "jpeg";
                Ui.Find<TextBox>(f, "textBoxAfter").Text = "jpg";
                Ui.Press(Ui.Find<Button>(f, "buttonOk"));
            }),
            On<FormOption>(f => Ui.Press(Ui.Find<Button>(f, "buttonOk"))));
        Ui.Click(main, "MenuOption_Click");

        var timer = Ui.Field<System.Windows.Forms.Timer>(main, "timerCycle");
        Assert.Equal((true, 60000), (timer.Enabled, timer.Interval));

        // After a restart the options dialog shows them again.
        ConfigManager.Load(Path.Combine(Application.StartupPath, "ClassiNy.ini"));
        string ng = null, rule = null;
        bool overwrite = false;
        Ui.Answer(On<FormOption>(f =>
        {
            ng = Ui.Find<TextBox>(f, "textBoxNgKeyword").Text;
            overwrite = Ui.Find<RadioButton>(f, "radioButtonSameFile2").Checked;
            var item = Ui.Find<ListView>(f, "ListViewExt").Items[0];
            rule = item.Text + "→" + item.SubItems[1].Text;
            Ui.Press(Ui.Find<Button>(f, "buttonCancel"));
        }));
        Ui.Click(main, "MenuOption_Click");
        Assert.Equal(("tmp", true, "jpeg→jpg"), (ng, overwrite, rule));

        // The periodic run starts the sort by itself.
        Ui.Click(main, "TimerCycle_Tick");
        var run = Ui.Field<FormClassify>(main, "_classify");
        Ui.PumpUntil(() => run.Text.StartsWith("振り分け完了"));
        Assert.True(File.Exists(Path.Combine(src, "x_tmp.txt")));
        Assert.True(File.Exists(Path.Combine(dst, "a.jpg")));
        Assert.Equal("new", File.ReadAllText(Path.Combine(dst, "same.txt")));
        Assert.Equal(new[] { "a.jpg", "same.txt" }, Directory.GetFiles(dst).Select(Path.GetFileName).OrderBy(n => n));
    }

    [Fact]
    public void AnEmptyBeforeIsRefusedAndTheDialogStaysOpen()
    {
        Ui.Reset();
        var item = new FormExtension.ExtChangeItem { Before = "old", After = "x" };
        using var form = new FormExtension(item);
        var seen = new List<string>();
        Func<Form, bool> EnterBefore(string text) => On<FormExtension>(f =>
        {
            Ui.Find<TextBox>(f, "textBoxBefore").Text = text;
            Ui.Press(Ui.Find<Button>(f, "buttonOk"));
        });
        Ui.Answer(EnterBefore(" "), Ui.Reply(DialogResult.OK, seen), EnterBefore("png"));
        Assert.Equal(DialogResult.OK, form.ShowDialog());
        Assert.Equal("変更前拡張子が設定されていません。", seen.Single());
        Assert.Equal(("png", "x"), (item.Before, item.After));
    }
}
