/*
 * Reads a text file of Intel HEX-style records, checks each one and joins the accepted records
 * into one byte list, keeping a running sum of every byte it emits. dataToByte drives the work:
 * getLine supplies lines, checkLine checks the record type and checksum, lastLine spots the end
 * record, and lineToByte converts each line. The file name comes from the constructor or
 * SetFileName and must be set before dataToByte runs. getSum reflects only the latest dataToByte
 * call, because SetFileName and dataToByte both reset the sum.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Globalization;

namespace Fentevo.Firmware
{
    public class HexWizard
    {
        /// <summary>
        /// Sum of every byte lineToByte produced for accepted records, including each leading ':'
        /// and each checksum byte; it is zero after a failed read.
        /// </summary>
        private ulong sumChecked;

        private string filePath;

        //---------constructors---------------
        public HexWizard(string s = "")
        {
            try
            {
                sumChecked = 0;
                filePath = string.Empty;
                if (s != string.Empty)
                {
                    SetFileName(s);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

       // ---------methods-----------
        public void SetFileName(string fileName)
        {
            sumChecked = 0;
            filePath = fileName;

        }

        /// <summary>
        /// Parses the two characters as one hex byte into i; on bad digits i keeps its old value
        /// and false is returned.
        /// </summary>
        private bool toInt(char ch, char cch, ref int i)
        {
            string s;
            s = new string(ch, 1);
            s += cch.ToString();
            try
            {
                i = int.Parse(s, NumberStyles.HexNumber);
            }
            catch
            {
                return false;
            }
            return true;
        }

        private byte[] twoComplement(byte[] by)
        {
            int i, j;
            int len = by.Length;
            byte[] by1 = new byte[len];
            for (j = 0; j < len; j++)
            {
                i = ~by[j] + 1;
                by1[j] = (byte)i;
            }
            return by1;
        }
        /// <summary>
        /// Negates only the low byte of i, so the caller must mask the result: a sum of 1 gives -1,
        /// whose low byte 0xFF is the expected checksum.
        /// </summary>
        private int tComplement(uint i)
        {
            int j;
            byte[] by = BitConverter.GetBytes(i);
            j= by[0];
            j = ~j + 1;
            return j;
        }


        /// <summary>
        /// Sums the type, both address bytes, the count and the data bytes, then compares the low
        /// byte of the negated sum with the final character pair. For ':00000001FF' the sum is 1,
        /// its negation ends in 0xFF, and that matches 'FF'. Record types above 5 are rejected.
        /// </summary>
        private bool checkLine(ref string s, ref uint sum)
        {
            if (s == null)
                return true; // this is only once - from reading function so file is ok (can be ok)
            int len = s.Length;
            int i = 1;
            int j,k;
            j = k = 0;
            sum = 0;
            if (len == 0)
                return false;
            if (s[0] != ':')
                return false;
            if (9 > len)
                return false;
            if (toInt(s[7], s[8], ref i))
                sum += (uint)i;
            else
                return false;

            switch (i)
            {
                case 0: break;
                case 1: break;
                case 2: break;
                case 3: break;
                case 4: break;
                case 5: break;
                default:
                    return false;
            }

            if (toInt(s[5], s[6], ref i))
                sum += (uint)i;
            else
                return false;
            if (toInt(s[3], s[4], ref i))
                sum += (uint)i;
            else
                return false;
            if (toInt(s[1], s[2], ref j))
                sum += (uint)j;
            else
                return false;
            // Index just past the data field: 9 plus two characters for each counted byte.
            j = 2 * j + 9;
            for (i = 9; (i + 1) < j && (i + 1) < len; i += 2)
            {
                if (toInt(s[i], s[i + 1], ref k))
                    sum += (uint)k;
                else
                    return false;
            }
            if ((i + 1) < len)
                if (toInt(s[i], s[i + 1], ref k))
                {
                }
                else
                    return false;
            else return false;

            sum =(uint)tComplement(sum);
            if ((byte)sum != (byte)k)
                return false;

            return true;
        }

        private string getLine(ref StreamReader sr)
        {
            if (!sr.EndOfStream )
            {
                return sr.ReadLine();
            }
            return null;
        }
        /// <summary>
        /// Keeps the ':' as its own byte and decodes every following character pair, checksum
        /// included; ':00000001FF' yields 0x3A, 00, 00, 00, 01, FF.
        /// </summary>
        private byte[] lineToByte(ref string s)
        {
            int size = (s.Length - 1) / 2 + 1;
            byte[] by = new byte[size];
            if (s == null)
                return null;
            int num;
            int i;
            num = s.Length;
            char ch = s[0];
            by[0] = (byte)ch;
            i = 1;
            for (; i < size; i++)
            {
                ch = s[2 * i - 1];
                char cch = s[2 * i];
                toInt(ch, cch, ref num);
                by[i] = (byte)num;
            }

            return by;
        }

        /// <summary>
        /// Matches only the end record, with count 00, address 0000 and type 01; the checksum is
        /// left to checkLine.
        /// </summary>
        private bool lastLine(ref string s) { 
            if (s.Length<9)
                return false;
            if (!(s[2] == '0' && s[1] == '0' && s[7] == '0' && s[6] == '0' &&
                s[5] == '0' && s[4] == '0' && s[3] == '0'))
                return false;
            if (s[8] != '1')
                return false;
            return true;
        }

        public List<byte> dataToByte(ref bool isOk)
        {

            List<byte> by = new List<byte>();
            by.Clear();
            bool b;

            bool pom;

            int i;
            uint sum = 0;
            sumChecked = 0;

            StreamReader sr = new StreamReader(filePath);

            string s = getLine(ref sr);
            isOk = true;
            while (s != null)
            {

                pom = checkLine(ref s, ref sum);
                b = lastLine(ref s);
                // The end record ends the data; nothing after it is read.
                if (b && pom)
                {
                    break;
                }
                if (pom)
                {

                    byte[] ch = lineToByte(ref s);
                    for (i = 0; i < ch.Length; i++)
                        sumChecked += (ulong)ch[i];

                    by.InsertRange(by.Count, ch );
                    s = getLine(ref sr);
                }
                else
                {
                    // One bad record discards everything read so far, so callers get either all
                    // the data or an empty list.
                    isOk = false;
                    by.Clear();
                    sumChecked = 0;
                    break;
                }
            }
            sr.Close();

            return by;
        }


        public ulong getSum()
        {
            return sumChecked;
        }

    }


}
