using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One UI thread for every test: the program's forms are made and driven there, its handlers are
/// called as the user's clicks would call them, and the dialogs they open are answered through
/// Application.OpenForms.
/// </summary>
static class Ui
{
    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    static Control invoker;

    static Ui()
    {
        Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
        var ready = new ManualResetEvent(false);
        Control control = null;
        var thread = new Thread(() =>
        {
            control = new Control();
            control.CreateControl();
            ready.Set();
            Application.Run();
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.IsBackground = true;
        thread.Start();
        if (!ready.WaitOne(TimeSpan.FromSeconds(60))) throw new TimeoutException("the UI thread did not start");
        invoker = control;
        Do(() => sSitemapEditor.Program.mainApplicationContext = new ApplicationContext());
    }

    public static void Do(Action action) { invoker.Invoke(action); }
    public static T Do<T>(Func<T> func) { return (T)invoker.Invoke(func); }

    /// <summary>Calls a method later on the UI thread, so that a dialog it opens can be answered.</summary>
    public static void Post(object target, string method, params object[] args)
    {
        invoker.BeginInvoke((Action)(() => Call(target, method, args)));
    }

    /// <summary>Clicks a menu item, button or other handler of a form: handler(sender, EventArgs.Empty).</summary>
    public static void Click(object form, string handler, object sender = null)
    {
        Post(form, handler, sender ?? form, EventArgs.Empty);
    }

    public static object Call(object target, string method, params object[] args)
    {
        var type = target as Type ?? target.GetType();
        var m = type.GetMethods(All).First(x => x.Name == method && x.GetParameters().Length == args.Length &&
            x.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok));
        return m.Invoke(target is Type ? null : target, args);
    }

    public static T Get<T>(object target, string name)
    {
        for (var type = target.GetType(); type != null; type = type.BaseType)
        {
            var f = type.GetField(name, All);
            if (f != null) return (T)f.GetValue(target);
            var p = type.GetProperty(name, All);
            if (p != null) return (T)p.GetValue(target);
        }
        throw new MissingMemberException(name);
    }

    public static void SetField(object target, string name, object value)
    {
        var type = target as Type ?? target.GetType();
        for (; type != null; type = type.BaseType)
        {
            var f = type.GetField(name, All);
            if (f != null) { f.SetValue(target is Type ? null : target, value); return; }
            var p = type.GetProperty(name, All);
            if (p != null) { p.SetValue(target, value); return; }
        }
        throw new MissingMemberException(name);
    }

    public static void WaitFor(Func<bool> condition, int seconds = 30)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (!Do(condition))
        {
            if (DateTime.Now > end) throw new TimeoutException("condition not met");
            Thread.Sleep(50);
        }
    }

    public static Form[] OpenForms()
    {
        return Do(() => Application.OpenForms.Cast<Form>().ToArray());
    }

    public static T WaitForm<T>(Func<T, bool> match = null) where T : Form
    {
        T found = null;
        WaitFor(() => (found = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)))) != null);
        return found;
    }

    static Form WaitForm(string typeName)
    {
        Form found = null;
        WaitFor(() => (found = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == typeName)) != null);
        return found;
    }

    /// <summary>Answers the message box that is shown next and returns its text.</summary>
    public static string Answer(DialogResult result = DialogResult.OK)
    {
        var box = WaitForm("MessageBoxForm");
        var text = Do(() => Get<string>(box, "msgbox_text"));
        Do(() => box.DialogResult = result);
        WaitFor(() => !box.Visible);
        return text;
    }

    /// <summary>Types a full path into the file dialog that is shown next and presses its open or save button.</summary>
    public static void AnswerFile(string path)
    {
        var form = WaitForm("DialogForm");
        Do(() =>
        {
            var dialog = Get<object>(form, "owner");
            Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
            Get<Button>(dialog, "openSaveButton").PerformClick();
        });
        WaitFor(() => !form.Visible);
    }

    /// <summary>Closes a dialog of the program's with the given result, as its button would.</summary>
    public static void Close(Form dialog, DialogResult result)
    {
        Do(() => dialog.DialogResult = result);
        WaitFor(() => !dialog.Visible);
    }

    /// <summary>
    /// Clicks a handler that asks the system to open an address, with a stand-in xdg-open first on
    /// PATH, and returns the address it was given.
    /// </summary>
    public static string OpenedAddress(object form, string handler)
    {
        var dir = Path.Combine(Path.GetTempPath(), "open-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        var log = Path.Combine(dir, "args");
        File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$@\" > '" + log + "'\n");
        System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(dir, "xdg-open")).WaitForExit();
        var oldPath = Environment.GetEnvironmentVariable("PATH");
        Environment.SetEnvironmentVariable("PATH", dir + ":" + oldPath);
        try
        {
            Click(form, handler);
            WaitFor(() => File.Exists(log) && File.ReadAllText(log).Length > 0);
            return File.ReadAllText(log).Trim();
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", oldPath);
            Directory.Delete(dir, true);
        }
    }

    /// <summary>Opens the editor on the data as the start window does after opening a saved file.</summary>
    public static sSitemapEditor.FormMain OpenEditor(sSitemapEditor.SavedData data)
    {
        return Do(() =>
        {
            var domain = sSitemapEditor.DownloadUri.ToDomain(data.WebsiteUrl);
            var form = new sSitemapEditor.FormMain();
            form.Data = data;
            form.RobotsExclusion = new sSitemapEditor.RobotsExclusion(domain, sSitemapEditor.RobotsExclusion.ReadRobotsTxt(domain));
            sSitemapEditor.Program.mainApplicationContext.MainForm = form;
            form.Show();
            return form;
        });
    }

    /// <summary>Closes every form the program left open.</summary>
    public static void CloseAll()
    {
        Do(() =>
        {
            foreach (var f in Application.OpenForms.Cast<Form>().ToArray())
            {
                f.Dispose();
            }
        });
    }
}
