global using HSMConnectionParameters = SysPass.HSMConnectionParameters;
global using Fentevo.FentevoLib.Definitions;
global using PelmeRia.Definitions;
global using PelmeRia.Manager;
global using FirmwareControllerWrapperType = Fentevo.Firmware.FentevoFirmwareV9ControllersWrapper;
