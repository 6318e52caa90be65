/*
 * Packs a test Intel HEX image into a .fw file through FirmwareCommon and unpacks it again. The
 * tests check the round trip, that a tampered or missing packed file is refused, and that a bad
 * hex line stops packing with no output. Each test works on its own copy in a fresh temp folder,
 * so the shared data file is never changed.
 */
using System;
using System.IO;
using System.Linq;
using Fentevo.Firmware;
using Xunit;

namespace Tests
{
    public class FirmwareFileTests
    {
        /// <summary>
        /// The hex image is read from the data folder beside the test assembly, and every test
        /// copies or parses it from there.
        /// </summary>
        static readonly string HexFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "9Y1_90900.hex");

        /// <summary>
        /// Makes a uniquely named folder under the temp path so tests don't share files. It then
        /// either copies the original image or writes the given lines under the requested name.
        /// </summary>
        static string TempCopy(string name, string[] lines = null)
        {
            string dir = Path.Combine(Path.GetTempPath(), "fwtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            if (lines == null)
                File.Copy(HexFile, path);
            else
                File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Collects the image's data bytes as an Intel HEX reader would. Only records of type 00
        /// (characters 7-8) count, and each gives its byte count in characters 1-2 and that many
        /// byte pairs from character 9 on. A ':10' record of type 00 adds 16 bytes. Records are
        /// joined in file order, and their address fields are ignored.
        /// </summary>
        static byte[] HexData() =>
            File.ReadAllLines(HexFile).Where(l => l.Substring(7, 2) == "00")
                .SelectMany(l => Enumerable.Range(0, Convert.ToInt32(l.Substring(1, 2), 16)).Select(i => Convert.ToByte(l.Substring(9 + 2 * i, 2), 16)))
                .ToArray();

        /// <summary>
        /// The packed file is written next to the hex file with the .fw extension. ok starts true,
        /// and packing reports failure by clearing it, as the bad-line test expects.
        /// </summary>
        static string Pack(string hex, out bool ok)
        {
            string outFile = Path.ChangeExtension(hex, ".fw");
            ok = true;
            new FirmwareCommon(hex, outFile).dataToEencrypt(ref ok);
            return outFile;
        }

        [Fact]
        public void PackThenUnpack_GivesTheHexDataInEvenCountOf128ByteBlocks()
        {
            // The end record ends the data: the blank line after it is not read.
            string packed = Pack(TempCopy("9Y1_90900.hex", File.ReadAllLines(HexFile).Concat(new[] { "" }).ToArray()), out bool ok);
            Assert.True(ok);
            Assert.Equal(0, new FileInfo(packed).Length % 128);

            // A file that another program holds open for reading only is read all the same.
            byte[] firmware;
            using (File.OpenRead(packed))
                Assert.True(new FirmwareCommon(packed).DecryptFirmware(out firmware));

            byte[] data = HexData();
            // The unpacked firmware is a whole number of 256-byte units, which is an even count of
            // 128-byte blocks. It starts with the hex data and is zero-filled after it.
            Assert.Equal(0, firmware.Length % 256);
            Assert.Equal(data, firmware.Take(data.Length).ToArray());
            Assert.All(firmware.Skip(data.Length), b => Assert.Equal(0, b));
            // The first four bytes hold 90900, the number in the hex file's name.
            Assert.Equal(90900, BitConverter.ToInt32(firmware, 0));
        }

        [Fact]
        public void TamperedOrMissingFile_IsRefused()
        {
            string packed = Pack(TempCopy("9Y1_90900.hex"), out bool ok);
            byte[] bytes = File.ReadAllBytes(packed);
            // Flips bits in one byte 100 bytes from the end, leaving the file's size unchanged.
            bytes[bytes.Length - 100] ^= 0x5A;
            File.WriteAllBytes(packed, bytes);

            Assert.False(new FirmwareCommon(packed).DecryptFirmware(out _));
            // A missing file throws FileNotFoundException rather than returning false.
            Assert.Throws<FileNotFoundException>(() => new FirmwareCommon(packed + ".missing").DecryptFirmware(out _));
        }

        [Theory]
        [InlineData(":10000000146301004E454E5445564F2039593120FF")]   // bad checksum
        [InlineData(":100000061463010046454E5445564F203959312058")]   // record type 6 is not known
        public void BadHexLine_PackingReportsFalseAndWritesNothing(string badLine)
        {
            string[] lines = File.ReadAllLines(HexFile);
            // Only the second line of the copy is replaced, so every other record stays valid.
            lines[1] = badLine;
            string hex = TempCopy("9Y1_90900.hex", lines);

            string packed = Pack(hex, out bool ok);

            Assert.False(ok);
            // A failed pack must leave no .fw file behind.
            Assert.False(File.Exists(packed));
        }
    }
}
