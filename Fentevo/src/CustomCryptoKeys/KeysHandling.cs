/*
 * Stores key records in one file and reads them back. The file is the Base64 text of an encrypted
 * UTF-8 XML document whose AllKeys root holds one element per key, named after its KeyTypes value,
 * with Name, TimeCreated, Active and Status attributes. Each key's bytes are encrypted again and
 * Base64-encoded as the element's inner text. Every change reloads the whole file, edits the
 * document and rewrites it through SaveKeyFile. A key is identified by its type plus its
 * TimeCreated text.
 */
using Fentevo.FentevoLib.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Fentevo.CustomCryptoKeys
{
    internal class KeysHandling
    {
        /// <summary>
        /// Key passed to every Crypto call here, for the file layer and each key's data alike;
        /// changing it leaves existing key files unreadable by this class.
        /// </summary>
        private static byte[] v9CCmmKeyAesKey = new byte[32]; // placeholder key
        private static byte[] v9CCmmKeyAesIV = new byte[16]; // placeholder IV

        /// <summary>
        /// Takes the first entry in list order whose type and status both match. No match and a key
        /// rejected by CheckCustomV9Key both give null.
        /// </summary>
        internal static byte[] LoadKey(List<FentevoCryptoKey> keys, KeyTypes keyType, KeyStatus keyStatus)
        {
            var key = keys.Find(k => k.Type == keyType && k.Status == keyStatus);

            if (key == null)
            {
                return null;
            }
            else if (!CheckCustomV9Key(key.keyData))
            {
                return null;
            }
            else
            {
                return key.keyData;
            }
        }

        /// <summary>
        /// Returns false only when the file is absent; bad Base64, a failed decrypt or malformed
        /// XML throw instead. The ref key must already exist, since GetKeyFromXML fills it in
        /// place.
        /// </summary>
        internal static bool LoadKey(string keyFile, KeyTypes keyType, ref FentevoCryptoKey key)
        {

            if (File.Exists(keyFile))
            {
                var xmlText = File.ReadAllText(keyFile);
                var rawKeyFile = Convert.FromBase64String(xmlText);
                var rawKeyFileDec = Crypto.JDecryptAES(rawKeyFile, v9CCmmKeyAesKey, v9CCmmKeyAesIV);
                var rawKeyFileStr = Encoding.UTF8.GetString(rawKeyFileDec);
                var xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(rawKeyFileStr);

                return GetKeyFromXML(xmlDoc, keyType, ref key);
            }

            return false;
        }

        internal static bool GetKeyFromXML(XmlDocument xmlDoc, KeyTypes keyType, ref FentevoCryptoKey key)
        {
            // SelectSingleNode returns the first element of that type in document order, whatever
            // its TimeCreated or Status, so with several keys of one type only the topmost is
            // loaded.
            var keyNode = xmlDoc.SelectSingleNode("//AllKeys/" + keyType.ToString());
            if (keyNode != null)
            {
                var xmlText = keyNode.InnerText;
                var rawKeyFile = Convert.FromBase64String(xmlText);
                key.keyData = Crypto.JDecryptAES(rawKeyFile, v9CCmmKeyAesKey, v9CCmmKeyAesIV);
                // Name and TimeCreated are required: a missing attribute makes the indexer return
                // null and .Value throw.
                key.Name = keyNode.Attributes["Name"].Value;
                // The "s" pattern is the sortable form with whole seconds, the same one
                // AddUpdateKeyToDocument writes, so text in any other form fails to parse.
                key.TimeCreated = DateTime.ParseExact(keyNode.Attributes["TimeCreated"].Value, "s", CultureInfo.InvariantCulture);
                key.Type = (KeyTypes)Enum.Parse(typeof(KeyTypes), keyNode.Name);
                if (keyNode.Attributes["Status"] == null) { key.Status = KeyStatus.Archived; }
                else { key.Status = (KeyStatus)Enum.Parse(typeof(KeyStatus), keyNode.Attributes["Status"].Value); }

                return true;
            }

            return false;
        }

        /// <summary>
        /// A missing file starts a new document with an empty AllKeys root; otherwise the existing
        /// entries are kept and only the matching one is added or updated.
        /// </summary>
        internal static void SaveKey(string keyFile, FentevoCryptoKey key)
        {
            if (key == null) return;

            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root;

            if (File.Exists(keyFile))
            {
                var xmlText = File.ReadAllText(keyFile);
                var rawKeyFile = Convert.FromBase64String(xmlText);
                var rawKeyFileDec = Crypto.JDecryptAES(rawKeyFile, v9CCmmKeyAesKey, v9CCmmKeyAesIV);
                var rawKeyFileStr = Encoding.UTF8.GetString(rawKeyFileDec);
                xmlDoc.LoadXml(rawKeyFileStr);

                root = (XmlElement)xmlDoc.SelectSingleNode("//AllKeys");
            }
            else
            {
                root = xmlDoc.CreateElement("AllKeys");
                xmlDoc.AppendChild(root);
            }

            AddUpdateKeyToDocument(xmlDoc, root, key);

            SaveKeyFile(keyFile, xmlDoc);
        }

        public KeysHandling()
        {
        }

        internal static void AddUpdateKeyToDocument(XmlDocument xmlDoc, XmlElement root, FentevoCryptoKey key)
        {
            // The match uses the element name plus TimeCreated in "s" form, which drops fractions
            // of a second, so two keys of one type created within the same second share one
            // element.
            XmlElement xmlElement = (XmlElement)xmlDoc.SelectSingleNode("//AllKeys/" + key.Type.ToString() + "[@TimeCreated='" + key.TimeCreated.ToString("s") + "']");
            if (xmlElement == null)
            {
                xmlElement = xmlDoc.CreateElement(key.Type.ToString());
                xmlElement.SetAttribute("TimeCreated", key.TimeCreated.ToString("s"));
                root.AppendChild(xmlElement);
            }
            var keyDataEnc = Crypto.JEncryptAES(key.keyData, v9CCmmKeyAesKey, v9CCmmKeyAesIV);
            var xmlText = Convert.ToBase64String(keyDataEnc);

            // These attributes are set on new and existing elements alike, so an update replaces
            // Name and Status. Active is always written as True, and Name must not be null.
            xmlElement.SetAttribute("Name", key.Name.ToString());
            xmlElement.SetAttribute("Active", Boolean.TrueString);
            xmlElement.SetAttribute("Status", key.Status.ToString());
            xmlElement.InnerText = xmlText;
        }

        /// <summary>
        /// Removes the entry matching type and TimeCreated and rewrites the file. A missing file, a
        /// missing root or no match leave the file untouched and return false.
        /// </summary>
        internal static bool DeleteKey(string keyFile, FentevoCryptoKey key)
        {
            if (File.Exists(keyFile))
            {
                var xmlText = File.ReadAllText(keyFile);
                var rawKeyFile = Convert.FromBase64String(xmlText);
                var rawKeyFileDec = Crypto.JDecryptAES(rawKeyFile, v9CCmmKeyAesKey, v9CCmmKeyAesIV);
                var rawKeyFileStr = Encoding.UTF8.GetString(rawKeyFileDec);
                var xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(rawKeyFileStr);

                var root = xmlDoc.SelectSingleNode("//AllKeys");
                if (root == null)
                {
                    return false;
                }

                var keyNode = xmlDoc.SelectSingleNode("//AllKeys/" + key.Type.ToString() + "[@TimeCreated='" + key.TimeCreated.ToString("s") + "']");
                if (keyNode != null)
                {
                    root.RemoveChild(keyNode);
                    SaveKeyFile(keyFile, xmlDoc);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Serialises the document to a string, encodes it as UTF-8, encrypts and Base64-encodes
        /// the bytes, then replaces the whole file.
        /// </summary>
        private static void SaveKeyFile(string keyFile, XmlDocument xmlDoc)
        {
            using (StringWriter stringWriter = new StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter))
                {
                    xmlDoc.WriteTo(xmlWriter);
                    // Flush pushes buffered output into the StringWriter; the builder read just
                    // after it must hold the complete XML.
                    xmlWriter.Flush();
                    var xmlText = stringWriter.GetStringBuilder().ToString();
                    var rawKeyFile = Encoding.UTF8.GetBytes(xmlText);
                    var rawKeyFileEnc = Crypto.JEncryptAES(rawKeyFile, v9CCmmKeyAesKey, v9CCmmKeyAesIV);
                    var rawKeyFileStr = Convert.ToBase64String(rawKeyFileEnc);
                    File.WriteAllText(keyFile, rawKeyFileStr);
                }
            }
        }

        //returns true if the rawKeyFile contains at least one not all 0 or all FF byte
        internal static bool CheckCustomV9Key(byte[] custom9CommKey)
        {
            // Only the first 32 bytes are read, so a shorter array throws. Bytes that are each
            // 0x00 or 0xFF, in any mix, give false; the first other byte returns true at once.
            for (var keyPos = 0; keyPos < 32; keyPos++)
            {
                if (custom9CommKey[keyPos] != 0x00u && custom9CommKey[keyPos] != 0xffu) return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the same parsing rules as GetKeyFromXML for every child of AllKeys, and a missing
        /// file gives an empty list. Each record is a new object, so changes reach the file only
        /// through SaveKey.
        /// </summary>
        internal static List<FentevoCryptoKey> GetAllKeys(string keyFile)
        {
            var keys = new List<FentevoCryptoKey>();

            if (File.Exists(keyFile))
            {
                var xmlText = File.ReadAllText(keyFile);
                var rawKeyFile = Convert.FromBase64String(xmlText);
                var rawKeyFileDec = Crypto.JDecryptAES(rawKeyFile, v9CCmmKeyAesKey, v9CCmmKeyAesIV);
                var rawKeyFileStr = Encoding.UTF8.GetString(rawKeyFileDec);
                var xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(rawKeyFileStr);

                var root = xmlDoc.SelectSingleNode("//AllKeys");
                foreach (XmlNode keyNode in root.ChildNodes)
                {
                    FentevoCryptoKey tmpKey = new FentevoCryptoKey();
                    var keyXmlText = keyNode.InnerText;
                    var keyRawKeyFile = Convert.FromBase64String(keyXmlText);
                    tmpKey.keyData = Crypto.JDecryptAES(keyRawKeyFile, v9CCmmKeyAesKey, v9CCmmKeyAesIV);
                    tmpKey.Name = keyNode.Attributes["Name"].Value;
                    tmpKey.TimeCreated = DateTime.ParseExact(keyNode.Attributes["TimeCreated"].Value, "s", CultureInfo.InvariantCulture);
                    tmpKey.Type = (KeyTypes)Enum.Parse(typeof(KeyTypes), keyNode.Name);
                    if (keyNode.Attributes["Status"] == null) { tmpKey.Status = KeyStatus.Archived; }
                    else { tmpKey.Status = (KeyStatus)Enum.Parse(typeof(KeyStatus), keyNode.Attributes["Status"].Value); }
                    
                    keys.Add(tmpKey);
                }
            }

            return keys;
        }
    }
}
