using System;
using System.Collections.Generic;

namespace Fentevo.CustomCryptoKeys
{
    public enum KeyTypes { /* no member referenced. Names are persisted as XML element names (KeysHandling: CreateElement(key.Type.ToString()), Enum.Parse(keyNode.Name)); UI offers "Generate Comm V9 key", "Generate Lockart key", "Generate 3PRO key" */ }
    public enum KeyStatus { Archived /* default when the XML "Status" attribute is absent; other names unknown (persisted via ToString/Enum.Parse) */ }
}
