using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Utilities;
using RPM2_ViewModel;

namespace ViewModel.Tests
{
    [TestClass]
    public class AddRadioTests
    {
        /// <summary>The Add radio dialog offers only radio types that the error rules know, the XL portable among them.</summary>
        [TestMethod]
        public void AddRadioOffersOnlyTypesTheErrorRulesKnow()
        {
            Translator.Translate = new ResxTranslationProvider();
            var listed = new AddRadioTypesAndBandSplitsViewModel().RadiosBandSplitsList;
            Assert.IsTrue(listed.Any(radio => radio.RadioName == "XL portable"));
            foreach (var radio in listed)
                Assert.IsTrue(ErrorHandleHelper.SupportedRadioTypes.ContainsKey((Radios)radio.RadioID), radio.RadioName);
        }
    }
}
