/*
 * Drives the firmware upload form through its private handlers and fields by reflection, against
 * controllers simulated from a text file. It covers the key file, the custom communication key,
 * network module settings, the update list, the card configuration worker, and the user and event
 * jobs. Each test builds the form with ShowForm, which points the program's location at a fresh
 * temp folder. Controller work first searches a line and selects one controller; RunOnSelected
 * then clicks a handler and polls its progress. WithDialog answers modal dialogs from a timer
 * while the handler blocks, and the constructor and Dispose reload the simulation so one test's
 * controller changes don't reach the next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Fentevo.CustomCryptoKeys;
using Fentevo.Firmware.Upload;
using Fentevo.FentevoLib.Utils;
using Fentevo.SDK.V9;
using PelmeRia;
using PelmeRia.Manager;
using Xunit;

namespace Tests
{
    /// <summary>The program's crypto keys, network modules, update list, Lockart configuration and Advanced jobs, through
    /// the form's own handlers on the simulated controllers. Each test starts from a freshly loaded set and leaves it so.</summary>
    [Collection("Simulated controllers")]
    public class ProgramExtrasTests : IDisposable
    {
        /// <summary>
        /// Binding flags that also reach private and static members, used by the reflection helpers
        /// below.
        /// </summary>
        private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// An environment variable can point at another simulation file; otherwise the file beside
        /// the simulation assembly is used.
        /// </summary>
        private static readonly string SimFile = Environment.GetEnvironmentVariable("FENTEVO_SIM_FILE")
            ?? Path.Combine(Path.GetDirectoryName(typeof(SDKV9Simulation).Assembly.Location), "simulated-controllers.txt");
        private static readonly Assembly Program = typeof(FirmwareUpload).Assembly;
        /// <summary>
        /// The key store and key types are found by name in the program assembly and are used only
        /// through reflection.
        /// </summary>
        private static readonly Type KeysHandling = Program.GetType("Fentevo.CustomCryptoKeys.KeysHandling");
        private static readonly Type CryptoKey = Program.GetType("Fentevo.CustomCryptoKeys.FentevoCryptoKey");

        /// <summary>
        /// Each test instance gets its own folder, which serves as the program folder and is
        /// deleted in Dispose.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ProgramExtrasTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Forms opened by the test, disposed before the folder is deleted.
        /// </summary>
        private readonly List<Form> forms = new List<Form>();

        public ProgramExtrasTests()
        {
            // Reloads the simulated controllers so the test starts from the file's state.
            SDKV9Simulation.Load(SimFile);
            // The program's folder: the key file and the keypad files the form loads at start.
            Directory.CreateDirectory(Path.Combine(dir, "Keypads", "Images"));
            Directory.CreateDirectory(Path.Combine(dir, "Keypads", "Sounds"));
        }

        public void Dispose()
        {
            forms.ForEach(f => f.Dispose());
            // The recursive delete removes every key file, download and update the test wrote. The
            // reload then restores any controller state a test changed, such as keys, ports or a
            // removed line.
            Directory.Delete(dir, true);
            SDKV9Simulation.Load(SimFile);
        }

        // ---- reflection and UI helpers

        private static object Get(object o, string name) => o.GetType().GetField(name, All).GetValue(o);
        private static T Get<T>(object o, string name) => (T)Get(o, name);
        private static void Set(object o, string name, object value) => o.GetType().GetField(name, All).SetValue(o, value);
        /// <summary>
        /// Call and Static pick a method by name alone, so the name must not be overloaded or
        /// GetMethod throws AmbiguousMatchException.
        /// </summary>
        private static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, All).Invoke(o, args);
        private static object Static(Type t, string name, params object[] args) => t.GetMethod(name, All).Invoke(null, args);

        /// <summary>
        /// Polls the condition every 10 ms and pumps the message loop each time so the form's
        /// handlers, timers and Invoke calls can run on this thread. After the timeout (20 s by
        /// default) the test fails with the optional state text. A last DoEvents lets updates
        /// queued by the final step show before the caller asserts.
        /// </summary>
        private static void WaitFor(Func<bool> done, Func<string> state = null, int timeoutMs = 20000)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < timeoutMs, "timed out " + state?.Invoke());
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Application.DoEvents();
        }

        /// <summary>Runs the handler while a timer answers the modal dialog of type T that it opens.</summary>
        private static void WithDialog<T>(Action<T> answer, Action open) where T : Form
        {
            using (var timer = new Timer { Interval = 100 })
            {
                // The timer ticks every 100 ms inside the dialog's modal loop. It takes the first
                // open form of type T other than the main form, which matters when T is Form
                // itself, and waits until that form is visible.
                timer.Tick += (s, e) =>
                {
                    T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => !(f is FirmwareUpload));
                    if (dialog == null || !dialog.Visible)
                        return;
                    // Stopped before answering so a later tick can't answer the same dialog again
                    // while it closes.
                    timer.Stop();
                    answer(dialog);
                };
                timer.Start();
                // open blocks until the dialog closes; only then is the timer disposed.
                open();
            }
        }

        private FirmwareUpload ShowForm()
        {
            // Points the program's static AssemblyLocation at a file in the temp folder, so the
            // form finds its key file and keypad folders there.
            typeof(FirmwareUpload).Assembly.GetType("Fentevo.Firmware.Upload.Program").GetField("AssemblyLocation", All).SetValue(null, Path.Combine(dir, "FirmwareUpload.exe"));
            var form = new FirmwareUpload();
            forms.Add(form);
            form.Show();
            // One pump lets the form's start-up work run before the test touches its controls.
            Application.DoEvents();
            return form;
        }

        /// <summary>Searches the COM3 line on the Fentevo tab and selects only the controller at the address.</summary>
        private static PelmeRiaDiscoveryController SearchAndSelect(FirmwareUpload form, byte address)
        {
            Get<TextBox>(form, "txtTransport").Text = "COM3";
            Get<NumericUpDown>(form, "nudControlerAddress").Value = 0;
            Get<Button>(form, "btnFindControllersOnLine").PerformClick();
            var list = Get<ListView>(form, "lstControllers");
            // The search runs in the background. It has ended once the list holds controllers and
            // the connect group box is enabled again.
            WaitFor(() => list.Items.Count > 0 && Get<GroupBox>(form, "grbConnectController").Enabled);
            // Clearing the selection first leaves only the chosen controller selected.
            Call(form, "btnClearSelected_Click", null, EventArgs.Empty);
            // First throws if the search found no controller at that address.
            ListViewItem item = list.Items.Cast<ListViewItem>().First(i => ((PelmeRiaDiscoveryController)i.Tag).Address == address);
            item.Selected = true;
            Application.DoEvents();
            return (PelmeRiaDiscoveryController)item.Tag;
        }

        /// <summary>Clicks a handler that runs DoWork on the selected controller and waits until it has ended.</summary>
        private static void RunOnSelected(FirmwareUpload form, string handler, PelmeRiaDiscoveryController controller, bool mustSucceed = true)
        {
            // Progress is cleared first so the wait can't pass on the previous job's finished
            // state.
            controller.Progress = null;
            Call(form, handler, null, EventArgs.Empty);
            // Done once a new progress has left New and Active and the connect group is enabled
            // again. With mustSucceed false, only the end is awaited, as for a reset that cuts the
            // line.
            WaitFor(() => controller.Progress != null && controller.Progress.State.Status != TaskProgressStatus.New && controller.Progress.State.Status != TaskProgressStatus.Active
                          && Get<GroupBox>(form, "grbConnectController").Enabled);
            Assert.True(!mustSucceed || controller.Progress.State.Status == TaskProgressStatus.Success, handler + ": " + controller.Progress.State.Message);
        }

        /// <summary>
        /// CallerFilePath gives this source file's path at build time, so the stubs are found
        /// relative to the source tree rather than the output folder.
        /// </summary>
        private static string SourceFolder([CallerFilePath] string file = "") => Path.GetDirectoryName(file);

        /// <summary>
        /// Builds a key through its non-public constructor and setters. The key data is 32 bytes
        /// counting up from fill, so fill 0x10 gives 10 11 … 2F, and keys with different fills
        /// differ at every position.
        /// </summary>
        private static object NewKey(KeyTypes type, int second, string name, byte fill)
        {
            object key = Activator.CreateInstance(CryptoKey, true);
            CryptoKey.GetProperty("Type").SetValue(key, type);
            CryptoKey.GetProperty("Status").SetValue(key, KeyStatus.Active);
            CryptoKey.GetProperty("Name").SetValue(key, name);
            CryptoKey.GetProperty("TimeCreated").SetValue(key, new DateTime(2026, 1, 2, 3, 4, second));
            CryptoKey.GetProperty("keyData", All).SetValue(key, Enumerable.Range(0, 32).Select(i => (byte)(fill + i)).ToArray());
            return key;
        }

        private static List<object> AllKeys(string file) => ((IEnumerable)Static(KeysHandling, "GetAllKeys", file)).Cast<object>().ToList();
        /// <summary>
        /// Flattens a key into name, type, status, creation time and hex key data joined by '|', so
        /// whole keys compare as strings.
        /// </summary>
        private static string Describe(object key) => string.Join("|", "Name Type Status TimeCreated".Split(' ').Select(p => CryptoKey.GetProperty(p).GetValue(key)))
            + "|" + BitConverter.ToString((byte[])CryptoKey.GetProperty("keyData", All).GetValue(key));

        /// <summary>
        /// A single line with no packet retries and a 100 ms timeout, so a controller that doesn't
        /// answer fails fast. The tests pass null as the key for a line without a custom key.
        /// </summary>
        private static PelmeRiaDiscoveryCommunicationLine Line(string transport, ushort port, byte[] key) => new PelmeRiaDiscoveryCommunicationLine
        {
            Transport = FentevoConnector.GetCommunicationType(transport), ComPort = transport, IP = transport, Port = port, Protocol = CommunicationProtocol.Classic,
            Timeout = 100, PacketRetryCount = 0, PacketRetryDelay = 1, MaximumPayloadSize = 256, customV9CommKey = key,
        };

        /// <summary>
        /// True when connecting and reading the settings succeed with the given key. Any exception
        /// gives false, so a wrong key and a closed port look alike.
        /// </summary>
        private static bool Answers(string transport, ushort port, byte address, byte[] key)
        {
            try
            {
                using (var connector = new FentevoConnector(Line(transport, port, key)))
                using (var controller = connector.Connect(address, CommunicationBus.Primary))
                    controller.GetApplicationSettings();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // ---- crypto keys and the custom V9 key

        [Fact]
        public void KeyFileKeepsSavedKeysAndDeletesOne()
        {
            string file = Path.Combine(dir, "keys.txt");
            object v9 = NewKey(KeyTypes.V9Comm, 1, "comm", 0x10), lockart = NewKey(KeyTypes.Lockart, 2, "lock", 0x40);
            Static(KeysHandling, "SaveKey", file, v9);
            Static(KeysHandling, "SaveKey", file, lockart);

            // Keys saved one by one to the same file come back in saving order, with every field
            // and the key data intact.
            Assert.Equal(new[] { Describe(v9), Describe(lockart) }, AllKeys(file).Select(Describe));

            // DeleteKey reports true and leaves only the other key.
            Assert.True((bool)Static(KeysHandling, "DeleteKey", file, v9));
            Assert.Equal(new[] { Describe(lockart) }, AllKeys(file).Select(Describe));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ImportTakesTheKeyPickedOutOfSeveral(bool select)
        {
            string source = Path.Combine(dir, "export.txt");
            // Three keys of two types are saved to an export file, and the dialog's second row is
            // picked from them.
            var keys = new[] { NewKey(KeyTypes.V9Comm, 1, "first", 1), NewKey(KeyTypes.V9Comm, 2, "second", 2), NewKey(KeyTypes.Fentevo3Pro, 3, "third", 3) };
            foreach (object key in keys)
                Static(KeysHandling, "SaveKey", source, key);
            FirmwareUpload form = ShowForm();

            WithDialog<SelectCryptoKeyForm>(dialog =>
            {
                var grid = Get<DataGridView>(dialog, "dgvKeys");
                // Row 1 must hold the second key, which is the one expected in the key file after
                // Select.
                grid.CurrentCell = grid.Rows[1].Cells[0];
                Get<Button>(dialog, select ? "btnSelect" : "btnCancel").PerformClick();
            }, () => Call(form, "ImportKey", source));

            // Select imports only the picked key into the form's key file, and Cancel imports
            // none.
            Assert.Equal(select ? new[] { Describe(keys[1]) } : new string[0], AllKeys(Get<string>(form, "CryptoKeyFile")).Select(Describe));
        }

        [Fact]
        public void SetV9CommKeyIsTakenUpAtTheControllersRestart()
        {
            FirmwareUpload form = ShowForm();
            PelmeRiaDiscoveryController controller = SearchAndSelect(form, 1);
            // With the custom key box checked, generating makes the new key the form's selected
            // key, and its data is read back here.
            Get<CheckBox>(form, "chbUseCustomV9CommKey").Checked = true;
            Call(form, "btnGenerateV9CommKey_Click", null, EventArgs.Empty);
            byte[] newKey = (byte[])CryptoKey.GetProperty("keyData", All).GetValue(Get(form, "selectedKey"));

            RunOnSelected(form, "btnSetV9CommKey_Click", controller);

            // Until the restart the controller answers with its old key only, which the line keeps.
            Assert.Same(newKey, Get(form, "currentV9CommKey"));
            Assert.True(Answers("COM3", 0, 1, null));
            Assert.False(Answers("COM3", 0, 1, newKey));
            // The list's line still has the old key, so only the reset itself gets through.
            RunOnSelected(form, "btnReset_Click", controller, false);
            // After the restart the original key is refused and only the new one is accepted.
            Assert.False(Answers("COM3", 0, 1, null));
            Assert.True(Answers("COM3", 0, 1, newKey));
        }

        // ---- network modules

        [Fact]
        public void ChangedModuleSettingsShowOnTheNextDiscovery()
        {
            FirmwareUpload form = ShowForm();
            // Discovery on the UDP tab lists the one simulated module. The joined text takes
            // columns 0, 1, 4, 5 and 8 of each row, and column 8 is the port changed below.
            Get<TabControl>(form, "tacCommunicationTypes").SelectedTab = Get<TabPage>(form, "tapUDPCommunication");
            var list = Get<ListView>(form, "lstNetworkDevices");
            Call(form, "btnFindNetworkDevices_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "02-00-5E-12-34-56|9Y0|Iron|127.0.0.1|1001" }, list.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[1].Text + "|" + i.SubItems[4].Text + "|" + i.SubItems[5].Text + "|" + i.SubItems[8].Text));

            list.Items[0].Selected = true;
            // The settings dialog saves port 1002. The next discovery must show it, and a
            // controller must answer on that port at the loopback address.
            WithDialog<ControllerSettings>(dialog =>
            {
                Get<NumericUpDown>(dialog, "nudNetPort").Value = 1002;
                Call(dialog, "btnSaveClicked", null, EventArgs.Empty);
            }, () => Call(form, "btnChangeNetworkDeviceSettings_Click", null, EventArgs.Empty));
            Call(form, "btnFindNetworkDevices_Click", null, EventArgs.Empty);

            Assert.Equal("1002", list.Items[0].SubItems[8].Text);
            Assert.True(Answers("127.0.0.1", 1002, 1, null));
        }

        // ---- the update list

        [Fact]
        public void UpdateListKeepsOnlyNewerVersionsAndTheChosenOneIsStarted()
        {
            string updates = Path.Combine(dir, "updates");
            Directory.CreateDirectory(updates);
            foreach (string name in new[] { "FirmwareUpload-v2.3.9.0.exe", "FirmwareUpload-v2.4.0.0.exe", "FirmwareUpload-v2.4.0.1.exe", "readme.txt" })
                File.WriteAllText(Path.Combine(updates, name), name);
            // The stand-in installer that the build puts in stubs/updates/.
            File.Copy(Path.Combine(SourceFolder(), "..", "stubs", "updates", "FirmwareUpload-v2.5.0.0.exe"), Path.Combine(updates, "FirmwareUpload-v3.0.0.0.exe"));
            // Binding port 0 lets the OS choose a free port. The listener is stopped at once so
            // the server script can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string script = Path.Combine(SourceFolder(), "..", "stubs", "update-server.py");
            // Runs the server script with python3, serving the updates folder on the chosen port;
            // its output is redirected so it can be read.
            using (Process server = Process.Start(new ProcessStartInfo("python3", $"\"{script}\" --port {port} --dir \"{updates}\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                // The process-wide default proxy is saved here and restored in finally, so later
                // web requests in the run are not affected.
                IWebProxy proxy = WebRequest.DefaultWebProxy;
                try
                {
                    // Blocks until the server prints its first line, which is taken as the sign
                    // that it is listening.
                    server.StandardOutput.ReadLine();
                    // The code's fixed address is reached through the stand-in, which also answers as a proxy.
                    WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
                    var results = new FirmwareUpdateResults();
                    forms.Add(results);
                    var list = Get<ListView>(results, "lstUpdates");
                    // The results form fetches the list by itself once constructed, so the test
                    // only waits for the first row.
                    WaitFor(() => list.Items.Count > 0);

                    Assert.Equal(new[] { "FirmwareUpload-v2.4.0.1.exe", "FirmwareUpload-v3.0.0.0.exe" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                    // Each row's Tag holds the download URL, ending in /files/ and the file name.
                    Assert.EndsWith("/files/FirmwareUpload-v3.0.0.0.exe", (string)list.Items[1].Tag);

                    // The update is downloaded and started silently, and the dialog ends with OK.
                    string installer = Path.Combine(dir, "FirmwareUpload-v3.0.0.0.exe");
                    // Update is looked up by its (string, string) signature and returns a Task. It
                    // is given the row's URL and the path to save the download to.
                    var update = (System.Threading.Tasks.Task)typeof(FirmwareUpdateResults).GetMethod("Update", All, null, new[] { typeof(string), typeof(string) }, null)
                        .Invoke(results, new[] { list.Items[1].Tag, installer });
                    // The wait also covers the .log that the started program writes next to
                    // itself.
                    WaitFor(() => update.IsCompleted && File.Exists(Path.ChangeExtension(installer, ".log")));
                    Assert.Null(update.Exception);
                    Assert.Equal(DialogResult.OK, results.DialogResult);
                    // The installer must have been started with the /SILENT argument.
                    Assert.EndsWith("ran with arguments: /SILENT" + Environment.NewLine, File.ReadAllText(Path.ChangeExtension(installer, ".log")));
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                    server.Kill();
                }
            }
        }

        // ---- Lockart configuration and Advanced

        [Theory]
        [InlineData(0, 0, "Configuration card set.")]
        [InlineData(3, 0, "Battery change card created.")]
        [InlineData(1, 5, "Lock unit with serial number 7005 configured.")]
        public void ConfigurationWorkerWritesCardsThroughTheController(int configurationType, int door, string status)
        {
            FirmwareUpload form = ShowForm();
            // The double click makes the key generation button visible on the crypto keys tab, as
            // the next check confirms.
            Call(form, "pictureBox1_DoubleClick", null, EventArgs.Empty);
            var tabs = Get<TabControl>(form, "tacCommunicationTypes");
            tabs.SelectedTab = Get<TabPage>(form, "tapCryptoKeys");
            Application.DoEvents();
            Assert.True(Get<Button>(form, "btnGenerateLockartKey").Visible);
            Get<Button>(form, "btnGenerateLockartKey").PerformClick();
            // The generated key becomes the selected key, and type 0 must write its data with the
            // card.
            byte[] lockartKey = (byte[])CryptoKey.GetProperty("keyData", All).GetValue(Get(form, "selectedKey"));
            tabs.SelectedTab = Get<TabPage>(form, "tapLockartConfiguration");
            Get<ComboBox>(form, "cmbIPCOM").Text = "127.0.0.1";
            Get<NumericUpDown>(form, "nudAddress").Value = 1;
            // Types 0, 3 and 1 lead to the three statuses in the data; only type 1 also gets a
            // door number.
            Get<ComboBox>(form, "cmbConfigurationType").SelectedIndex = configurationType;
            if (door > 0)
                Get<NumericUpDown>(form, "nudDoorID").Value = door;
            var grid = Get<DataGridView>(form, "dgvConfiguration");

            Get<Button>(form, "btnStartConfiguration").PerformClick();
            // A row's status is in column 3. On timeout the whole grid is dumped to show how far
            // the worker got.
            WaitFor(() => grid.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells[3].Value == status),
                    () => string.Join("; ", grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)))));
            Get<Button>(form, "btnStopConfiguration").PerformClick();
            // Stopping clears configurationCTS and enables Start again, so the worker has ended
            // before the controller is read directly.
            WaitFor(() => Get(form, "configurationCTS") == null && Get<Button>(form, "btnStartConfiguration").Enabled);

            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[3].Value == status);
            // Column 0 holds the door (0 when none was set) and column 1 must not be empty. Column
            // 2 holds the lock's serial only for a lock unit.
            Assert.Equal((ushort)door, row.Cells[0].Value);
            Assert.NotEqual(string.Empty, row.Cells[1].Value);
            Assert.Equal(door > 0 ? "7005" : string.Empty, row.Cells[2].Value);
            if (door > 0)
                Assert.True(Get<NumericUpDown>(form, "nudDoorID").Value > door);
            // Only "Configure key" writes the active Lockart key with the card (ConfigurationKey, after the card's request header).
            using (IFentevoController controller = new FentevoConnector("127.0.0.1", 1001).Connect(1))
                Assert.Equal(configurationType == 0 ? lockartKey : new byte[32], controller.MemoryRead(SDKV9Table.ProtocolCards, 21, 32));
        }

        [Fact]
        public void ConfigurationWorkerWaitsBetweenTriesWhenTheLineIsLost()
        {
            FirmwareUpload form = ShowForm();
            Call(form, "pictureBox1_DoubleClick", null, EventArgs.Empty);
            Get<TabControl>(form, "tacCommunicationTypes").SelectedTab = Get<TabPage>(form, "tapLockartConfiguration");
            Get<ComboBox>(form, "cmbIPCOM").Text = "COM3";
            Get<NumericUpDown>(form, "nudAddress").Value = 1;
            Get<ComboBox>(form, "cmbConfigurationType").SelectedIndex = 1;
            Get<NumericUpDown>(form, "nudDoorID").Value = 5;
            var grid = Get<DataGridView>(form, "dgvConfiguration");
            Get<Button>(form, "btnStartConfiguration").PerformClick();
            // The worker has set the card and now waits for the lock to confirm; the line is
            // removed only from this point.
            WaitFor(() => grid.Rows.Cast<DataGridViewRow>().Any(r => ((string)r.Cells[3].Value).StartsWith("Configuration card set, waiting")));

            // The COM3 adapter is unplugged before the lock confirms: the line no longer opens.
            string unplugged = Path.Combine(dir, "unplugged.txt");
            // Every simulation line mentioning COM3 is dropped, so that line can no longer be
            // opened.
            File.WriteAllLines(unplugged, File.ReadAllLines(SimFile).Where(l => !l.Contains("COM3")));
            SDKV9Simulation.Load(unplugged);
            int reports = 0;
            // Counts only changes to the status column.
            grid.CellValueChanged += (sender, e) => reports += e.ColumnIndex == 3 ? 1 : 0;
            var watch = Stopwatch.StartNew();
            // Over 1.5 s, tries spaced apart by the worker must lead to exactly one status change.
            WaitFor(() => watch.ElapsedMilliseconds > 1500);
            Get<Button>(form, "btnStopConfiguration").PerformClick();
            WaitFor(() => Get(form, "configurationCTS") == null);

            Assert.Equal(1, reports);
        }

        [Theory]
        [InlineData(1, new uint[] { 10012345, 10023456, 10034567, 0 })]
        [InlineData(2, new uint[0])]
        public void DownloadUsersSavesTheUserTableUpToItsFirstEmptyPacket(byte address, uint[] cards)
        {
            FirmwareUpload form = ShowForm();
            PelmeRiaDiscoveryController controller = SearchAndSelect(form, address);
            string file = Path.Combine(dir, "Users.bin");
            // The save dialog is Mono's own form: its file name box and its Save button are answered.
            WithDialog<Form>(dialog =>
            {
                var controls = new List<Control>();
                // Walks the dialog's control tree level by level and collects every control, since
                // the file name box and the Save button sit in nested containers.
                for (var open = new List<Control> { dialog }; open.Count > 0; open = open.SelectMany(c => c.Controls.Cast<Control>()).ToList())
                    controls.AddRange(open);
                // The only editable drop-down combo box is taken as the file name box; Single
                // throws if there are none or several.
                controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            }, () => RunOnSelected(form, "btnDownloadUsers_Click", controller));

            byte[] users = File.ReadAllBytes(file);
            // The file is 256 bytes when cards exist and empty otherwise. Card numbers are read
            // with BitConverter at 16-byte steps, so the three cards sit at 0, 16 and 32, and the
            // entry at 48 reads 0.
            Assert.Equal(cards.Length == 0 ? 0 : 256, users.Length);
            Assert.Equal(cards, Enumerable.Range(0, cards.Length).Select(i => BitConverter.ToUInt32(users, 16 * i)));
        }

        [Fact]
        public void EventOffsetWrittenIsReadBack()
        {
            FirmwareUpload form = ShowForm();
            PelmeRiaDiscoveryController controller = SearchAndSelect(form, 2);
            Get<NumericUpDown>(form, "nudLastEventOffset").Value = 123456;

            // A reset logs one event on the controller, which moves its write offset past it.
            RunOnSelected(form, "btnReset_Click", controller);
            // Writes 123456 as the last event offset after the reset has logged its event.
            RunOnSelected(form, "btnWriteEventOffset_Click", controller);
            // The box is cleared so that the read must refill it from the controller.
            Get<NumericUpDown>(form, "nudLastEventOffset").Value = 0;
            RunOnSelected(form, "btnReadEventOffset_Click", controller);

            Assert.Equal(123456, Get<NumericUpDown>(form, "nudLastEventOffset").Value);
            // The new-event offset is 1, which counts the single event the reset logged.
            Assert.Equal(1, Get<NumericUpDown>(form, "nudNewEventOffset").Value);
        }
    }
}
