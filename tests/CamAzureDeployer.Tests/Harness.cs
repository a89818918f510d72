using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CamAzureDeployer;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CamAzureDeployer.Tests
{
    /// <summary>
    /// Starts the stand-in server once for all tests and runs one UI thread with a message loop,
    /// on which the forms live as they do in the program.
    /// </summary>
    public sealed class StandIns : IDisposable
    {
        /// <summary>
        /// Found once, starting from the test binaries' folder, so the server binary and data file
        /// are located relative to the repository.
        /// </summary>
        public static readonly string Repo = FindRepo();
        public static readonly string DataFile = Path.Combine(Repo, "stubs", "standin-data.json");
        public const string Http = "http://127.0.0.1:18080";
        /// <summary>
        /// Stays null when a server was already answering, so Dispose kills only a server this
        /// fixture started.
        /// </summary>
        Process _server;
        Thread _ui;
        /// <summary>
        /// A control created on the UI thread; Invoke on it runs work on that thread.
        /// </summary>
        public Control Ui;

        public StandIns()
        {
            // Set before the server starts, so the child process inherits it and reads the same
            // data file.
            Environment.SetEnvironmentVariable("CAM_STANDIN_DATA", DataFile);
            // A server that already answers is reused.
            if (!Answers())
            {
                var dll = Path.Combine(Repo, "stubs", "StandInServer", "bin", "Debug", "net10.0", "StandInServer.dll");
                var info = new ProcessStartInfo("dotnet", "\"" + dll + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                _server = Process.Start(info);
                // Output is read and thrown away so the child's stdout pipe cannot fill up and
                // block it; stderr is echoed with a prefix.
                _server.OutputDataReceived += (s, e) => { };
                _server.ErrorDataReceived += (s, e) => { if (e.Data != null) Console.Error.WriteLine("server: " + e.Data); };
                _server.BeginOutputReadLine();
                _server.BeginErrorReadLine();
                // Polls every 300 ms for up to 60 seconds; if the process has exited, the
                // constructor fails at once instead of waiting out the deadline.
                var until = DateTime.Now.AddSeconds(60);
                while (!Answers())
                {
                    if (DateTime.Now > until || _server.HasExited)
                        throw new Exception("The stand-in server did not start");
                    Thread.Sleep(300);
                }
            }
            // Installed before any wizard is created.
            AssemblyResolver.Initialize();
            var ready = new ManualResetEvent(false);
            _ui = new Thread(() =>
            {
                Ui = new Control();
                Ui.CreateControl();
                // Reading Handle forces the window handle to exist before ready is set, because
                // Invoke needs a handle.
                var handle = Ui.Handle;
                ready.Set();
                // Runs the message loop without a main form until Dispose calls ExitThread.
                Application.Run();
            });
            // WinForms needs a single-threaded apartment. IsBackground lets the process end even
            // if the loop is still running.
            _ui.SetApartmentState(ApartmentState.STA);
            _ui.IsBackground = true;
            _ui.Start();
            // Blocks the constructor until Ui can accept Invoke calls.
            ready.WaitOne();
        }

        static bool Answers()
        {
            // A non-success status, a timeout after two seconds or a connection error all count as
            // not answering.
            try { using (var c = new HttpClient { Timeout = TimeSpan.FromSeconds(2) }) return c.GetAsync(Http + "/templates/Standard.json").Result.IsSuccessStatusCode; }
            catch (Exception) { return false; }
        }

        static string FindRepo()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up one folder at a time until it finds a folder containing
            // stubs/StandInServer. TrimEnd('/') makes GetDirectoryName drop the last segment
            // rather than just a trailing slash.
            while (!Directory.Exists(Path.Combine(dir, "stubs", "StandInServer")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public void Dispose()
        {
            // ExitThread must run on the UI thread to end its loop; a failure here is ignored so
            // the server is still killed.
            try { Ui.Invoke((Action)Application.ExitThread); } catch (Exception) { }
            if (_server != null && !_server.HasExited)
                _server.Kill();
        }
    }

    /// <summary>
    /// Binds StandIns as a collection fixture. All classes in the ui collection share one instance,
    /// created before the first test and disposed after the last.
    /// </summary>
    [CollectionDefinition("ui")]
    public class UiCollection : ICollectionFixture<StandIns> { }

    /// <summary>
    /// One wizard in a fresh working folder, started as Main starts it, with the stand-ins reset.
    /// Message boxes are closed as they appear and their text kept in Messages.
    /// </summary>
    public class WizardDriver : IDisposable
    {
        public readonly StandIns StandIns;
        public readonly string Folder;
        public readonly List<string> Messages = new List<string>();
        public Wizard Wizard;
        readonly System.Threading.Timer _closer;
        /// <summary>
        /// Keeps a timer tick from starting a second pass while an earlier one is still closing
        /// boxes.
        /// </summary>
        volatile bool _closing;

        public WizardDriver(StandIns standIns, string dataFile = null, bool open = true)
        {
            StandIns = standIns;
            // Loads the given data file, or the default one, into StandInAzure, then resets the
            // server. Each test therefore starts from the same data.
            System.Management.Automation.StandInAzure.Load(dataFile ?? StandIns.DataFile);
            using (var c = new HttpClient())
                c.PostAsync(StandIns.Http + "/_standin/reset", new StringContent("")).Wait();
            // Eight hex characters of a new Guid name a fresh folder. It is made current because
            // FileInstaller.Install and the wizard work in the current directory.
            Folder = Path.Combine(Path.GetTempPath(), "camtest-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(Folder);
            Directory.SetCurrentDirectory(Folder);
            // First tick after 200 ms, then every 200 ms.
            _closer = new System.Threading.Timer(_ => CloseMessageBoxes(), null, 200, 200);
            // With open false, the test calls FileInstaller.Install itself and no wizard is
            // created.
            if (open)
            {
                Assert.True(FileInstaller.Install());
                // The wizard is created and shown on the UI thread, so its handle belongs to that
                // message loop.
                OnUi(() => { Wizard = new Wizard(); Wizard.Show(); });
            }
        }

        public void OnUi(Action action) { StandIns.Ui.Invoke(action); }
        public T OnUi<T>(Func<T> func) { return (T)StandIns.Ui.Invoke(func); }

        /// <summary>
        /// GetField does not return private fields declared on base types, so the loop walks the
        /// type chain. The owner defaults to the wizard, and a name found nowhere throws
        /// MissingFieldException.
        /// </summary>
        public T Get<T>(string field, object owner = null)
        {
            owner = owner ?? Wizard;
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var f = type.GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, field);
        }

        public void Set(string field, object value)
        {
            // Looks the field up only on the wizard's own runtime type.
            Wizard.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(Wizard, value);
        }

        /// <summary>
        /// C reads the field reflectively; Text, Visible and Type touch the control only inside
        /// OnUi.
        /// </summary>
        public Control C(string name, object owner = null) { return Get<Control>(name, owner); }
        public string Text(string name, object owner = null) { return OnUi(() => C(name, owner).Text); }
        public bool Visible(string name, object owner = null) { return OnUi(() => C(name, owner).Visible); }
        public void Type(string name, string text, object owner = null) { OnUi(() => C(name, owner).Text = text); }

        /// <summary>Clicks without waiting, as the handler may open a modal dialog.</summary>
        public void Click(string name, object owner = null) { StandIns.Ui.BeginInvoke((Action)(() => ((Button)C(name, owner)).PerformClick())); }

        public void Pick(string name, string item)
        {
            OnUi(() =>
            {
                var control = C(name);
                // FindStringExact returns -1 when no item matches, which clears the selection
                // instead of throwing.
                if (control is ListBox list)
                    list.SelectedIndex = list.FindStringExact(item);
                else
                {
                    var combo = (ComboBox)control;
                    combo.SelectedIndex = combo.FindStringExact(item);
                }
            });
        }

        public string[] TabNames() { return OnUi(() => ((TabControl)C("tabControl1")).TabPages.Cast<TabPage>().Select(p => p.Text).ToArray()); }

        /// <summary>
        /// Evaluates the condition on the UI thread every 100 ms. On timeout, the exception lists
        /// every message collected so far.
        /// </summary>
        public void WaitFor(Func<bool> condition, int seconds = 60, string what = "condition")
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!OnUi(condition))
            {
                if (DateTime.Now > until)
                    throw new TimeoutException("Timed out waiting for " + what + ". Messages: " + string.Join(" | ", Messages));
                Thread.Sleep(100);
            }
        }

        public string WaitForMessage(string contains, int seconds = 60)
        {
            // Matches by substring and returns the first collected message containing it, so
            // callers can assert on the full text.
            WaitFor(() => { lock (Messages) return Messages.Any(m => m.Contains(contains)); }, seconds, "a message with '" + contains + "'");
            lock (Messages) return Messages.First(m => m.Contains(contains));
        }

        public Form OpenForm(Func<Form, bool> which, int seconds = 30)
        {
            Form found = null;
            // The predicate runs inside WaitFor, so OpenForms is read on the UI thread.
            WaitFor(() => (found = Application.OpenForms.Cast<Form>().FirstOrDefault(which)) != null, seconds, "a form");
            return found;
        }

        /// <summary>Answers the open file or folder dialog with a path, as a user picking it.</summary>
        public void AnswerDialog(string path)
        {
            // The dialog is found by its form type name, and its CommonDialog is taken from the
            // form's private fields.
            var form = OpenForm(f => f.GetType().Name == "DialogForm");
            OnUi(() =>
            {
                var owner = form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Select(f => f.GetValue(form)).OfType<CommonDialog>().First();
                // A file dialog is answered by typing into its private name box and pressing its
                // open button. A folder dialog gets its private selectedPath set, and its form
                // closes with OK.
                if (owner is FileDialog)
                {
                    Get<ComboBox>("fileNameComboBox", owner).Text = path;
                    Get<Button>("openSaveButton", owner).PerformClick();
                }
                else
                {
                    typeof(FolderBrowserDialog).GetField("selectedPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, path);
                    form.DialogResult = DialogResult.OK;
                }
            });
        }

        void CloseMessageBoxes()
        {
            if (_closing) return;
            _closing = true;
            try
            {
                List<Form> boxes;
                // Enumerating OpenForms from the timer thread can throw while the collection
                // changes; that tick is then skipped.
                try { boxes = Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList(); }
                catch (InvalidOperationException) { return; }
                foreach (var box in boxes)
                {
                    // The text is read through reflection before the box is closed.
                    var text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    try
                    {
                        // Rechecking IsDisposed and Visible on the UI thread keeps a box that is
                        // already closing from being recorded twice. Setting DialogResult closes
                        // the modal box.
                        box.Invoke((Action)(() => { if (!box.IsDisposed && box.Visible) { lock (Messages) Messages.Add(text); box.DialogResult = DialogResult.OK; } }));
                    }
                    catch (Exception) { }
                }
            }
            finally { _closing = false; }
        }

        public static JToken GetJson(string url, string pat = null)
        {
            using (var c = new HttpClient())
            {
                if (pat != null)
                    c.DefaultRequestHeaders.Add("Authorization", "Basic " + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(":" + pat)));
                // Blocks on the request; a failed request or a non-success status surfaces as an
                // exception from Result.
                return JToken.Parse(c.GetStringAsync(url).Result);
            }
        }

        public void Dispose()
        {
            // The timer is stopped first so it does not try to close boxes while the forms are
            // closing.
            _closer.Dispose();
            // The list is copied because closing a form removes it from OpenForms.
            try { OnUi(() => { foreach (var f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); }); } catch (Exception) { }
            // Moves the current directory out of the test folder before the next test makes its
            // own.
            Directory.SetCurrentDirectory(Path.GetTempPath());
        }
    }
}
