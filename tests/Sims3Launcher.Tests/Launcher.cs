/*
 * Builds a temporary data folder with packages and a screenshot, copies the ini with its edits,
 * sets the environment and then starts the program on a thread of its own. Tests reach the window
 * through Run, which marshals work with Invoke, and WaitFor, which polls; Field and Call get at
 * private members by reflection, and Items, Item and CheckAndClick read and drive a panel's list.
 * The dialog texts are written on the UI thread and read from the test thread under a lock. Test
 * parallelisation is turned off, because the tests share one window, the environment variables and
 * the command file. Dispose shuts the program down and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Sims3Launcher.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sims3Launcher.Tests
{
    /// <summary>
    /// Starts the launcher once for the tests of the "Launcher" collection, the program's own way
    /// (AppManager.Main on an STA thread, which runs the window), against the engine stand-in with
    /// a data folder of its own. A timer on the UI thread answers the modal dialogs through
    /// Answer and keeps the texts they showed.
    /// </summary>
    public sealed class Launcher : IDisposable
    {
        /// <summary>
        /// Five folders up from the test binaries is taken as the repository root, which locates
        /// the stubs/Shell folder added to PATH.
        /// </summary>
        public static readonly string Repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", ".."));
        /// <summary>
        /// A new GUID for each fixture gives each run a separate temporary folder.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "launcher-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Appended by the timer on the UI thread and searched by Shown from the test thread, so
        /// both take a lock on it.
        /// </summary>
        public readonly List<string> Dialogs = new List<string>();
        /// <summary>
        /// Tests may replace this to pick the result for each dialog; by default every dialog is
        /// accepted with OK.
        /// </summary>
        public Func<Form, DialogResult> Answer = f => DialogResult.OK;
        private readonly Thread mUiThread;
        /// <summary>
        /// Dialogs that are currently being answered; it is only touched on the UI thread, in the
        /// tick and in VisibleChanged.
        /// </summary>
        private readonly HashSet<Form> mAnswering = new HashSet<Form>();

        public Launcher()
        {
            Directory.CreateDirectory(Path.Combine(UserData, "Exchange"));
            Directory.CreateDirectory(Path.Combine(UserData, "Installed"));
            Directory.CreateDirectory(Path.Combine(UserData, "Media"));
            // Dress waits in Exchange while Lamp and Town are installed; these are the rows the
            // download and installed tests look for.
            Package(Path.Combine(UserData, "Exchange"), "Dress", "CASPart");
            Package(Path.Combine(UserData, "Installed"), "Lamp", "Object");
            Package(Path.Combine(UserData, "Installed"), "Town", "World");
            using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(8, 8))
            {
                shot.Save(Path.Combine(UserData, "Media", "Shot.png"));
            }

            // Each Replace matches an exact line of the template next to the test binaries, and if
            // that text differs the setting is silently left as it was.
            string ini = Path.Combine(Root, "TSLHost.ini");
            File.WriteAllText(ini, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TSLHost.ini"))
                .Replace("UserData=UserData", "UserData=" + UserData)
                .Replace("GameCommand=sleep 20", "GameCommand=sleep 2")
                .Replace("Downloads=\n", "Downloads=file:///help/downloads.html\n")
                + "\n[LicenceService]\nProtection=Disc\n");
            // Set before the program starts, so it reads the copied ini and the log path when it
            // starts up.
            Environment.SetEnvironmentVariable("TSLHOST_INI", ini);
            Environment.SetEnvironmentVariable("SHELL_STANDIN_LOG", ShellLog);
            // Puts stubs/Shell in front of PATH, using a colon as separator, so its commands are
            // found first.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Repo, "stubs", "Shell") + ":" + Environment.GetEnvironmentVariable("PATH"));
            // Removes a command file or patch lock left over from an earlier run before the
            // program starts.
            File.Delete(Utility.LauncherCommandFile);
            File.Delete(PatchLockFile);

            string start = Package(Root, "Start", "Object");
            // The Start package passed as -file: becomes the "Start" row that DownloadTests waits
            // for.
            mUiThread = new Thread(() => AppManager.Main(new string[] { "-file:" + start, "-updateregistry" }));
            // Windows Forms and the WebBrowser control need a single-threaded apartment.
            mUiThread.SetApartmentState(ApartmentState.STA);
            mUiThread.Start();
            // Polled off the UI thread, because Run calls Invoke, which needs the form's handle to
            // exist.
            WaitFor(() => Sims3LauncherForm.Instance != null && Sims3LauncherForm.Instance.IsHandleCreated, "the window", false);
            WaitFor(() => AppManager.Instance.Is_IdleProcessing, "idle processing");
            // Created inside Run, so the Windows Forms timer ticks on the UI thread's message loop
            // every 50 ms.
            Run(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 50;
                timer.Tick += AnswerDialogs;
                timer.Start();
            });
        }

        public string UserData
        {
            get { return Path.Combine(Root, "UserData"); }
        }

        public string ShellLog
        {
            get { return Path.Combine(Root, "shell.log"); }
        }

        public static string PatchLockFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TS3Patch.lck"); }
        }

        public Sims3LauncherForm Form
        {
            get { return Sims3LauncherForm.Instance; }
        }

        public void Run(Action action)
        {
            // Invoke blocks until the action has run on the UI thread, and an exception thrown
            // there is passed back to the caller.
            Form.Invoke(action);
        }

        public T Run<T>(Func<T> func)
        {
            return (T)Form.Invoke(func);
        }

        /// <summary>
        /// Waits up to 30 seconds for the condition, read on the UI thread unless told otherwise.
        /// </summary>
        public void WaitFor(Func<bool> condition, string what, bool onUiThread = true)
        {
            // The deadline is 30 seconds, with a check every 100 ms; when time runs out, the
            // assert fails with the given description.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!(onUiThread ? Run(condition) : condition()))
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Writes a package file whose header names its content type, as the engine stand-in reads it.
        /// </summary>
        public static string Package(string folder, string name, string type)
        {
            string path = Path.Combine(folder, name + ".Sims3Pack");
            File.WriteAllText(path, "XML <Sims3Package Type=\"" + type + "\"><Name>" + name + "</Name></Sims3Package>");
            return path;
        }

        /// <summary>
        /// A download item as the engine would describe it.
        /// </summary>
        public static DownloadItem Download(S3L_ContentType type, uint subType, uint agsFlags, uint key = 0)
        {
            BusinessLogic.S3L_DownloadItem native = new BusinessLogic.S3L_DownloadItem();
            native.nType = type;
            native.nSubType = subType;
            native.nAGSFlags = agsFlags;
            native.nKey = key;
            // The struct has no setter for its private szContentName field, so a 512-byte array is
            // put there by reflection.
            typeof(BusinessLogic.S3L_GenericItem).GetField("szContentName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(native, new byte[512]);
            return new DownloadItem(native);
        }

        public static T Field<T>(object target, string name)
        {
            // GetField does not return private fields declared on a base class, so such a name
            // gives null and GetValue then throws.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            // GetMethod throws when the name has more than one overload, and returns null when the
            // method is private to a base class.
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>
        /// The items a panel's list shows, read on the UI thread.
        /// </summary>
        public List<T> Items<T>(Control panel) where T : ContentItemBase
        {
            // ToList runs inside Run, so the snapshot is taken on the UI thread and not while the
            // list is changing.
            return Run(() => Field<VirtualFlowLayoutControl>(panel, "mLayoutControl").Items.OfType<T>().ToList());
        }

        public T Item<T>(Control panel, string name) where T : ContentItemBase
        {
            // Returns null when no row has that name, which is how the tests wait for a row to go
            // away.
            return Items<T>(panel).FirstOrDefault(i => i.ContentName == name);
        }

        /// <summary>
        /// Checks the item's row the way its check box does, then clicks the handler on the UI thread.
        /// </summary>
        public void CheckAndClick(Control panel, ContentItemBase item, string handler)
        {
            Run(() =>
            {
                // Checking and clicking share one Invoke, so no other UI work can change the
                // checks between them.
                Field<VirtualFlowLayoutControl>(panel, "mLayoutControl").CheckItem(item, true);
                Call(panel, handler, panel, EventArgs.Empty);
            });
        }

        /// <summary>
        /// Joins a control's text and its children's texts depth-first with '|': a form "Confirm"
        /// with a label "Delete?" and a button "OK" gives "Confirm|Delete?|OK".
        /// </summary>
        public static string Texts(Control control)
        {
            StringBuilder text = new StringBuilder(control.Text);
            foreach (Control child in control.Controls)
            {
                text.Append("|").Append(Texts(child));
            }
            return text.ToString();
        }

        private void AnswerDialogs(object sender, EventArgs e)
        {
            // ToArray copies the open forms, because answering can open or close forms while the
            // loop runs.
            foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray())
            {
                // Answered once per showing, after the tick: an answer may open a dialog of its
                // own, and the timer does not tick again until its handler has returned.
                if (dialog != Form && dialog.Modal && dialog.Visible && mAnswering.Add(dialog))
                {
                    lock (Dialogs)
                    {
                        Dialogs.Add(Texts(dialog));
                    }
                    Form answered = dialog;
                    EventHandler hidden = null;
                    // When the dialog hides, the handler unsubscribes itself and removes the
                    // dialog from mAnswering, so the dialog is answered again if it is shown
                    // again.
                    hidden = (s, a) =>
                    {
                        answered.VisibleChanged -= hidden;
                        mAnswering.Remove(answered);
                    };
                    answered.VisibleChanged += hidden;
                    // Setting DialogResult on a modal form closes it with that result.
                    answered.BeginInvoke(new MethodInvoker(() => answered.DialogResult = Answer(answered)));
                }
            }
        }

        public bool Shown(string text)
        {
            lock (Dialogs)
            {
                // Matches a substring of any recorded text, including dialogs from earlier tests,
                // since the list is never cleared.
                return Dialogs.Any(d => d.Contains(text));
            }
        }

        public void Dispose()
        {
            // Shuts the program down, waits up to 30 seconds for its thread, then removes the
            // patch lock and the whole temporary folder.
            Form.OnShutdown();
            mUiThread.Join(30000);
            File.Delete(PatchLockFile);
            Directory.Delete(Root, true);
        }
    }

    [CollectionDefinition("Launcher")]
    public class LauncherCollection : ICollectionFixture<Launcher>
    {
    }
}
