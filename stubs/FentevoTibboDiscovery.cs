// Stands in for the discovery library of the network modules that sit in front of the UDP controllers: discovery,
// refresh, reset and change of settings by MAC, over the modules of the simulated set (see SDKV9Simulation).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Fentevo.SDK.V9;

namespace PelmeRia
{
    /// <summary>One network module as discovery reports it.</summary>
    public class FentevoTibboDevice
    {
        public string MAC, IP, NetMask, Gateway, Version, NetworkInterface, ConnectedFromIP;
        public string Controller; // model of the controller behind the module, null when none answers there
        public byte ControllerAddress;
        public ushort Port;
        public uint Timeout;
        public bool DHCP;
    }

    public static class FentevoTibboDiscovery
    {
        // The simulated modules answer on the loopback interface.
        private const string LocalIP = "127.0.0.1";

        public static List<FentevoTibboDevice> discoverTibboDevices()
        {
            SDKV9Simulation.Log.Info($"[modules] discover -> {SDKV9Simulation.Modules.Count} modules");
            return SDKV9Simulation.Modules.Select(ToDevice).ToList();
        }

        public static FentevoTibboDevice refreshTibboDeviceByMac(string mac, string connectedFromIp)
        {
            SimulatedModule module = Find(mac, "refresh");
            return module == null ? null : ToDevice(module);
        }

        public static bool resetTibboDeviceByMac(string mac, string connectedFromIp)
        {
            return Find(mac, "reset") != null;
        }

        public static bool changeSettingsOfTibboDeviceByMac(string mac, string ip, string port, string netmask, string gateway, string timeout, bool dhcp, string connectedFromIp)
        {
            SimulatedModule module = Find(mac, $"change settings to {ip}:{port}");
            if (module == null)
                return false;

            // The controllers behind the module move with its new IP and port.
            string oldLine = module.Line;
            module.IP = ip;
            module.Port = (ushort)decimal.Parse(port, CultureInfo.InvariantCulture);
            module.NetMask = netmask;
            module.Gateway = gateway;
            // The settings dialog gives the timeout in minutes; the module reports milliseconds.
            module.Timeout = (uint)(decimal.Parse(timeout, CultureInfo.InvariantCulture) * 60000);
            module.DHCP = dhcp;
            foreach (SimulatedController controller in SDKV9Simulation.Controllers.Where(c => c.Line == oldLine))
                controller.Line = module.Line;
            return true;
        }

        private static SimulatedModule Find(string mac, string request)
        {
            SimulatedModule module = SDKV9Simulation.Modules.FirstOrDefault(m => string.Equals(m.MAC, mac, StringComparison.OrdinalIgnoreCase));
            SDKV9Simulation.Log.Info($"[modules] {mac}: {request} -> {(module == null ? "no answer" : "ok")}");
            return module;
        }

        private static FentevoTibboDevice ToDevice(SimulatedModule module)
        {
            SimulatedController controller = SDKV9Simulation.Controllers.FirstOrDefault(c => c.Line == module.Line);
            return new FentevoTibboDevice
            {
                Controller = controller?.Model, ControllerAddress = controller?.Address ?? 0,
                MAC = module.MAC, IP = module.IP, Port = module.Port, NetMask = module.NetMask, Gateway = module.Gateway,
                Timeout = module.Timeout, DHCP = module.DHCP, Version = module.Version,
                NetworkInterface = LocalIP, ConnectedFromIP = LocalIP,
            };
        }
    }
}
