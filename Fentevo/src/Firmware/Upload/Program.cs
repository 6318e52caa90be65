/*
 * Entry point of the firmware upload tool, with a window mode and a command-line mode. With no
 * arguments beyond the program path it shows the FirmwareUpload dialog. Otherwise it reads each
 * argument: a vhod= argument names a firmware file to decrypt, and each controller= argument
 * describes a controller. It then uploads the firmware to every described controller in turn. The
 * static assembly fields are filled before logging starts, because the first log line uses them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PelmeRia;
using Fentevo.FentevoLib.Logger;
using Message = Fentevo.FentevoLib.Logger.Message;
using PelmeRia.Manager;
using System.Reflection;

namespace Fentevo.Firmware.Upload
{
internal static class Program
{
  public static string AssemblyLocation;
  public static string AssemblyTitle;
  public static string AssemblyCopyright;
  public static string AssemblyFileVersion;
  static IMessageLog log = MessageLogFactory.GetMessageLogger(typeof(Program));

  /// <summary>
  /// Holds Environment.GetCommandLineArgs(), whose first element is the program path, so a length
  /// below 2 means no user arguments.
  /// </summary>
  public static string[] commands;

  [STAThread]
  static void Main(string[] args)
	{
    Assembly assembly = Assembly.GetExecutingAssembly();

    AssemblyLocation = assembly.Location;
    AssemblyTitle = assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title;
    AssemblyCopyright = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;
    AssemblyFileVersion = assembly.GetCustomAttribute<AssemblyFileVersionAttribute>().Version;

    MessageLogger.InitLog4Net();
    log.LogMessage(Message.OPERATION, AssemblyTitle + " " + AssemblyFileVersion + " starting...", "", "Main");

    commands = Environment.GetCommandLineArgs();

    if (commands != null && commands.Length < 2)
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      try
      {
        FirmwareUpload mainForm = new FirmwareUpload();

        // Window mode: the dialog's result is not used, and exceptions from building or showing it
        // are logged and shown in a message box.
        if (mainForm.ShowDialog() == DialogResult.OK)
        {
        }
      }
      catch (Exception ex)
      {
        log.LogMessage(Message.EXCEPTION_NONFATAL, "FirmwareUpload: " + ex.Message, "", "", ex, -1);

        MessageBox.Show(ex.Message, "Unexpected error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    else
    {
      log.LogMessage(Message.OPERATION, "Parse command line params", "", "Main");

      System.Text.StringBuilder str = new System.Text.StringBuilder();

      // Not reset per argument, so a controller argument whose transport matches none of UDP, USB
      // or Serial keeps the previous transport, starting from UDP.
      PelmeRia.CommType comm = CommType.UDP;

      //parse commands

      string Address, IP, PortEth, COMport, USBport;
      bool correct;
  
      Check checkObj = new Check();

      
      List<PelmeRiaDiscoveryController> controllers = new List<PelmeRiaDiscoveryController>();

      byte[] fileArray = Array.Empty<byte>();

      // Reflects only the last vhod= argument processed, because uploading starts only after every
      // argument is read.
      bool fileOk = false;

      foreach (string s in commands)
      {
        str.Clear();
        str.Append(s);
        // Defaults are reset for each argument, so one controller's port or COM port never carries
        // into the next.
        PortEth = "100";
        COMport = "COM1";
        Address = IP = USBport = "";

        //vhod reading
        if (str.Length > 5)
          if (str.Remove(5, str.Length - 5).ToString() == "vhod=")
          {
            str = new System.Text.StringBuilder();
            str.Append(s);
            str.Remove(0, 5);
            try
            {
              FirmwareCommon decrypt = new FirmwareCommon(str.ToString());
              fileOk = decrypt.DecryptFirmware(out fileArray);

              if (fileOk)
              {
              Console.Write("\nFile is ok");
              }
              else
              {
              Console.Write("\nBad file!!!");
              }
            
            }
            catch (Exception ex)
            {                        
              Console.Write("\n"+ex.Message);
              log.LogMessage(Message.EXCEPTION_NONFATAL, "FirmwareUpload: " + ex.Message, "");
            }
          }


        //controller reading
        str.Clear();
        // The vhod check truncated str, so it is refilled from the full argument before the
        // controller check.
        str.Append(s);
        if (str.Length > 11)
          if (str.Remove(11, str.Length-11).ToString() == "controller=")
          {
            // commaIndex ends as the length of the address field and commaIndex2 as the offset of
            // the comma after the IP, so that comma sits at 11 + commaIndex2 in the argument.
            int commaIndex, commaIndex2;
            commaIndex = commaIndex2 = 0;

            str.Clear();
            str.Append(s);
            str.Remove(0, 11);                     

            while (commaIndex < str.Length && str.ToString()[commaIndex] != ',')
              commaIndex++;
          
            correct = checkObj.IsAddressOk(str.Remove(commaIndex, str.Length - commaIndex).ToString(), ref commaIndex2);

            commaIndex2 = 0;
          
            // Address keeps only the text before the first comma, because the Remove above
            // truncated str.
            if (correct)
              Address = str.ToString();

            str.Clear();
            str.Append(s);
  
            if (correct && str.Length > 12 + commaIndex)
            {
              str.Remove(0, 12 + commaIndex);
              // The IP is the text up to the next comma.
              str.Length = str.ToString().Split(',')[0].Length;
              correct = checkObj.IsIpOk(str.ToString(), ref commaIndex2);
              IP = str.ToString();
              commaIndex2 += commaIndex;
            }
            else
              correct = false;


            str.Clear();
            str.Append(s);

            // Continuing the example, position 25 holds the comma after the IP, and removing 26
            // characters leaves UDP,200; each transport test below restarts from that same text.
            if (str.Length > 12 + commaIndex2 && str.ToString()[11 + commaIndex2] == ',')
            {
              str.Remove(0, 12 + commaIndex2);
            
              if (str.Length >= 3 && str.Remove(3, str.Length - 3).ToString() == CommType.UDP.ToString())
              {
                comm = CommType.UDP;

                str.Clear();
                str.Append(s);
                
                // The UDP port follows "UDP," (4 characters after the comma), or stays "100" when
                // it is absent.
                if (str.Length > 16 + commaIndex2)
                {
                  // In the example 30 characters are removed, leaving 200 as the port.
                  str.Remove(0, 16 + commaIndex2);
                  PortEth = str.ToString();
                }
                else
                  PortEth = "100";
            
              }

              str.Clear();
              str.Append(s);
              str.Remove(0, 12 + commaIndex2);
            
              if (str.Length >= 3 && str.Remove(3, str.Length - 3).ToString() == CommType.USB.ToString())
              {
                comm = CommType.USB;

                str.Clear();
                str.Append(s);
                
                // USB takes its serial from the same offset as the UDP port, and the argument is
                // rejected if none is present.
                if (str.Length > 16 + commaIndex2)
                {
                  str.Remove(0, 16 + commaIndex2);
                  USBport = str.ToString();
                }
                else
                  correct = false;
              }

              str.Clear();
              str.Append(s);
              str.Remove(0, 12 + commaIndex2);
            
              if (str.Length >= 6 && str.Remove(6, str.Length - 6).ToString() == CommType.Serial.ToString())
              {
                comm = CommType.Serial;

                str.Clear();
                str.Append(s);
            
                // For Serial transport a comma must follow the transport name, and the COM port
                // comes after it.
                if (str.Length > 19 + commaIndex2 && str.ToString()[18 + commaIndex2] == ',')
                {
                  str.Remove(0, 19 + commaIndex2);
                  COMport = str.ToString();
                }
                else
                  correct = false;
              }
            
            }
            else
              correct = false;

            // The port is parsed for every transport, so USB and Serial controllers get the
            // default 100; baud rate, parity and stop bits are fixed.
            if (correct)
            {
              PelmeRiaDiscoveryController controller = new PelmeRia.Manager.PelmeRiaDiscoveryController();

              controller.CommLine = new PelmeRia.Manager.PelmeRiaDiscoveryCommunicationLine();
              controller.Address = byte.Parse(Address);
              controller.CommLine.IP = IP;
              controller.CommLine.Transport = comm;
              controller.CommLine.Port = ushort.Parse(PortEth);
              controller.CommLine.BaudRate = SupportedBaudRate.Baud19200;
              controller.CommLine.Parity = SupportedParity.None;
              controller.CommLine.StopBits = SupportedStopBits.One;
              controller.CommLine.ComPort = COMport;
              controller.CommLine.UsbSerial = USBport;

              controllers.Add(controller);
            }
          }
      }

      // Without a firmware file that is ok, no controller is uploaded to.
      if (!fileOk)
        controllers.Clear();

      // Controllers are uploaded to in argument order, each over its own connection; exceptions
      // here are not caught in Main.
      foreach (PelmeRiaDiscoveryController controller in controllers)
      {
        using (FentevoConnector connector = new FentevoConnector(controller.CommLine))
        {
          using (IFentevoController fentevoController = connector.Connect(controller.Address))
          {
            //--- read the controller settings from controller itself
            fentevoController.GetApplicationSettings();

            fentevoController.FirmwareUpload(fileArray);
            // The version is derived from the firmware bytes together with the controller's
            // version and protocol, and checkFileUpload then decides whether the controller is
            // reset.
            int version = FirmwareUpload.getVersion(fileArray, controller.Version, controller.CommLine.Protocol);
            
            if (FirmwareUpload.checkFileUpload(version, controller.Version, controller.CommLine.Protocol))
            {
              fentevoController.Disconnect();
              fentevoController.WaitForController(30000, false);
              fentevoController.ResetScrKeypad();
            }
          }//connected to the controller
        }//Fentevo connector
      }     
    }
	}
}
}
