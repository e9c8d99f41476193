/*
 * Exercises small library pieces one at a time: the write event of EventStream, saving and
 * re-reading OMAPCalData type A calibration, the PersonalityComparerViewModel, and the text
 * RPMLogData builds for an audit record. For the comparer, Pers, Chan, Note and Sets are tiny
 * models whose CompareNodeItem and CompareProperty attributes decide which members become nodes
 * and which properties are compared, in the order the numbers give. Reader maps each file path to
 * one of those prepared objects, so Compare works on in-memory models.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvelin.MDO;
using Jalvelin.PersonalityComparer.ModelComparer;
using Jalvelin.PersonalityComparer.ModelComparer.ViewModel;
using Jalvelin.RPM.AuditLogger;
using Jalvelin.RPM.EventLog;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BaseParts.Tests
{
    [TestClass]
    public class LeafPartTests
    {
        [TestMethod]
        public void EventStream_WriteReachesSubscriber()
        {
            // The text arrives in the handler exactly as written, line ending included, and is
            // already in got when Write returns.
            var s = new EventStream.EventStream();
            var got = new List<string>();
            s.StreamWriteEvent += (o, e) => got.Add(e.textin);
            s.Write("Programming radio...\r\n");
            CollectionAssert.AreEqual(new[] { "Programming radio...\r\n" }, got);
        }

        [TestMethod]
        public void CalData_SaveAndReadBackTypeA()
        {
            // The test zeroes each field after saving, so the asserts that follow can only pass if
            // ReadTypeADataFromFile restored the values from the file.
            var cal = OMAPCalData.Singleton();
            // GetTempFileName creates an empty file; the finally block deletes it whether or not
            // an assert fails.
            string file = Path.GetTempFileName();
            try
            {
                cal.globalCalData.afc = 321;
                cal.batteryCalData.battery_voltage_cal_1 = -17;
                // One field is set in each of the global, battery and per-band sections, one of
                // them negative, so all three sections and a signed value must survive the round
                // trip.
                cal.bandCalDataTypeA.bandCalArray[0].band_id = 7;
                cal.SaveTypeADataToFile(file);
                cal.globalCalData.afc = 0;
                cal.batteryCalData.battery_voltage_cal_1 = 0;
                cal.bandCalDataTypeA.bandCalArray[0].band_id = 0;
                Assert.IsTrue(cal.ReadTypeADataFromFile(file));
                Assert.AreEqual(321, cal.globalCalData.afc);
                Assert.AreEqual(-17, cal.batteryCalData.battery_voltage_cal_1);
                Assert.AreEqual(7, cal.bandCalDataTypeA.bandCalArray[0].band_id);
            }
            finally { File.Delete(file); }
        }

        /// <summary>
        /// Node carries the CompareNodeItem that yields the "General" node; the CompareProperty
        /// numbers 1 and 2 put Name before Power in the differences list.
        /// </summary>
        public class Pers
        {
            [CompareNodeItem("General", false, "Radio")] public string Node { get; set; }
            [CompareProperty("Name", 1)] public string Name { get; set; }
            [CompareProperty("Power", 2)] public int Power { get; set; }
        }

        /// <summary>
        /// GetModelData answers from Files by path; the licence, dongle, initialization and message
        /// calls do nothing.
        /// </summary>
        class Reader : IModelDataReader
        {
            public Dictionary<string, object> Files = new Dictionary<string, object>();
            public object GetModelData(string filePath) { return Files[filePath]; }
            /// <summary>
            /// Returns false, and the comparisons below still complete.
            /// </summary>
            public bool IsLicenseAvailable() { return false; }
            public void AuthenticateDongle() { }
            public void InitializeModel(object model) { }
            public void ShowMessageBox(string msg) { }
        }

        [TestMethod]
        public void Comparer_ComparesTwoModels()
        {
            var reader = new Reader();
            reader.Files["a.prsx"] = new Pers { Name = "Fire", Power = 5 };
            reader.Files["b.prsx"] = new Pers { Name = "Fire", Power = 2 };
            var vm = new PersonalityComparerViewModel(reader);
            // Compare reads both paths through the reader and fills RailNodeItems with one entry
            // per node.
            vm.Compare("a.prsx", "b.prsx");
            var node = vm.RailNodeItems.Single();
            Assert.AreEqual("General", node.Name);
            Assert.IsTrue(node.HasDifference);
            var diffs = node.NodeItemData.Single().Differences;
            // Name is "Fire" in both models and Power is 5 against 2, so only the second
            // difference is flagged, and its two values join as 5|2.
            CollectionAssert.AreEqual(new[] { "Name", "Power" }, diffs.Select(d => d.Name).ToArray());
            CollectionAssert.AreEqual(new[] { false, true }, diffs.Select(d => d.HasDifference).ToArray());
            Assert.AreEqual("5|2", diffs[1].Personality1Value + "|" + diffs[1].Personality2Value);
        }

        public class Chan
        {
            [CompareProperty("Name", 1)] public string Name { get; set; }
            [CompareProperty("Power", 2)] public int Power { get; set; }
        }

        /// <summary>
        /// Note has no compare attributes; it only sits among the list items.
        /// </summary>
        public class Note { public string Text { get; set; } }

        public class Sets
        {
            /// <summary>
            /// Items is both a node, "Sets", and that node's data; the test shows list items paired
            /// by their Name property, the one named last here.
            /// </summary>
            [CompareNodeItem("Sets", true, "", 0, "Name")] [CompareNodeItemData] public List<object> Items { get; set; }
        }

        [TestMethod]
        public void Comparer_PairsListItemsByName_WhenOtherItemsSitBetween()
        {
            var reader = new Reader();
            reader.Files["a.prsx"] = new Sets { Items = new List<object> { new Chan { Name = "A", Power = 1 }, new Chan { Name = "B", Power = 2 } } };
            // In the second model a Note comes first and A and B are swapped, so pairing by
            // position would match A with the Note.
            reader.Files["b.prsx"] = new Sets { Items = new List<object> { new Note { Text = "x" }, new Chan { Name = "B", Power = 2 }, new Chan { Name = "A", Power = 5 } } };
            var vm = new PersonalityComparerViewModel(reader);
            vm.Compare("a.prsx", "b.prsx");
            var rows = vm.RailNodeItems.Single().NodeItemData;
            // Each row joins both names with the item's index in the second list: A is at index 2
            // and B at 1, counting the Note at 0.
            CollectionAssert.AreEqual(new[] { "A|A|2", "B|B|1" }, rows.Select(r => r.Personality1Name + "|" + r.Personality2Name + "|" + r.Personality2Index).ToArray());
            var a = rows[0].Differences;
            CollectionAssert.AreEqual(new[] { false, true }, a.Select(d => d.HasDifference).ToArray());
            // A's Power differs (1 against 5), while B matches in every property.
            Assert.AreEqual("1|5", a[1].Personality1Value + "|" + a[1].Personality2Value);
            Assert.IsFalse(rows[1].Differences.Any(d => d.HasDifference));
        }

        [TestMethod]
        public void AuditRecord_TitleWithBraces_PrintsAsGiven()
        {
            IRPMLogData d = new RPMLogData();
            // The braces must come through unchanged, right after the "] " that precedes the
            // title.
            d.Title = "Personality {Fire} was written";
            StringAssert.Contains(d.PrepareRPMFormat(), "] Personality {Fire} was written");
        }

        [TestMethod]
        public void AuditRecord_Formatted()
        {
            IRPMLogData d = new RPMLogData();
            d.Title = "Radio code (firmware) was written to the radio";
            d.RadioESN = "1234ABCD";
            d.Action = "Load Code";
            string one = d.PrepareRPMFormat();
            StringAssert.Contains(one, "] Radio code (firmware) was written to the radio");
            StringAssert.Contains(one, "Radio ESN \t\t : 1234ABCD");
            // With no action parameters the line reads N/A followed by a newline.
            StringAssert.Contains(one, "Action Parameters \t : N/A" + Environment.NewLine);
            d.ActionParameters.Add("a.bin");
            d.ActionParameters.Add("b.bin");
            // Once parameters exist, the line ends after the colon and each one follows on its own
            // line, numbered from 1 and indented by five spaces.
            StringAssert.Contains(d.PrepareRPMFormat(), "Action Parameters \t : " + Environment.NewLine + "     1)  a.bin" + Environment.NewLine + "     2)  b.bin");
        }
    }
}
