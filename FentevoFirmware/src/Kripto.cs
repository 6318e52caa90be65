using System.Text;
using System.Security.Cryptography;


namespace Fentevo.Firmware
{
    class Kripto
    {
        //----- fields-------------
        private RijndaelManaged myAes;

        private byte[] iv;

        private byte[] key;

        /// ctor   default
        public Kripto()
        {
            myAes = new RijndaelManaged();

            myAes.BlockSize = 128;          // 128 bit block
            myAes.KeySize = 256;            // 256 bit key

            myAes.GenerateKey();
            myAes.GenerateIV();
            myAes.Padding = PaddingMode.Zeros;
            myAes.Mode = CipherMode.ECB;

            // master key and iv: supply the real values
            key = new byte[32];
            iv = new byte[16];

        }

//----methods------------
        /// <summary>
        /// Encoding data 
        /// </summary>
        /// <param name="toEncrypt">unencoded data sent to encoder</param>
        /// <param name="ena">true to use the current key and iv, false to use the master key and iv</param>
        /// <returns>encoded data</returns>
        public byte[] encrypt(byte[] toEncrypt, bool ena)
        {
            ICryptoTransform encryptor;

            if (ena)
                encryptor = myAes.CreateEncryptor(myAes.Key, myAes.IV);
            else
                encryptor = myAes.CreateEncryptor(key, iv);


            byte[] encrypted = new byte[toEncrypt.Length];

            encryptor.TransformBlock(toEncrypt, 0,
                                toEncrypt.Length, encrypted, 0);
            encryptor.Dispose();

            return encrypted;
        }

        /// <summary>
        /// decoding encrypted data
        /// </summary>
        /// <param name="toDecrypt">encrypted data </param>
        /// <param name="ena">true to use the current key and iv, false to use the master key and iv</param>
        /// <returns>decoded data</returns>
        public byte[] decrypt(byte[] toDecrypt, bool ena)
        {
            ICryptoTransform decryptor;

            if (ena)
                decryptor = myAes.CreateDecryptor(myAes.Key, myAes.IV);
            else
                decryptor = myAes.CreateDecryptor(key, iv);

            byte[] decrypted = new byte[toDecrypt.Length];


            decryptor.TransformBlock(toDecrypt, 0,
                                toDecrypt.Length, decrypted, 0);
            decryptor.Dispose();

            return decrypted;

        }
        
        public byte[] getKey()
        {
            return myAes.Key;
        }
        public byte[] getIV()
        {
            return myAes.IV;
        }

        public void setKey(byte[] by)
        {
            if (by.Length == 32)
                myAes.Key = by;
        }
        public void setIv(byte[] by)
        {
            if (by.Length == 16)
                myAes.IV = by;
        }
        public void close() {
            iv = null;
            key = null;
        }
    }
}
