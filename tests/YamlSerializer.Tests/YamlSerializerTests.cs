using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Yaml.Serialization;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace YamlSerializer.Tests
{
    public enum Kind { Conv, Trunk }

    public class Element
    {
        public string Name { get; set; }
        public int RefID;
    }

    public class Zone : Element
    {
        [YamlSerialize] public object Runtime { get; set; } = "runtime";
        [YamlSerialize(YamlSerializeMethod.Never)] public Element Selected { get; set; }
        public int SelectedRef { get; set; }
        public Kind Kind { get; set; }
        [YamlSerialize(YamlSerializeMethod.Content)] public ObservableCollection<Element> Knobs { get; } = new ObservableCollection<Element>();
        public Dictionary<Kind, Element> Options { get; set; } = new Dictionary<Kind, Element>();
        public Element Parent { get; set; }
    }

    [TestClass]
    public class YamlSerializerTests
    {
        static Zone Sample()
        {
            var zone = new Zone { Name = "Z1", RefID = 7, Kind = Kind.Trunk, Selected = new Element(), SelectedRef = 3, Runtime = "set" };
            zone.Knobs.Add(new Element { Name = "K1", RefID = 1 });
            zone.Knobs.Add(new Zone { Name = "K2", Kind = Kind.Conv });
            zone.Options[Kind.Conv] = new Element { Name = "O1" };
            return zone;
        }

        static void Check(Zone z)
        {
            Assert.AreEqual("Z1", z.Name);
            Assert.AreEqual(7, z.RefID);
            Assert.AreEqual(Kind.Trunk, z.Kind);
            Assert.IsNull(z.Selected, "Never member is not written");
            Assert.AreEqual("runtime", z.Runtime, "bare [YamlSerialize] means Never");
            Assert.AreEqual(3, z.SelectedRef);
            Assert.IsNull(z.Parent);
            Assert.AreEqual(2, z.Knobs.Count, "Content list filled in place");
            Assert.AreEqual("K1", z.Knobs[0].Name);
            Assert.IsInstanceOfType(z.Knobs[1], typeof(Zone));
            Assert.AreEqual("O1", z.Options[Kind.Conv].Name);
        }

        [TestMethod]
        public void ModelGraphRoundTripsWithoutNamingItsType()
        {
            var s = new System.Yaml.Serialization.YamlSerializer();
            string text = s.Serialize(Sample());
            StringAssert.Contains(text, "!YamlSerializer.Tests.Zone");
            Check((Zone)s.Deserialize(text, new System.Type[] { })[0]);
        }

        [TestMethod]
        public void FileWrittenInUnicodeReadsBackFromFile()
        {
            var s = new System.Yaml.Serialization.YamlSerializer();
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, s.Serialize(Sample()), System.Text.Encoding.Unicode);
                Check((Zone)s.DeserializeFromFile(path, new[] { typeof(Zone) })[0]);
            }
            finally { File.Delete(path); }
        }
    }
}
