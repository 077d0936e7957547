using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Starts the program through its own Main on a UI thread of its own, runs test steps on that
/// thread, and reads what the speech engine said. Exit ends it.
/// </summary>
internal sealed class ProgramRun : IDisposable
{
    static readonly string SpeechFolder = Path.Combine(Path.GetTempPath(), "pdaspeaker-tests");
    readonly Thread _thread;

    static ProgramRun()
    {
        Directory.CreateDirectory(SpeechFolder);
        Environment.SetEnvironmentVariable("TTS_RUS_OUT", SpeechFolder);
    }

    /// <summary>
    /// With settings, the program starts from a settings file that holds them; else from none.
    /// </summary>
    public ProgramRun(PDASpeaker.Config settings = null)
    {
        File.Delete(AppContext.configFilePath);
        if (settings != null)
            settings.SaveTo(AppContext.configFilePath);
        File.Delete(SpeechFile);
        AppContext.mainForm = null;
        AppContext.trayHostForm = null;

        _thread = new Thread(() => typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
        _thread.SetApartmentState(ApartmentState.STA);
        _thread.Start();
        for (int i = 0; AppContext.mainForm == null; i++)
        {
            if (i == 500)
                throw new TimeoutException("the main window did not show");
            Thread.Sleep(20);
        }
        Form = AppContext.mainForm;
    }

    public MainForm Form { get; private set; }

    public static string SpeechFile
    {
        get { return Path.Combine(SpeechFolder, "speech.txt"); }
    }

    public string[] Spoken
    {
        get { return File.Exists(SpeechFile) ? File.ReadAllLines(SpeechFile) : new string[0]; }
    }

    public T Ui<T>(Func<T> step)
    {
        return (T)Form.Invoke(step);
    }

    public void Ui(Action step)
    {
        Form.Invoke(step);
    }

    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
    }

    public void Click(object owner, string menuItem)
    {
        Ui(() => Field<MenuItem>(owner, menuItem).PerformClick());
    }

    public void Click(string menuItem)
    {
        Click(Form, menuItem);
    }

    /// <summary>
    /// Clicks a menu item that opens a modal form, and returns that form once it shows.
    /// </summary>
    public T Open<T>(string menuItem) where T : Form
    {
        Form.BeginInvoke(new Action(() => Field<MenuItem>(Form, menuItem).PerformClick()));
        for (int i = 0; i < 500; i++)
        {
            T form = Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible));
            if (form != null)
                return form;
            Thread.Sleep(20);
        }
        throw new TimeoutException(typeof(T).Name + " did not show");
    }

    /// <summary>
    /// Clicks a menu item of a modal form that closes it, and waits until the handler that opened
    /// it is done: that handler disposes the form last.
    /// </summary>
    public void Close(Form form, string menuItem)
    {
        Click(form, menuItem);
        for (int i = 0; !form.IsDisposed; i++)
        {
            if (i == 500)
                throw new TimeoutException(form.GetType().Name + " did not close");
            Thread.Sleep(20);
        }
    }

    public bool Ended(int milliseconds)
    {
        return _thread.Join(milliseconds);
    }

    public void Dispose()
    {
        if (_thread.IsAlive)
        {
            Click("menuItemExit");
            _thread.Join(10000);
        }
    }
}
