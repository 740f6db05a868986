using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The communicator raises its events (WORKING, the archive ends) through the static EventManager to
// every panel alive, so tests that open the program's windows and tests that talk to the stand-in
// run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MIRINIA.Tests
{
    /// <summary>
    /// Helpers for tests that drive the program's forms on the test's own thread (under Xvfb):
    /// a message loop run until a condition holds, and answers to the modal dialogs the program
    /// opens (MessageBox, its own dialogs, file dialogs).
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Runs this thread's messages (the communicator's Invoke calls need them) until the
        /// condition holds; false on timeout.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition, int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static void Pump(int milliseconds)
        {
            PumpUntil(() => false, milliseconds);
        }

        /// <summary>
        /// Answers the next modal form that the predicate picks, from a timer on this thread; the
        /// answer runs inside the dialog's own message loop. Returns the recorded texts of the
        /// forms answered (for a MessageBox its text).
        /// </summary>
        public static Answers Answer(Func<Form, bool> pick, Action<Form> answer, int count = 1)
        {
            Answers seen = new Answers();
            // A form is answered once each time it is shown (a dialog may be shown again).
            HashSet<Form> handled = new HashSet<Form>(OpenForms());
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                handled.RemoveWhere(f => !f.Visible);
                foreach (Form f in OpenForms())
                {
                    if (handled.Contains(f) || !f.Visible || !pick(f))
                        continue;
                    handled.Add(f);
                    seen.Add(MessageText(f) ?? f.Text);
                    answer(f);
                    if (seen.Count >= count)
                        timer.Dispose();
                    return;
                }
            };
            timer.Start();
            seen.Timer = timer;
            return seen;
        }

        public static Answers AnswerMessageBox(DialogResult result, int count = 1)
        {
            return Answer(IsMessageBox, f => { f.DialogResult = result; }, count);
        }

        /// <summary>
        /// Answers the next open or save file dialog with the path, as a user types it and
        /// presses Open / Save.
        /// </summary>
        public static Answers AnswerFileDialog(string path)
        {
            return Answer(f => f.GetType().Name == "DialogForm", f =>
            {
                object dialog = Field<object>(f, "owner");
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        public static bool IsMessageBox(Form f)
        {
            return f.GetType().Name == "MessageBoxForm";
        }

        public static string MessageText(Form f)
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text == null ? null : (string)text.GetValue(f);
        }

        private static List<Form> OpenForms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms) forms.Add(f);
            return forms;
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static void Click(object owner, string menuOrButton)
        {
            object item = Field<object>(owner, menuOrButton);
            if (item is MenuItem) ((MenuItem)item).PerformClick();
            else if (item is ToolStripItem) ((ToolStripItem)item).PerformClick();
            else ((Button)item).PerformClick();
        }
    }

    /// <summary>
    /// The texts of the dialogs answered; disposing it stops answering.
    /// </summary>
    internal class Answers : List<string>, IDisposable
    {
        public System.Windows.Forms.Timer Timer;

        public void Dispose()
        {
            Timer.Dispose();
        }
    }

    /// <summary>
    /// The program keeps fs.data and its MIRINIA folder beside the exe (Application.StartupPath),
    /// which under the test host is the host's folder: this puts the shipped fs.data there for the
    /// tests of the main window and takes it away after them. Those tests run one after another.
    /// </summary>
    public class ProgramFolder : IDisposable
    {
        public readonly string StartupPath = Application.StartupPath;
        private readonly bool m_hadFolder;

        public ProgramFolder()
        {
            Assert.False(string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")), "the main window tests need DISPLAY (Xvfb)");
            m_hadFolder = Directory.Exists(Path.Combine(StartupPath, "MIRINIA"));
            ResetStations();
        }

        public string StationsFile
        {
            get { return Path.Combine(StartupPath, "fs.data"); }
        }

        public void ResetStations()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fs.data"), StationsFile, true);
        }

        public void Dispose()
        {
            File.Delete(StationsFile);
            if (!m_hadFolder)
                Directory.Delete(Path.Combine(StartupPath, "MIRINIA"), true);
        }
    }

    [CollectionDefinition("Main window")]
    public class MainWindowCollection : ICollectionFixture<ProgramFolder>
    {
    }
}
