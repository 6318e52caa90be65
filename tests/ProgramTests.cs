/*
 * Drives the upload program's main window and its command line against the simulated controllers
 * loaded from SimFile, reaching private controls and handlers through reflection. Each test
 * instance reloads the simulation, clears the captured request log and points XDG_CONFIG_HOME at
 * its own temporary folder. Dispose restores the synchronization context and that variable,
 * deletes the folder and reloads the simulation. Window tests build a form with NewForm, click
 * handlers, and pump messages with WaitFor until the controller list is enabled again, which they
 * treat as the end of an operation. Assertions read the status strip, list columns and the request
 * lines the simulation logs under "Stubs". The Collection attribute keeps these tests from running
 * in parallel with others in that collection, because they share the simulation and the process
 * environment.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Fentevo.Firmware;
using Fentevo.Firmware.Upload;
using Fentevo.FentevoLib;
using Fentevo.SDK.V9;
using log4net;
using log4net.Appender;
using log4net.Repository.Hierarchy;
using PelmeRia;
using PelmeRia.Manager;
using Xunit;

namespace Tests
{
    /// <summary>The program's main window (search, list, upload, operations, settings dialogs) and its command line, on
    /// the simulated controllers. Each test starts from a freshly loaded set and leaves it so.</summary>
    [Collection("Simulated controllers")]
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// Reaches public and private, instance and static members, since the tests read private
        /// controls and call private event handlers.
        /// </summary>
        private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// The FENTEVO_SIM_FILE variable, when set, overrides the simulation file that sits next to
        /// the simulation assembly.
        /// </summary>
        private static readonly string SimFile = Environment.GetEnvironmentVariable("FENTEVO_SIM_FILE")
            ?? Path.Combine(Path.GetDirectoryName(typeof(SDKV9Simulation).Assembly.Location), "simulated-controllers.txt");
        /// <summary>
        /// Path of the program's own assembly; RunCommandLine starts it under mono, and the
        /// constructor stores it in the program's AssemblyLocation field.
        /// </summary>
        private static readonly string Exe = typeof(FirmwareUpload).Assembly.Location;
        /// <summary>
        /// Static, so one appender gathers the request lines of every test; the constructor clears
        /// it before each test, and some tests clear it again right before the action they check.
        /// </summary>
        private static readonly MemoryAppender requests = new MemoryAppender();

        /// <summary>
        /// A new folder per test instance, holding the settings file and firmware copies; Dispose
        /// deletes it with everything in it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ProgramTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured at construction so Dispose can put back the context that NewForm replaces.
        /// </summary>
        private readonly SynchronizationContext context = SynchronizationContext.Current;
        /// <summary>
        /// Saved so Dispose can restore the caller's value, null included, after the constructor
        /// redirects it.
        /// </summary>
        private readonly string configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        static ProgramTests()
        {
            // Logger named "Stubs" in the simulation assembly's repository; the tests read what
            // the simulated controllers received from what it logs.
            var logger = (Logger)LogManager.GetLogger(typeof(SDKV9Simulation).Assembly, "Stubs").Logger;
            logger.AddAppender(requests);
            // log4net treats an unconfigured hierarchy as disabled at every level, so without this
            // flag no event would reach the appender.
            logger.Repository.Configured = true;
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test.
        /// </summary>
        public ProgramTests()
        {
            // Reloading gives each test the same starting addresses and models, whatever an
            // earlier test changed.
            SDKV9Simulation.Load(SimFile);
            requests.Clear();
            Directory.CreateDirectory(dir);
            // The settings file goes to the application data folder, which Mono takes from XDG_CONFIG_HOME.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            typeof(FirmwareUpload).Assembly.GetType("Fentevo.Firmware.Upload.Program").GetField("AssemblyLocation", All).SetValue(null, Exe);
        }

        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(context);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            // The recursive delete also removes the settings file and firmware files the test
            // wrote.
            Directory.Delete(dir, true);
            // Reloaded again so that a test which moved a controller, as the settings dialog test
            // does, leaves the next test in the collection an unchanged set.
            SDKV9Simulation.Load(SimFile);
        }

        /// <summary>Progress and awaits of the form come back to this thread, pumped by WaitFor. The form is shown,
        /// because Mono's ListView keeps a selection only once it has a window.</summary>
        private static FirmwareUpload NewForm()
        {
            // Continuations posted to this context run only when the thread pumps messages, so
            // tests must go through WaitFor or DoEvents to let an operation finish.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var form = new FirmwareUpload();
            form.Show();
            // Processes the messages that showing queues, so the window handle exists before any
            // selection is made.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelled control name ends in a
        /// NullReferenceException rather than a wrong value.
        /// </summary>
        private static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, All).GetValue(o);
        private static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, All).Invoke(o, args);
        /// <summary>
        /// Handlers get a null sender and EventArgs.Empty, matching the (object, EventArgs)
        /// signature; handlers with another argument type go through Call.
        /// </summary>
        private static void Click(object o, string handler) => Call(o, handler, null, EventArgs.Empty);
        /// <summary>
        /// First item of the bottom status strip, which carries the outcome text such as "Search
        /// succeeded on 3 devices.".
        /// </summary>
        private static string Status(FirmwareUpload form) => Get<StatusStrip>(form, "statusStripBottom").Items[0].Text;
        private static ListView List(FirmwareUpload form) => Get<ListView>(form, "lstControllers");

        private static void WaitFor(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                // Fails the test after 30 seconds instead of hanging when the condition never
                // turns true.
                Assert.True(watch.ElapsedMilliseconds < 30000, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // One more pump after the condition holds runs callbacks that were queued around the
            // moment it turned true.
            Application.DoEvents();
        }

        /// <summary>A search on the transport through "Find controllers on selected line", waited for until it ends.</summary>
        private static FirmwareUpload Search(string transport, CommunicationProtocol protocol = CommunicationProtocol.Networked)
        {
            var form = NewForm();
            Get<TextBox>(form, "txtTransport").Text = transport;
            Get<ComboBox>(form, "cmbCommProtocol").SelectedItem = protocol;
            Click(form, "btnFindControllersOnLine_Click");
            // The list is enabled again when the search ends, also when nothing answers, as the
            // COM9 case shows.
            WaitFor(() => List(form).Enabled);
            return form;
        }

        private static PelmeRiaDiscoveryController SelectOnly(FirmwareUpload form, byte address)
        {
            // Clears any earlier selection first, so only the controller at this address is
            // selected when the handler runs.
            Click(form, "btnClearSelected_Click");
            // First throws when no row has that address, which fails the test at once.
            ListViewItem item = List(form).Items.Cast<ListViewItem>().First(i => ((PelmeRiaDiscoveryController)i.Tag).Address == address);
            item.Selected = true;
            // The Tag object is returned so the test can check it after the form has updated it.
            return (PelmeRiaDiscoveryController)item.Tag;
        }

        private static string PackedFirmware(string dir)
        {
            // Fixed names in dir: File.Copy does not overwrite, so a second call in the same
            // folder throws.
            string hex = Path.Combine(dir, "9Y1_90900.hex"), packed = Path.Combine(dir, "9Y1_90900.fw");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "9Y1_90900.hex"), hex);
            bool ok = true;
            // Writes the packed .fw file from the hex copy, leaving the hex copy beside it.
            new FirmwareCommon(hex, packed).dataToEencrypt(ref ok);
            return packed;
        }

        // ---- search, list, settings file

        [Theory]
        [InlineData("COM3", "Search succeeded on 3 devices.", "9Y1 1,9Y2 2,TR1 5")]
        [InlineData("127.0.0.1", "Search succeeded on 1 device.", "9Y0 1")]
        [InlineData("COM9", "Search failed.", "")]
        public void SearchListsTheControllersThatAnswer(string transport, string status, string rows)
        {
            // Rows read as model (column 0) and address (column 6): COM3 answers at 1, 2 and 5,
            // the network address at 1, and COM9 at none, which joins to an empty string.
            using (FirmwareUpload form = Search(transport))
            {
                // StartsWith, since the status may carry more text after the summary.
                Assert.StartsWith(status, Status(form));
                Assert.Equal(rows, string.Join(",", List(form).Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + " " + i.SubItems[6].Text)));
            }
        }

        /// <summary>
        /// Searches only the address in nudControlerAddress: 5 is answered by one controller on
        /// COM3, 7 by none, so the status reads failed and the list stays empty.
        /// </summary>
        [Theory]
        [InlineData(5, "Search succeeded on 1 device.", "TR1 5")]
        [InlineData(7, "Search failed.", "")]
        public void FindOneControllerSearchesTheAddressBox(int address, string status, string rows)
        {
            using (FirmwareUpload form = NewForm())
            {
                Get<TextBox>(form, "txtTransport").Text = "COM3";
                Get<NumericUpDown>(form, "nudControlerAddress").Value = address;
                Click(form, "btn0Search_Click");
                WaitFor(() => List(form).Enabled);

                Assert.StartsWith(status, Status(form));
                Assert.Equal(rows, string.Join(",", List(form).Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + " " + i.SubItems[6].Text)));
            }
        }

        /// <summary>Connect adds the controller in the address box to the list; the status covers it alone, and the rows
        /// already listed keep theirs.</summary>
        [Fact]
        public void ConnectReportsOnlyTheControllerItAskedFor()
        {
            using (FirmwareUpload form = NewForm())
            {
                // Column 9 holds each row's own result text, which an operation on another row
                // must leave alone.
                Func<string> rows = () => string.Join(",", List(form).Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + " " + i.SubItems[9].Text));
                Get<TextBox>(form, "txtTransport").Text = "COM3";
                Get<NumericUpDown>(form, "nudControlerAddress").Value = 1;
                Click(form, "btn0Search_Click");
                WaitFor(() => List(form).Enabled);

                Get<NumericUpDown>(form, "nudControlerAddress").Value = 3;
                Click(form, "btnConnect_Click");
                WaitFor(() => List(form).Enabled);
                // Address 3 does not answer on COM3: the status names line and address and turns
                // red, and the row from the first search keeps its text.
                Assert.StartsWith("Connect failed. Controller COM3/3: no answer", Status(form));
                Assert.Equal(System.Drawing.Color.Red, Get<StatusStrip>(form, "statusStripBottom").Items[0].ForeColor);
                Assert.Equal("9Y1 Search succeeded. ", rows());

                Get<NumericUpDown>(form, "nudControlerAddress").Value = 2;
                Click(form, "btnConnect_Click");
                WaitFor(() => List(form).Enabled);
                // Address 2 answers; the summary counts only this one device, while the row for
                // address 1 keeps its search result.
                Assert.Equal("Connect succeeded on 1 device.", Status(form));
                Assert.Equal("9Y1 Search succeeded. ,9Y2 Connect succeeded. ", rows());
            }
        }

        [Fact]
        public void ColumnClickSortsAndASecondClickReverses()
        {
            using (FirmwareUpload form = Search("COM3"))
            {
                Func<string> addresses = () => string.Join(",", List(form).Items.Cast<ListViewItem>().Select(i => i.SubItems[6].Text));
                // The handler is called directly with column 6, the address; the first click sorts
                // ascending, 1,2,5, and the same column again reverses it to 5,2,1.
                Call(form, "SortListViewByColumn", List(form), new ColumnClickEventArgs(6));
                Assert.Equal("1,2,5", addresses());
                Call(form, "SortListViewByColumn", List(form), new ColumnClickEventArgs(6));
                Assert.Equal("5,2,1", addresses());
            }
        }

        [Theory]
        [InlineData("COM3", true)]
        [InlineData("FT123456", true)]
        [InlineData("192.168.1.20", true)]
        [InlineData("1.2.3", false)]
        [InlineData("COM 3", false)]
        public void TransportTextTurnsTheSearchOnOnlyWhenValid(string text, bool valid)
        {
            using (var form = NewForm())
            {
                Get<TextBox>(form, "txtTransport").Text = text;
                // The search button follows the text as it is set: a COM name, an FT name or a
                // full dotted IPv4 address enables it, while three parts or a space disables it.
                Assert.Equal(valid, Get<Button>(form, "btnFindControllersOnLine").Enabled);
            }
        }

        [Fact]
        public void ClosingSavesTheLinesThatTheNextStartReads()
        {
            using (var form = NewForm())
            {
                Get<TextBox>(form, "txtTransport").Text = "127.0.0.1";
                Get<NumericUpDown>(form, "nudTCPPort").Value = 1234;
                Get<NumericUpDown>(form, "nudPort").Value = 4321;
                Get<ComboBox>(form, "cmbIPCOM").Text = "COM7";
                // The closing handler is called directly; it writes the settings file into dir,
                // because XDG_CONFIG_HOME points there.
                Call(form, "FirmwareUpload_FormClosing", null, new FormClosingEventArgs(CloseReason.UserClosing, false));
            }
            using (var form = NewForm())
            {
                // The second form's constructor reads the same file back into all four controls.
                Assert.Equal("127.0.0.1", Get<TextBox>(form, "txtTransport").Text);
                Assert.Equal(1234, Get<NumericUpDown>(form, "nudTCPPort").Value);
                Assert.Equal(4321, Get<NumericUpDown>(form, "nudPort").Value);
                Assert.Equal("COM7", Get<ComboBox>(form, "cmbIPCOM").Text);
            }
        }

        // ---- firmware upload

        [Fact]
        public void CommandLineUploadsToEachTransportAndSkipsAMalformedController()
        {
            string packed = PackedFirmware(dir);
            // Controller arguments read as address, IP, transport and line or port: one each over
            // Serial, UDP and USB, then one whose IP has two parts and one with an empty line;
            // address 2 on COM3 must get no request.
            string output = RunCommandLine($"vhod={packed} controller=1,0.0.0.0,Serial,COM3 controller=1,127.0.0.1,UDP,1001 " +
                                           "controller=1,0.0.0.0,USB,FT123456 controller=2,1.2,Serial,COM3 controller=1,0.0.0.0,USB,");

            Assert.Contains("File is ok", output);
            Assert.Contains("Firmware 90900 started COM3/1", output);
            Assert.Contains("Firmware 90900 started 127.0.0.1:1001/1", output);
            Assert.Contains("Firmware 90900 started FT123456/1", output);
            // The simulated controllers' request lines appear in the program's output, so the
            // keypad reset after the upload can be checked there.
            Assert.Contains("[COM3] address 1: ExecuteFunction ResetScrKeypad", output);
            Assert.DoesNotContain("COM3] address 2", output);

            // A file that is no firmware file is uploaded to no controller.
            output = RunCommandLine($"vhod={Path.ChangeExtension(packed, ".hex")} controller=1,0.0.0.0,Serial,COM3");
            Assert.Contains("Bad file!!!", output);
            Assert.DoesNotContain("[COM3]", output);
        }

        /// <summary>The program with these arguments; its output, once it has ended with no error.</summary>
        private string RunCommandLine(string arguments)
        {
            // The executable path is quoted so a folder path with spaces still works; the child
            // runs in the test's own dir.
            var start = new ProcessStartInfo("mono", $"\"{Exe}\" {arguments}") { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = dir };
            using (Process process = Process.Start(start))
            {
                // Output is read to the end before WaitForExit, so a full pipe cannot block the
                // child while the parent waits for it.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // A nonzero exit fails the test with the output as the message.
                Assert.True(process.ExitCode == 0, output);
                return output;
            }
        }

        [Fact]
        public void WindowUploadBringsTheFirmwareVersion()
        {
            // Decrypting the packed file yields the raw image that the window would hold after a
            // file was chosen.
            Assert.True(new FirmwareCommon(PackedFirmware(dir)).DecryptFirmware(out byte[] firmware));
            using (FirmwareUpload form = Search("COM3"))
            {
                PelmeRiaDiscoveryController controller = SelectOnly(form, 1);
                // Set directly into the private field, skipping the file dialog.
                form.GetType().GetField("selectedFirmware", All).SetValue(form, firmware);
                Click(form, "btnUploadFirmware_Click");
                WaitFor(() => List(form).Enabled);

                Assert.Equal("Upload firmware succeeded on 1 device.", Status(form));
                // The controller object itself is updated to version 90900, and its row shows it
                // as 9.9.0 in column 1.
                Assert.Equal(90900, controller.Version);
                Assert.Equal("9.9.0", List(form).Items.Cast<ListViewItem>().Single(i => i.Tag == controller).SubItems[1].Text);
                // Exactly one keypad reset request follows the upload on address 1.
                Assert.Equal(1, requests.GetEvents().Count(e => e.RenderedMessage.Contains("[COM3] address 1: ExecuteFunction ResetScrKeypad")));
            }
        }

        // ---- operations and the settings dialogs

        [Theory]
        [InlineData("btnReset_Click", "Reset", "ExecuteFunction Reset")]
        [InlineData("btnSetTime_Click", "Set time", "WriteTable DateTime")]
        [InlineData("btnSetFactoryDefaultsClick", "Factory defaults", "ExecuteFunction FactoryDefaults")]
        [InlineData("btnFormat_Click", "Format", "ExecuteFunction Format")]
        [InlineData("btnIdentify_Click", "Identify", "ExecuteFunction Identify")]
        [InlineData("btnStartAddressing_Click", "Start addressing", "ExecuteFunction StartAddressing")]
        [InlineData("btnStopAddressing_Click", "Stop addressing", "ExecuteFunction StopAddressing")]
        [InlineData("btnSendAV_Click", "Send AV", "WriteTable KeypadImages offset 16 length 4")]
        public void OperationRunsOnTheSelectedControllerOnly(string handler, string action, string request)
        {
            // Each handler is checked the same way: the status names the action, the expected
            // request reaches address 2, and no request goes anywhere else.
            using (FirmwareUpload form = Search("COM3"))
            {
                // Send AV sends the files that the constructor loaded: two images, one after the other.
                Config.DefaultKeypadImages = new[] { Path.Combine(dir, "a.jig"), Path.Combine(dir, "b.jig") };
                // 16 bytes then 4: the second image is written at offset 16, right after the
                // first, which is the request the Send AV case expects.
                File.WriteAllBytes(Config.DefaultKeypadImages[0], new byte[16]);
                File.WriteAllBytes(Config.DefaultKeypadImages[1], new byte[4]);
                // No sounds, so Send AV writes only the images.
                Config.DefaultKeypadSounds = new string[0];
                SelectOnly(form, 2);
                // Cleared after the search and selection, so only requests made by the handler are
                // checked.
                requests.Clear();
                Click(form, handler);
                WaitFor(() => List(form).Enabled);

                Assert.Equal(action + " succeeded on 1 device.", Status(form));
                Assert.Contains(requests.GetEvents(), e => e.RenderedMessage.StartsWith("[COM3] address 2: " + request));
                // Each logged line must be for COM3 address 2; a request to any other controller
                // fails here.
                Assert.DoesNotContain(requests.GetEvents(), e => !e.RenderedMessage.StartsWith("[COM3] address 2:"));
            }
        }

        [Fact]
        public void ProtocolReaderSearchFindsTheReadersBehindTheSelectedControllerOnly()
        {
            using (FirmwareUpload form = Search("COM3"))
            {
                SelectOnly(form, 1);
                Click(form, "btnFindProtocolReaders_Click");
                WaitFor(() => List(form).Enabled);

                Assert.True(Get<Label>(form, "lblProtocolReaders").Visible);
                Assert.Equal("Search succeeded on 2 devices.", Status(form));
                // Columns 0, 1, 2, 3, 5 and 6 of each reader row; both readers sit on COM3, at
                // addresses 1 and 2.
                Assert.Equal("9P1 9.5.0 CkEntry4Net ProtocolReader COM3 1,9P2 9.5.10 CkEntryEthNoKeys ProtocolReader COM3 2",
                    string.Join(",", List(form).Items.Cast<ListViewItem>().Select(i => string.Join(" ", new[] { 0, 1, 2, 3, 5, 6 }.Select(c => i.SubItems[c].Text)))));

                // A new line search puts the controllers back in the list, so address 2 can be
                // selected.
                Click(form, "btnFindControllersOnLine_Click");
                WaitFor(() => List(form).Enabled);
                SelectOnly(form, 2);
                Click(form, "btnFindProtocolReaders_Click");
                WaitFor(() => List(form).Enabled);

                // Controller 2 has no readers: the status reports failure and the list is emptied
                // rather than keeping the old rows.
                Assert.StartsWith("Search failed. No controller answered", Status(form));
                Assert.Empty(List(form).Items);
            }
        }

        /// <summary>Change controller settings on the selected controller: the dialog (answered by a timer once it is
        /// filled) saves a new address, the controller answers there and the list shows it.</summary>
        [Theory]
        [InlineData(1, typeof(ControllerSettings), "btnSaveClicked")]
        [InlineData(5, typeof(CodeksTableReaderControllerSettings), "btnSave_Click")]
        public void SettingsDialogSavesTheNewAddress(byte address, Type dialogType, string save)
        {
            using (FirmwareUpload form = Search("COM3", CommunicationProtocol.Classic))
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // Address 1 opens ControllerSettings and address 5 the table reader dialog; the
                // two name their save handler differently.
                PelmeRiaDiscoveryController controller = SelectOnly(form, address);
                // The timer ticks on this thread while the dialog is open; it waits until the
                // dialog exists and is fully opaque, then stops so that it acts only once.
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == dialogType);
                    if (dialog == null || dialog.Opacity < 1)
                        return;
                    timer.Stop();
                    Get<NumericUpDown>(dialog, "nudControllerAddress").Value = 9;
                    Click(dialog, save);
                };
                timer.Start();
                // Returns only after the timer's save has closed the dialog, so the asserts below
                // see the new address.
                Click(form, "btnChangeControllerSettings_Click");

                Assert.Equal(9, controller.Address);
                Assert.Equal("9", List(form).Items.Cast<ListViewItem>().Single(i => i.Tag == controller).SubItems[6].Text);
                // A fresh connection on the same line to address 9 on the primary bus shows that
                // the controller itself moved, not only the list row.
                using (var connector = new FentevoConnector(controller.CommLine))
                using (IFentevoController moved = connector.Connect(9, CommunicationBus.Primary))
                    Assert.Equal(controller.Model, moved.ToDiscovery().Model);
            }
        }
    }
}
