using System;
using System.IO;
using System.Text;
using Caliburn.Micro;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Utilities;
using RPM2_Utilities.CsvHelper;

namespace Utilities.Tests
{
    [TestClass]
    public class UtilitiesTests
    {
        public class Note { public string Text; }

        public class Listener : IHandle<Note>
        {
            public string Last;
            public void Handle(Note message) { Last = message.Text; }
        }

        [TestMethod]
        public void EventAggregator_DeliversOnlyToSubscribedHandlers()
        {
            var hub = new CustomisedEventAggregator();
            var listener = new Listener();
            hub.Subscribe(listener);
            hub.Publish(new Note { Text = "one" });
            Assert.AreEqual("one", listener.Last);

            hub.Unsubscribe(listener);
            hub.Publish(new Note { Text = "two" });
            Assert.AreEqual("one", listener.Last);
            Assert.IsFalse(hub.HandlerExistsFor(typeof(Note)));
        }

        [TestMethod]
        public void GZipFile_RoundTripsText()
        {
            string path = Path.GetTempFileName();
            try
            {
                string text = "<Personality name=\"P1\">\u00e9\u4e2d</Personality>";
                CommonFunctionalities.WriteGZipFile(text, path);
                Assert.AreEqual(text, CommonFunctionalities.ReadGZipFile(path));
            }
            finally { File.Delete(path); }
        }

        [TestMethod]
        public void Csv_RoundTripsQuotedFields()
        {
            string path = Path.GetTempFileName();
            try
            {
                var file = new CsvFile();
                file.Headers.Add("Name");
                file.Headers.Add("Note");
                var record = new CsvRecord();
                record.Fields.Add("a,b");
                record.Fields.Add("say \"hi\"\r\nnext line");
                file.Records.Add(record);
                new CsvWriter().WriteCsv(file, path, Encoding.Unicode);

                var back = new CsvFile();
                back.Populate(path, true);
                CollectionAssert.AreEqual(file.Headers, back.Headers);
                Assert.AreEqual(1, back.Records.Count);
                CollectionAssert.AreEqual(record.Fields, back.Records[0].Fields);

                var table = new CsvReader(Encoding.ASCII, "Key Name,Key Number\r\n\"K,1\",7\r\n").ReadIntoDataTable();
                Assert.AreEqual("K,1", table.Rows[0]["Key Name"]);
            }
            finally { File.Delete(path); }
        }

        [TestMethod]
        public void RadioFamilyPredicates()
        {
            Assert.IsTrue(CommonFunctionalities.IsXLType(Radios.ID_XL200M_Radio));
            Assert.IsTrue(CommonFunctionalities.IsXLType(Radios.ID_XLCH200_Radio));
            Assert.IsFalse(CommonFunctionalities.IsXLType(Radios.ID_XG100P_Radio));
            Assert.IsTrue(CommonFunctionalities.IsUnityMobile(Radios.ID_XG100M_CH721_Radio));
            Assert.IsFalse(CommonFunctionalities.IsUnityMobile(Radios.ID_XL200M_Radio));
        }
    }
}
