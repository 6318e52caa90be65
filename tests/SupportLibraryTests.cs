/*
 * Tests pieces of the support library, each building its own objects with no shared state: typed
 * and clamped reads of FentevoData, how TaskProgress weights child progress and where it reports,
 * the record layout of FentevoByteTable, and the MAC and IP validators. TaskProgress is driven
 * from a worker thread and reports through a queueing SynchronizationContext that the test drains
 * itself.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Fentevo.FentevoLib.Definitions;
using Fentevo.FentevoLib.Utils;
using PelmeRia;
using PelmeRia.Definitions;
using Xunit;

namespace Tests
{
    public class SupportLibraryTests
    {
        // The settings dialogs write a value as one type and read it back as another, also after it went through text.
        [Fact]
        public void FentevoDataTypedReadsConvertAndDefault()
        {
            var data = new FentevoData();
            data.Add("MACRFIDAntennaCalibration", 12.0m);
            data.Add("IPV4NetPort", 1001);
            data.Add("DeviceSubtype", (ControllerDeviceSubType)0);
            data.Add("EnableUnicode", true);
            data.Add("ColorsIdle", Color.FromArgb(0x12, 0x34, 0x56));
            data.Set("CardNumberLength", "Eight");
            data.Set("FlagsCTRBuzzer", data.Get("EnableUnicode"));

            // Stored decimal 12.0 reads as int 12, stored int 1001 reads as decimal 1001, and the
            // text "Eight" reads as the enum member of that name.
            Assert.Equal(12, data.Get("MACRFIDAntennaCalibration", 0));
            Assert.Equal(1001m, data.Get("IPV4NetPort", 0m));
            // A value stored under one enum type reads back as a member of the type of the default
            // that is passed.
            Assert.Equal(ControllerDeviceSubType_Switch.SwitchConnectedOutputs, data.Get("DeviceSubtype", (ControllerDeviceSubType_Switch)1));
            Assert.Equal(CardNumberLength.Eight, data.Get("CardNumberLength", CardNumberLength.CardLen4));
            Assert.Equal("true", data.Get("EnableUnicode", true));
            // A bool copied through the untyped Get and Set reads as 1 when asked for an int.
            Assert.Equal(1, data.Get("FlagsCTRBuzzer", 0));
            Assert.Equal(Color.FromArgb(0x12, 0x34, 0x56).ToArgb(), data.Get("ColorsIdle", Color.Black).ToArgb());
            // Putting the colour through the untyped Get and Set keeps the same ARGB value.
            data.Set("ColorsIdle", data.Get("ColorsIdle"));
            Assert.Equal(Color.FromArgb(0x12, 0x34, 0x56).ToArgb(), data.Get("ColorsIdle", Color.Black).ToArgb());
            // Keys that were never set give the default, or null from the untyped Get.
            Assert.Equal(ControllerDeviceType.StandAlone, data.Get("DeviceType", ControllerDeviceType.StandAlone));
            Assert.Null(data.Get("IPV4Address"));
        }

        [Theory]
        [InlineData(-5, 0)]
        [InlineData(70, 70)]
        [InlineData(150, 100)]
        [InlineData(null, 10)]
        public void FentevoDataClampedRead(int? stored, int expected)
        {
            var data = new FentevoData();
            if (stored != null)
                data.Add("BacklightBrightnessNight", stored.Value);
            // Stored values are held inside 0 to 100: -5 reads 0 and 150 reads 100, and a missing
            // key yields the default 10.
            Assert.Equal(expected, data.Get("BacklightBrightnessNight", 10, 0, 100));
        }

        /// <summary>
        /// Post queues callbacks instead of running them, so the test decides when they run and on
        /// which thread.
        /// </summary>
        class QueueContext : SynchronizationContext
        {
            public readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
            public override void Post(SendOrPostCallback d, object state) => Queue.Add(() => d(state));
        }

        [Fact]
        public void TaskProgressWeightsChildrenAndReportsOnCreatorsContext()
        {
            var context = new QueueContext();
            var states = new List<TaskState>();
            var threads = new List<int>();
            TaskProgress progress;
            var old = SynchronizationContext.Current;
            // Set only around the constructor, since TaskProgress takes the context that is
            // current when it is built.
            SynchronizationContext.SetSynchronizationContext(context);
            try { progress = new TaskProgress(s => { states.Add(s); threads.Add(Thread.CurrentThread.ManagedThreadId); }); }
            finally { SynchronizationContext.SetSynchronizationContext(old); }

            // Two children of weight 50 each share the parent's range.
            TaskProgress first = progress.AttachChildProgress(50), second = progress.AttachChildProgress(50);
            // Reports come from a pool thread; Wait makes sure all three are posted before the
            // queue is drained.
            Task.Run(() =>
            {
                first.Report(50, "half");
                first.Complete();
                second.Fail("gone");
            }).Wait();

            Assert.Empty(states); // nothing runs until the creator's context runs it
            // Drains on the test thread; TryTake with no timeout returns false as soon as the
            // queue is empty.
            while (context.Queue.TryTake(out Action action))
                action();

            // Child half done at weight 50 gives 25, child complete gives 50, and the failed child
            // still fills its share, giving 100.
            Assert.Equal(new[] { 25, 50, 100 }, states.ConvertAll(s => s.Progress));
            Assert.Equal("half", states[0].Message);
            // Every callback ran on the test thread, the one that drained the queue.
            Assert.All(threads, t => Assert.Equal(Thread.CurrentThread.ManagedThreadId, t));
            Assert.Equal(TaskProgressStatus.Success, first.State.Status);
            Assert.Equal(TaskProgressStatus.Fail, second.State.Status);
        }

        [Fact]
        public void FentevoByteTableLaysOutRecords()
        {
            var table = new FentevoByteTable(
                new FentevoByteTableItem("Flag", 1), new FentevoByteTableItem("Value", 2),
                new FentevoByteTableItem("Card", 4), new FentevoByteTableItem("Text", 3));
            // Sizes 1+2+4+3 give 10 bytes; Card starts after Flag and Value, at 3.
            Assert.Equal(10, table.GetRecordSize());
            Assert.Equal(3, table.GetAddressOf("Card"));

            // One record's bytes; after NextRecord, FillRecord grows the array by ref to hold the
            // second record, 20 bytes in all.
            byte[] memory = new byte[table.GetRecordSize()];
            table.FirstRecord();
            table.FillRecord(ref memory, 255);
            table.SetValue(ref memory, "Value", (ushort)0x1234);
            table.NextRecord();
            table.FillRecord(ref memory, 255);
            table.SetValue(ref memory, "Flag", true);
            table.SetValue(ref memory, "Card", 0x01020304u);
            table.SetValue(ref memory, "Text", new byte[] { 0x41 });
            // Values are little-endian: 0x1234 gives 34 12 and 0x01020304 gives 04 03 02 01; true
            // is 1; the one-byte Text is padded with zeros, not with the 255 fill.
            Assert.Equal(new byte[] { 255, 0x34, 0x12, 255, 255, 255, 255, 255, 255, 255,
                                      1, 255, 255, 4, 3, 2, 1, 0x41, 0, 0 }, memory);
            // Card reads back as decimal text: 0x01020304 is 16909060.
            Assert.Equal("16909060", table.GetValueAsString(memory, "Card"));

            // NewRecord works on the table's own zeroed record; Saturday is stored as 6 in the
            // two-byte Value, and the five Text bytes are cut to the field's three.
            table.NewRecord();
            table.SetValue("Value", DayOfWeek.Saturday);
            table.SetValue("Text", new byte[] { 1, 2, 3, 4, 5 });
            Assert.Equal(new byte[] { 0, 6, 0, 0, 0, 0, 0, 1, 2, 3 }, table.GetRecord());
        }

        [Theory]
        [InlineData("mac", "02-00-5E-12-34-56", true)]
        [InlineData("mac", "00:1e:c0:12:34:56", true)]
        [InlineData("mac", "00-00-00-00-00-00", false)]
        [InlineData("mac", "02-00-5E-12-34", false)]
        [InlineData("mac", null, false)]
        [InlineData("ip", "255.255.255.0", true)]
        [InlineData("ip", "192.168.1.256", false)]
        [InlineData("ip", "10.0.1", false)]
        [InlineData("interface", "192.168.1.20", true)]
        [InlineData("interface", "0.0.0.0", false)]
        [InlineData("interface", "224.0.0.1", false)]
        public void Validators(string kind, string text, bool valid)
        {
            bool result = kind == "mac" ? Fentevo.FentevoLib.Utils.Validators.IsValidFentevoMAC(text)
                        : kind == "ip" ? Fentevo.FentevoLib.Utils.Validators.IsValidIP(text)
                        : Fentevo.FentevoLib.Utils.Validators.IsValidInterfaceIP(text);
            Assert.Equal(valid, result);
        }
    }
}
