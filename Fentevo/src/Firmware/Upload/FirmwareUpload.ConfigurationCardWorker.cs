/*
 * Writes protocol cards through a controller for a configuration form and reports each step back
 * to it. Run first sets the controller's card keys over one connection. It then repeats a
 * connect-and-write cycle until the form's cancellation source is cancelled. Battery change cards,
 * disassembly cards and door 0 configuration cards are written once. Other door configuration
 * cards wait for a lock to confirm, then move on to the next door id from the form. Errors are
 * shown through UpdateConfigurationItem and retried after 2 seconds, and at the end Run disposes
 * and clears the form's cancellation source and re-enables the form.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Fentevo.FentevoLib.Logger;
using Fentevo.Models;
using PelmeRia;

namespace Fentevo.Firmware.Upload
{
    public partial class FirmwareUpload : Form
    {
        /// <summary>
        /// Logger shared by all FirmwareUpload code.
        /// </summary>
        static IMessageLog log = MessageLogFactory.GetMessageLogger(typeof(FirmwareUpload));

        /// <summary>
        /// Holds connection and card settings that the form sets before calling Run; Run reads
        /// doorId and writes it back as doors advance.
        /// </summary>
        private sealed class ConfigurationCardWorker
        {
            public string host;
            public ushort port;
            public byte address;
            public FirmwareUpload form;
            /// <summary>
            /// Door to configure: 0 makes a single configuration card with no lock wait, while any
            /// other value starts the per-door cycle and is replaced by the form's next door id
            /// after each confirmed lock.
            /// </summary>
            public ushort doorId;
            public ProtocolCardSystemCardType systemCardType;
            public ushort projectId;
            public byte[] configurationKey;

            internal void Run()
            {
                // If setting the keys fails, the token is cancelled, so the card loop below never
                // runs and Run goes straight to cleanup.
                try
                {
                    using (FentevoConnector keyConnector = new FentevoConnector(host, port))
                    {
                        using (IFentevoController keyController = keyConnector.Connect(address))
                        {
                            keyController.GetApplicationSettings();
                            form.UpdateConfigurationItem(doorId, 0, 0, "Setting controller keys...");
                            keyController.SetProtocolCardKeys(null, null, null, null, null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    form.UpdateConfigurationItem(doorId, 0, 0, ex.Message);
                    form.configurationCTS.Cancel();
                }

                // Passed by ref to each wait and kept across doors; it is shown only after a
                // successful wait.
                uint lockSerial = 0;
                while (!form.configurationCTS.Token.IsCancellationRequested)
                {
                    try
                    {
                        form.UpdateConfigurationItem(doorId, 0, 0, "Connecting to controller...");
                        // A new connection is opened on each pass, so an error anywhere in the
                        // pass is retried from scratch.
                        using (FentevoConnector connector = new FentevoConnector(host, port))
                        {
                            using (IFentevoController controller = connector.Connect(address))
                            {
                                controller.GetApplicationSettings();
                                PelmeRiaProtocolCardStatus status;

                                switch (systemCardType)
                                {
                                    case ProtocolCardSystemCardType.BatteryChange:
                                        form.UpdateConfigurationItem(doorId, 0, 0, "Creating battery change card...");
                                        // Card serial 0 is passed for both system cards, and the
                                        // returned status supplies the serial that is shown.
                                        status = controller.SetProtocolCardSystemCardType(0, systemCardType);
                                        form.UpdateConfigurationItem(doorId, status.CardSerial, 0, "Battery change card created.");
                                        // Cancelling ends the outer loop after this one card.
                                        form.configurationCTS.Cancel();
                                        break;

                                    case ProtocolCardSystemCardType.Disassembly:
                                        form.UpdateConfigurationItem(doorId, 0, 0, "Creating dissassembly card...");
                                        status = controller.SetProtocolCardSystemCardType(0, systemCardType);
                                        form.UpdateConfigurationItem(doorId, status.CardSerial, 0, "Dissassembly card created.");
                                        form.configurationCTS.Cancel();
                                        break;

                                    case ProtocolCardSystemCardType.None:
                                    default:
                                        form.UpdateConfigurationItem(doorId, 0, 0, "Setting configuration card...");
                                        status = controller.SetProtocolCardConfiguration(0, projectId, doorId, configurationKey);

                                        if (doorId == 0)
                                        {
                                            form.UpdateConfigurationItem(doorId, status.CardSerial, 0, "Configuration card set.");
                                            form.configurationCTS.Cancel();
                                        }
                                        else
                                        {
                                            form.UpdateConfigurationItem(doorId, status.CardSerial, 0, "Configuration card set, waiting lock configuration confirmation...");

                                            // Retries the wait until a lock confirms or the user
                                            // cancels; each failure updates the status text and
                                            // waits 2 seconds, and the same connection and card
                                            // serial are kept.
                                            while (!form.configurationCTS.Token.IsCancellationRequested)
                                            {
                                                try
                                                {
                                                    controller.WaitForProtocolCardConfiguration(status.CardSerial, projectId, doorId, ref lockSerial);
                                                    form.UpdateConfigurationItem(doorId, status.CardSerial, lockSerial, "Lock unit with serial number " + lockSerial.ToString() + " configured.");
                                                    // The next pass of the outer loop writes a new card
                                                    // for this new door id.
                                                    doorId = form.IncreaseConfigurationDoorId();
                                                    break;
                                                }
                                                catch (Exception waitEx)
                                                {
                                                    form.UpdateConfigurationItem(doorId, status.CardSerial, 0, "Configuration card set, waiting lock configuration confirmation... " + waitEx.Message);
                                                    if (!form.configurationCTS.Token.IsCancellationRequested)
                                                        Thread.Sleep(2000);
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Defaults shown when the exception carries no card data.
                        ulong cardSerial = 0;
                        string message = ex.Message;

                        // When the exception carries any data, both the ProtocolCardSerial and
                        // ProtocolCardError entries are read and cast to ulong and
                        // ProtocolCardError.
                        if (ex.Data.Count > 0)
                        {
                            cardSerial = (ulong)ex.Data["ProtocolCardSerial"];
                            ProtocolCardError cardError = (ProtocolCardError)ex.Data["ProtocolCardError"];
                            if (cardError == ProtocolCardError.IncorrectCardType)
                                message = "Incorrect configuration card type!";
                        }

                        form.UpdateConfigurationItem(doorId, cardSerial, 0, message);

                        // The sleep is skipped once cancelled, so cleanup is not delayed.
                        if (!form.configurationCTS.Token.IsCancellationRequested)
                            Thread.Sleep(2000);
                    }
                }

                // Reached only after the token is cancelled; the form's source is set to null
                // after it is disposed.
                form.configurationCTS.Dispose();
                form.configurationCTS = null;
                form.ToggleConfigurationForm(true);
            }
        }

        /// <summary>
        /// Explicit values start at 1, so a default of 0 matches no member.
        /// </summary>
        private enum OperationType
        {
            UploadFirmware = 1,
            Reset = 2,
            SetTime = 3,
            SetFactoryDefaults = 4,
        }
    }
}
