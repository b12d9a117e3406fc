using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Xml.Linq;
using System.Windows.Forms;
using HomeServerConsole;
using Microsoft.HomeServer.Controls;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the tests' window work on one UI thread, gives each test a fresh server (its own data
/// folder, registry and console settings) and answers the modal dialogs that a test opens.
/// </summary>
internal static class Harness
{
    internal static readonly string Folder = Path.Combine(Path.GetTempPath(), "homeserver-tests");
    internal static readonly string DataFolder = Path.Combine(Folder, "data");
    private static Control uiThread;
    private static readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
    private static readonly List<string> dialogs = new List<string>();
    private static readonly HashSet<Form> seen = new HashSet<Form>();

    static Harness()
    {
        // Read by Mono at the first registry access, so set before anything touches it.
        string registry = Path.Combine(Folder, "registry");
        if (Directory.Exists(registry))
        {
            Directory.Delete(registry, true);
        }
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
        Environment.SetEnvironmentVariable("HOMESERVER_DATA", DataFolder);

        // The thread must not touch this class's fields while its static constructor runs.
        ManualResetEvent ready = new ManualResetEvent(false);
        Control control = null;
        Exception failure = null;
        Thread thread = new Thread(delegate ()
        {
            try
            {
                control = new Control();
                control.CreateControl();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 50;
                timer.Tick += delegate { AnswerDialog(); };
                timer.Start();
            }
            catch (Exception e)
            {
                failure = e;
            }
            ready.Set();
            if (failure == null)
            {
                Application.Run();
            }
        });
        thread.IsBackground = true;
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        ready.WaitOne();
        if (failure != null)
        {
            throw new InvalidOperationException("The tests' UI thread did not start", failure);
        }
        uiThread = control;
    }

    /// <summary>A server as the stand-in ships it: its example shares, no DFS, no add-in settings, no console settings.</summary>
    internal static void NewServer()
    {
        if (Directory.Exists(DataFolder))
        {
            Directory.Delete(DataFolder, true);
        }
        Directory.CreateDirectory(DataFolder);
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "shares.txt"), Path.Combine(DataFolder, "shares.txt"));
        Registry.LocalMachine.DeleteSubKeyTree(@"Software\Sample Vendor", false);
        ServerState.WriteRegistry();
        // Mono's Configuration.Save keeps settings that were all removed, so the element goes.
        string configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
        XDocument config = XDocument.Load(configFile);
        config.Root.Elements("appSettings").Remove();
        config.Save(configFile);
    }

    internal static string DataFile(string name)
    {
        string path = Path.Combine(DataFolder, name);
        return File.Exists(path) ? File.ReadAllText(path) : "";
    }

    internal static string Setting(string key)
    {
        KeyValueConfigurationElement element = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[key];
        return element == null ? null : element.Value;
    }

    internal static void SetSetting(string key, string value)
    {
        Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        config.AppSettings.Settings.Remove(key);
        config.AppSettings.Settings.Add(key, value);
        config.Save();
    }

    /// <summary>Runs the action on the UI thread, where every window of the tests lives.</summary>
    internal static void Ui(Action action)
    {
        Exception error = null;
        uiThread.Invoke((MethodInvoker)delegate
        {
            try
            {
                action();
                if (dialogs.Count > 0)
                {
                    throw new InvalidOperationException("Unforeseen dialogs: " + string.Join(", ", dialogs));
                }
            }
            catch (Exception e)
            {
                error = e;
            }
            dialogs.Clear();
        });
        if (error != null)
        {
            ExceptionDispatchInfo.Capture(error).Throw();
        }
    }

    /// <summary>Pumps messages until the condition holds, for at most ten seconds.</summary>
    internal static bool WaitFor(Func<bool> condition)
    {
        DateTime end = DateTime.Now.AddSeconds(10);
        while (!condition() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return condition();
    }

    /// <summary>
    /// Runs the action, answering the modal dialogs it opens, in order, with the answers; returns
    /// the dialogs' captions. A dialog with no answer left is cancelled and fails the test.
    /// </summary>
    internal static List<string> Answering(Action action, params Action<Form>[] dialogAnswers)
    {
        int first = dialogs.Count;
        foreach (Action<Form> answer in dialogAnswers)
        {
            answers.Enqueue(answer);
        }
        try
        {
            action();
        }
        finally
        {
            answers.Clear();
        }
        List<string> captions = dialogs.GetRange(first, dialogs.Count - first);
        dialogs.RemoveRange(first, captions.Count);
        Assert.Equal(dialogAnswers.Length, captions.Count);
        return captions;
    }

    /// <summary>Answers a modal dialog that has just opened, or cancels it when no answer is left, so that no test waits on one.</summary>
    private static void AnswerDialog()
    {
        foreach (Form form in Application.OpenForms)
        {
            if (form.Modal && form.Visible && seen.Add(form))
            {
                dialogs.Add(form.Text);
                if (answers.Count > 0)
                {
                    answers.Dequeue()(form);
                }
                else
                {
                    form.DialogResult = DialogResult.Cancel;
                }
                break;
            }
        }
    }

    internal static Action<Form> Answer(DialogResult result)
    {
        return delegate (Form form) { form.DialogResult = result; };
    }

    internal static T Find<T>(Control root, string name) where T : Control
    {
        return (T)root.Controls.Find(name, true)[0];
    }

    internal static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    internal static void Raise(object control, string method, EventArgs e)
    {
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { e.GetType() }, null).Invoke(control, new object[] { e });
    }

    /// <summary>Hosts a page or a tab in a form of its own, as the console shows it.</summary>
    internal static Form Host(Control page)
    {
        Form form = new Form();
        form.Font = MainForm.DesignFont;
        page.Dock = DockStyle.Fill;
        form.Controls.Add(page);
        form.Show();
        Application.DoEvents();
        return form;
    }

    /// <summary>What the console wrote to its standard output (its OpenUrl) while the action ran.</summary>
    internal static string Output(Action action)
    {
        TextWriter standardOutput = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(standardOutput);
        }
        return output.ToString();
    }
}
