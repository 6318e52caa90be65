using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Fentevo.Firmware
{
    public class FirmwareCommon
    {
//============fields===========================

        private string filePath;
        private string outFile;
        private Kripto kr;
        private HexWizard hw;
//============ctor=============
        public FirmwareCommon()
        {
            filePath = String.Empty;
            outFile = String.Empty;
            
            kr = new Kripto();
            hw = new HexWizard();

        }
        public FirmwareCommon(string encriptedFirmwareFile)
        {
            filePath = encriptedFirmwareFile;
            outFile = String.Empty;
            // no output file name, teerfore set to empty string
            try
            {
                kr = new Kripto();
                hw = new HexWizard(encriptedFirmwareFile);
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        public FirmwareCommon(string hexFile, string encryptedFile)
        {
            // with two file names the encrypted output is written to the second file
            filePath = hexFile;
            outFile = encryptedFile;

            try
            {
                kr = new Kripto();
                hw = new HexWizard(hexFile);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
//-----------methods----------------------

        private string fileName() {
            StringBuilder sb = new StringBuilder();
            int j;
            int i;
            i = j = filePath.Length - 1;

            sb.Append(filePath);

            while(i > -1) {
                char ch = filePath[i];
                if (ch == '\\') {
                    if (i < j - 1)
                        i++;
                    break;
                }
                i--;
            }
            if (i > -1)
                sb.Remove(0, i);

            return sb.ToString();
        }

        private string kontroler(string fileName)
        {
            int i;
            int len = fileName.Length;
            for (i = 0; i < len; i++)
            {
                char ch = fileName[i];
                if (ch == '_')
                {
                    break;
                }
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(fileName);
            sb.Remove(i, fileName.Length - i);
            return sb.ToString();
        }
        public string verzija(string fileName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(fileName);
            int i;
            int j = i = fileName.Length;
            if (i > 4)
            {
                i -= 4;
                j -= 4;
            }
            while (i > -1)
            {
                char ch = fileName[i];
                if (ch == '_')
                {
                    break;
                }
                if (ch == '\\')
                {
                    break;
                }
                i--;
            }
            i++;
            sb.Remove(j, 4);
            sb.Remove(0, i);
            return sb.ToString();
        }
        private byte[] head()
        {
            int len,i,j;
            byte[] head = new byte[256];
            for (i = 0; i < 256; i++)
                head[i] = 0;

            byte[] arr = BitConverter.GetBytes(hw.getSum());
            
            for (i = 0; i < 8; i++)
                head[192 + i] = arr[i];

            string s = fileName();
            len = s.Length;
            for (i = 0; i < 128 && i < len; i++)
                head[i] = (byte)s[i];

            s = verzija(s);

            len = s.Length;
            for (i = 0; i < 64 && i < len; i++)
                head[i + 128] = (byte)s[i];

            byte[] key = kr.getKey();
            len = key.Length;
            for (i = 0; i < len; i++)
                head[i + 200] = key[i];

            byte[] iv = kr.getIV();
            j = iv.Length;
            for (i = 0; i < j; i++)
                head[i + 200 + len] = iv[i];

            return head;
        }
        private byte[] brisi0(byte[] block)
        {
            int j, i;
            j = i = block.Length - 1;
            while (i > 0)
            {
                if (block[i] == 0)
                    i--;
                else
                {
                    if (i < j - 1)
                        i++;
                    break;
                }
            }
            byte[] b = new byte[i];
            for (j = 0; j < i; j++)
                b[j] = block[j];
            return b;
        }

        
        private bool unpack(ref List<byte> toDecrypt)
        {
            
            byte[] part128;
            int i=0;
            int len = toDecrypt.Count;
            while (i + 128 < len)
            {
                part128 = part(128, ref i, ref toDecrypt);
                toDecrypt.RemoveRange(i - 128, 128);
                part128 = kr.decrypt(part128, false);
                // insert decrypted data in right place
                toDecrypt.InsertRange(i - 128, part128);
            }

            if (i < len)
            {
                // whole data is not always diveded to 128
                // we should have to with the last part
                part128 = part(128, ref i, ref toDecrypt);
                toDecrypt.RemoveRange(i - 128, len - i + 128);
                part128 = kr.decrypt(part128, false);
                // insert decrypted data in right place
                toDecrypt.InsertRange(i - 128, part128);
            }

            // get header begin.............
            ulong mySum;
            ulong mySum1 = 0;
            i = 0;
            int j;
            byte[] help = part(256, ref i, ref toDecrypt);
            byte[] key = new byte[32];
            byte[] iv = new byte[16];
            for (i = 0; i < 32; i++)
                key[i] = help[i + 200];
            for (i = 0; i < 16; i++)
                iv[i] = help[i + 200 + 32];

            kr.setKey(key);
            kr.setIv(iv);


            // now decrypt the rest of file
            i = 256 ;
            len = toDecrypt.Count;
            while (i + 128 < len)
            {
                part128 = part(128, ref i, ref toDecrypt);
                toDecrypt.RemoveRange(i - 128, 128);
                part128 = kr.decrypt(part128, true);
                // insert decrypted data in right place
                toDecrypt.InsertRange(i - 128, part128);

                // calculation control sum
                j = 0;
                for (; j < part128.Length; j++)
                    mySum1 += part128[j];
            }

            if (i < len)
            {
                // whole data is not always diveded to 128
                // we should have to with the last part
                part128 = part(128, ref i, ref toDecrypt);
                toDecrypt.RemoveRange(i - 128, len - i + 128);
                part128 = kr.decrypt(part128, true);
                // insert decrypted data in right place
                toDecrypt.InsertRange(i - 128, part128);

                // calculation control sum
                j = 0;
                for (; j < part128.Length; j++)
                    mySum1 += part128[j];
             }

            // get control sum from header
            // read data from header and check it, if it is ok return true

            i = 0;
            byte[] head = part(256, ref i, ref toDecrypt);
            mySum = BitConverter.ToUInt64(head, 192);
            if (mySum == mySum1)
                return true;
            else
                return false;
        }

        public byte[] part(int len, ref int pos, ref List<byte> myList)
        {
            int l;
            int listLen = myList.Count;
            if ((pos + len) > listLen)
            {
                l = listLen;
            }
            else
                l = pos + len;
            l = l - pos;
            byte[] b = new byte[len];
            int i = 0;
            for (; i < l; i++)
                b[i] = myList[i + pos];
            i = l;
            for (; i < len; i++)
                b[i] = 0;
            pos = pos + i;
            return b;
        }

        public List<byte> dataToEencrypt(ref bool isOk)
        {
            List<byte> myFile = new List<byte>();
            myFile.Clear();
            if(outFile != "") {
                // if no output file name, simply return empty list, do not write in a file
                bool ok = true;
                myFile = hw.dataToByte(ref ok);
                if (!ok)
                {
                    isOk = false;
                    myFile.Clear();
                    return myFile;
                }
            
                // first encrypt data
                // data counter in list is unknown (not know the data length)
                // in last block the data can not be divided by 128
                // the last block is padded with 0 up to 128 bytes
                // in spite of that encrypted file can be with 128 more length than original
                // not a big deal

                byte[] part128;

                // first encription , piece by piece
                int pos;
                int listLen = myFile.Count;

                pos = 0;
                while (pos + 128 < listLen)
                {
                    part128 = part(128, ref pos, ref myFile);
                    myFile.RemoveRange(pos - 128, 128);
                    part128 = kr.encrypt(part128, true);
                    // insert encrypted data in right place
                    myFile.InsertRange(pos - 128, part128);
                }

                if (pos < listLen)
                {
                    // whole data is not always diveded to 128
                    // we should have to with the last part
                    part128 = part(128, ref pos, ref myFile);
                    myFile.RemoveRange(pos - 128, listLen - pos + 128);
                    part128 = kr.encrypt(part128, true);
                    // insert encrypted data in right place
                    myFile.InsertRange(pos - 128, part128);
                }

                // end of first encription with generated key and iv

                // now add head at the begining

                byte[] header = head();

                myFile.InsertRange(0, header);

                // end of adding head

                // second encription with master key and iv
                // piece by piece
                pos = 0;
                listLen = myFile.Count;
                while (pos + 128 < listLen)
                {
                    part128 = part(128, ref pos, ref myFile);
                    myFile.RemoveRange(pos - 128, 128);
                    part128 = kr.encrypt(part128, false);
                    // insert encrypted data in right place
                    myFile.InsertRange(pos - 128, part128);
                }

                if (pos < listLen)
                {
                    // whole data is not always diveded to 128
                    // we should have to with the last part
                    part128 = part(128, ref pos, ref myFile);
                    myFile.RemoveRange(pos - 128, listLen - pos + 128);
                    part128 = kr.encrypt(part128, false);
                    // insert encrypted data in right place
                    myFile.InsertRange(pos - 128, part128);
                }

                // end of second encription with master key and iv

                // write data to file
                writeFile(outFile, ref myFile);
            }
            return myFile;
        }

        public void writeFile(string s, ref List<byte> myFile)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(s);
            if (sb.ToString().Length > 4)
            {
                FileStream myStream = new FileStream(sb.ToString(), FileMode.Create);
                int pos = 0;
                int len = myFile.Count;
                while (pos < len)
                {
                    myStream.WriteByte(myFile[pos++]);
                }
                myStream.Close();
            }
        }



        public List<byte> readFile()
        {
            List<byte> myFile = new List<byte>();
            myFile.Clear();
            try
            {
                FileStream myStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                long i;
                long len = myStream.Length;
                i = 0;
                byte[] b = new byte[len];
                while (i < len)
                {
                    b[i++] = (byte)myStream.ReadByte();
                }
                myStream.Close();
                myFile.AddRange(b);
            }
            catch (Exception)
            {
                // a file that can not be read is no firmware: the caller gets the error
                throw;
            }
            return myFile;
        }

        public bool DecryptFirmware(out byte[] newFirmware)
        {
            List<byte> myFile = readFile();

            bool isOk = unpack(ref myFile);
            List<byte[]> myFirmware = new List<byte[]>();

            int j;
            int len;
            int i, beg, cnt, pos, cntLine;
            byte[] b = new byte[128];
            bool prvi;
            myFirmware.Clear();
            pos = 256;
            len = myFile.Count;
            i = beg = 0;
            cnt = 0;
            cntLine = 0;
            prvi = false;
            while (pos < len)
            {
                if (!prvi)
                { // once for pair - first line
                    beg = 0;
                    if (pos + 1 < len)
                        cnt = myFile[pos + 1];

                    if (pos + 4 < len && myFile[pos + 4] == 0)
                    {
                        pos += 5;
                    }
                    else
                    {
                        cnt = 0;
                        pos++;
                        while ((pos < len) && (myFile[pos] != ':'))
                            pos++;
                        pos--;
                    }
                }
                while (beg < cnt && i < 128 && pos < len)
                {
                    b[i++] = myFile[pos++];
                    beg++;
                }
                if (i == 128)
                {
                    myFirmware.Add(b);
                    cntLine++;
                    i = 0;
                    prvi = true;
                    b = new byte[128];
                }
                else
                {
                    pos++;
                    prvi = false;
                }
            }
            if (i < 128)
            {
                while (i < 128)
                    b[i++] = 0;
                // b is last 128 bytes of block, but block do not ended, pad the rest with 0
                myFirmware.Add(b);
                cntLine++;
            }
            if (cntLine % 2 == 1)
            { // when number of blocks is odd, pad to even with block of 0
                b = new byte[128];
                for (i = 0; i < 128; i++)
                    b[i] = 0;
                myFirmware.Add(b);
            }
            cntLine = myFirmware.Count;
            byte[] bl = new byte[cntLine * 128];
            for (i = 0; i < cntLine; i++)
            {
                pos = i * 128;
                for (j = 0; j < 128; j++)
                    bl[pos + j] = myFirmware[i][j];
            }

            newFirmware = bl;
            return isOk;
        }


        public void close()
        {
            kr.close();
        }
    }
}
