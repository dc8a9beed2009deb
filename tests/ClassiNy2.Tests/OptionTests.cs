using ClassiNy2.Config;
using static ClassiNy2.Tests.SortTests;

namespace ClassiNy2.Tests;

public class OptionTests
{
    static Func<Form, bool> OnOption(Action<Form> act) => f =>
    {
        if (f is not FormOption)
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
            OnOption(f =>
            {
                Ui.Find<TextBox>(f, "textBoxNgKeyword").Text = "tmp";
                Ui.Find<RadioButton>(f, "radioButtonSameSize2").Checked = true;
                Ui.Find<RadioButton>(f, "radioButtonCycle1").Checked = true;
                Ui.Find<NumericUpDown>(f, "numericUpDownCycle").Value = 1;
                f.BeginInvoke(new Action(() => Ui.Click(f, "ButtonExtAdd_Click")));   // its tab is not shown
            }),
            f =>
            {
                if (f is not FormExtension)
                    return false;
                Ui.Find<TextBox>(f, "textBoxBefore").Text = "jpeg";
                Ui.Find<TextBox>(f, "textBoxAfter").Text = "jpg";
                Ui.Press(Ui.Find<Button>(f, "buttonOk"));
                return true;
            },
            OnOption(f => Ui.Press(Ui.Find<Button>(f, "buttonOk"))));
        Ui.Click(main, "MenuOption_Click");

        var timer = Ui.Field<System.Windows.Forms.Timer>(main, "timerCycle");
        Assert.Equal((true, 60000), (timer.Enabled, timer.Interval));

        // After a restart the options dialog shows them again.
        ConfigManager.Load(Path.Combine(Application.StartupPath, "ClassiNy.ini"));
        string ng = null, rule = null;
        bool overwrite = false;
        Ui.Answer(OnOption(f =>
        {
            ng = Ui.Find<TextBox>(f, "textBoxNgKeyword").Text;
            overwrite = Ui.Find<RadioButton>(f, "radioButtonSameSize2").Checked;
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
        Ui.Answer(
            f =>
            {
                if (f is not FormExtension)
                    return false;
                Ui.Find<TextBox>(f, "textBoxBefore").Text = " ";
                Ui.Press(Ui.Find<Button>(f, "buttonOk"));
                return true;
            },
            Ui.Reply(DialogResult.OK, seen),
            f =>
            {
                if (f is not FormExtension)
                    return false;
                Ui.Find<TextBox>(f, "textBoxBefore").Text = "png";
                Ui.Press(Ui.Find<Button>(f, "buttonOk"));
                return true;
            });
        Assert.Equal(DialogResult.OK, form.ShowDialog());
        Assert.Equal("変更前拡張子が設定されていません。", seen.Single());
        Assert.Equal(("png", "x"), (item.Before, item.After));
    }
}
