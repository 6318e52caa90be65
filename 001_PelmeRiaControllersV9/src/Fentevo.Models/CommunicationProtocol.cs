using System;
using System.Collections.Generic;

namespace Fentevo.Models
{
    public enum CommunicationProtocol { fentevoV9 } // a SECOND enum named CommunicationProtocol (besides PelmeRia.CommunicationProtocol) -> CS0104 in FirmwareUpload.cs
}
