using System.Diagnostics;
using System.Reflection;
using ClassiNy2.Config;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClassiNy2.Tests;

/// <summary>Drives the program's forms on the test thread the way a user would.</summary>
static class Ui
{
    /// <summary>Default settings, an empty rule store and a new working folder (History.cnh lives there).</summary>
    public static string Reset()
    {
        string dir = Path.Combine(Path.GetTempPath(), "cn2test_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.CurrentDirectory = dir;
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);   // the trash folder of deleted files
        File.Delete(Path.Combine(Application.StartupPath, "ClassiNy2.csv"));
        File.Delete(Path.Combine(Application.StartupPath, "ClassiNy.ini"));
        ConfigManager.Load(Path.Combine(dir, "none.ini"));
        Array.Clear(ConfigManager.Current.ExtBefore, 0, AppConstants.EXT_CHANGE_MAX);   // Load keeps a slot that the ini leaves empty
        Array.Clear(ConfigManager.Current.ExtAfter, 0, AppConstants.EXT_CHANGE_MAX);
        FormMain.CondList.Clear();
        if (SynchronizationContext.Current is not WindowsFormsSynchronizationContext)
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        return dir;
    }

    public static string Write(string dir, string name, string text = "x")
    {
        string path = Path.Combine(dir, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    public static void PumpUntil(Func<bool> done, int timeoutMs = 30000)
    {
        var sw = Stopwatch.StartNew();
        while (!done())
        {
            if (sw.ElapsedMilliseconds > timeoutMs)
                throw new TimeoutException();
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

    /// <summary>Calls a private event handler, as its menu item or button does.</summary>
    public static void Click(object target, string handler) =>
        target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { null, EventArgs.Empty });

    public static T Field<T>(object target, string name) =>
        (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

    /// <summary>Clicks a button once the current event is done, so that a dialog it opens does not block the caller; true, as a step of Answer.</summary>
    public static bool Press(Button button)
    {
        button.BeginInvoke(new Action(button.PerformClick));
        return true;
    }

    /// <summary>Answers modal windows (dialogs and message boxes) as they open, in order; a step returns false to wait.</summary>
    public static void Answer(params Func<Form, bool>[] steps)
    {
        var queue = new Queue<Func<Form, bool>>(steps);
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (form == null || !queue.Peek()(form))
                return;
            queue.Dequeue();
            if (queue.Count == 0)
                timer.Dispose();
        };
        timer.Start();
    }

    /// <summary>The text of a message box.</summary>
    public static string MessageText(Form box) => Field<string>(box, "msgbox_text");

    /// <summary>A step that closes a message box with the given button and records its text.</summary>
    public static Func<Form, bool> Reply(DialogResult result, List<string> seen = null) => box =>
    {
        if (box.GetType().Name != "MessageBoxForm")
            return false;
        seen?.Add(MessageText(box));
        box.DialogResult = result;
        return true;
    };
}
