using System;
using System.Collections.Generic;

namespace PelmeRia
{
    /// <summary>One network module as discovery reports it.</summary>
    public class FentevoTibboDevice
    {
        public string MAC, IP, NetMask, Gateway, Version, NetworkInterface, ConnectedFromIP;
        public ushort Port;
        public uint Timeout;
        public bool DHCP;
    }

    public static class FentevoTibboDiscovery
    {
        public static List<FentevoTibboDevice> discoverTibboDevices() => throw new NotImplementedException();
        public static FentevoTibboDevice refreshTibboDeviceByMac(string mac, string connectedFromIp) => throw new NotImplementedException();
        public static bool resetTibboDeviceByMac(string mac, string connectedFromIp) => throw new NotImplementedException();
        public static bool changeSettingsOfTibboDeviceByMac(string mac, string ip, string port, string netmask, string gateway, string timeout, bool dhcp, string connectedFromIp) => throw new NotImplementedException(); // port and timeout are passed as decimal.ToString()
    }
}
