using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Utilities;
using RPM2_ViewModel;

namespace ViewModel.Tests
{
    /// <summary>
    /// IDs typed into the override page (OverrideViewModel): an ID the radio cannot take is shown as
    /// the field's error, or keeps the page incomplete, and does not throw out of the page.
    /// </summary>
    [TestClass]
    public class OverrideEntryTests
    {
        static OverrideViewModel Page()
        {
            Translator.Translate = new ResxTranslationProvider(RPM2_Utilities.Properties.Resources.ResourceManager);
            return new OverrideViewModel();
        }

        [TestMethod]
        public void IdsOutOfTheirRangeAreErrors()
        {
            var page = Page();
            page.IndividualRSIData = new ObservableCollection<OverrideLID> { new OverrideLID("Sys1") { IndividualRSIValue = "10000000", EnableIndividualRSI = true } };
            Assert.IsTrue(page.ValidateMiscRSI(page));

            page.ConvMDCID = "ZZ";
            Assert.IsFalse(string.IsNullOrEmpty(((IDataErrorInfo)page)["ConvMDCID"]));
            page.P25ConvMDCID = "ZZ";
            Assert.IsFalse(string.IsNullOrEmpty(((IDataErrorInfo)page)["P25ConvMDCID"]));
        }

        [TestMethod]
        public void IdsTooLongForAnIntegerAreErrors()
        {
            var page = Page();
            page.IPAddr3 = "99999999999";
            Assert.IsTrue(page.IPAddrHasErrors);

            page.IsStandardGStar = true;
            page.GStarID = "99999999999";
            Assert.IsTrue(page.GStarHasError);
            Assert.IsTrue(page.ValidateGstarid(page));
        }
    }
}
