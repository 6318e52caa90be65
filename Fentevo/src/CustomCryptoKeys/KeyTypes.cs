using System;
using System.Collections.Generic;

namespace Fentevo.CustomCryptoKeys
{
    /// <summary>
    /// The kinds of key the Crypto keys tab generates. The names are written as XML element
    /// names in the key file, so they must stay valid element names.
    /// </summary>
    public enum KeyTypes
    {
        V9Comm,
        Fentevo3Pro,
        Lockart,
    }

    /// <summary>
    /// The first Active key of a type is the one in use; the names are written to the key file.
    /// </summary>
    public enum KeyStatus
    {
        Active,
        Archived,
    }
}
