/*
 * Holds one key record with name, creation time, type, status and key bytes; construction
 * allocates a 32-byte buffer that loading code replaces.
 */
using System;
using System.Drawing.Design;

namespace Fentevo.CustomCryptoKeys
{
    internal class FentevoCryptoKey
    {
        public String Name { get; set; }
        public DateTime TimeCreated { get; set; }
        public KeyTypes Type { get; set; }
        public KeyStatus Status { get; set; }
        internal byte[] keyData { get; set; }

        internal FentevoCryptoKey()
        {
            this.keyData = new byte[32];
        }
    }
}
