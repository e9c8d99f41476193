using System.Collections.ObjectModel;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Model;
using RPM2_Utilities;

namespace Model.Tests
{
    [TestClass]
    public class UniqueNameTests
    {
        // The naming rule CreateElementModel and DuplicateElementModel apply to a new or duplicated
        // element: default name plus a number padded to 8 characters, taking the first free number.
        [TestMethod]
        public void DuplicateZone_GetsFirstFreeEightCharacterName()
        {
            var zones = new ObservableCollection<object>
            {
                new ZoneModel { Name = "ZONE0001" }, new ZoneModel { Name = "ZONE0003" }, new ZoneModel { Name = "FIRE" }
            };
            Assert.AreEqual("ZONE0002", CommonFunctionalities.GetUniqueName(zones, "ZONE", 8 - "ZONE".Length));
            ((ZoneModel)zones[2]).Name = "ZONE0002";
            Assert.AreEqual("ZONE0004", CommonFunctionalities.GetUniqueName(zones, "ZONE", 8 - "ZONE".Length));
            Assert.AreEqual("TRUNK001", CommonFunctionalities.GetUniqueName(new ObservableCollection<object>(), "TRUNK", 8 - "TRUNK".Length));
        }
    }
}
