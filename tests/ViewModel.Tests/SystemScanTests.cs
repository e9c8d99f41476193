using System.Collections.ObjectModel;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Model;
using RPM2_Utilities;
using RPM2_ViewModel;

namespace ViewModel.Tests
{
    /// <summary>The Add to Scan List dialog: what its OK writes into the ticked systems' scan lists.</summary>
    [TestClass]
    public class SystemScanTests
    {
        /// <summary>
        /// Two selected systems, both ticked, the second already scanning the first: each scans the
        /// other, neither itself, and the dialog reports the addition made to the first.
        /// </summary>
        [TestMethod]
        public void TickedSystemsScanEachOtherButNotThemselves()
        {
            Translator.Translate = new ResxTranslationProvider(RPM2_Utilities.Properties.Resources.ResourceManager);
            var personality = new PersonalityModel();
            var north = new BaseSystem(new TrunkSystemModel { CurrentPersonalityModel = personality, Name = "NORTH" });
            var south = new BaseSystem(new TrunkSystemModel { CurrentPersonalityModel = personality, Name = "SOUTH" });
            ((TrunkSystemModel)south.CurrentSystemModel).SystemsScanned.Add("NORTH");
            var systems = new ObservableCollection<object> { north, south };
            var scan = new SystemScanViewModel(systems, new ObservableCollection<object> { north, south });
            scan.SystemListToShow.Add(new SystemScanData { SystemName = "NORTH", IsSelected = true });
            scan.SystemListToShow.Add(new SystemScanData { SystemName = "SOUTH", IsSelected = true });

            scan.OK();
            CollectionAssert.AreEqual(new[] { "SOUTH" }, ((TrunkSystemModel)north.CurrentSystemModel).SystemsScanned);
            CollectionAssert.AreEqual(new[] { "NORTH" }, ((TrunkSystemModel)south.CurrentSystemModel).SystemsScanned);
            Assert.IsTrue(scan.IsSystemsScannedAdded);
        }
    }
}
