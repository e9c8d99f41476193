/*
 * Unit tests that fix the validation rules of an ICS appliance entry. Each test links the item to
 * a personality model, whose synopsis holds the active radio ID. For validation it also links the
 * item to an Incident Command options model created through that personality. The tests then
 * change the item's fields, the parent's ICS mode or the radio ID, and read the item's error state
 * to cover defaults, the Code range, Appliance text, duplicate codes and radio-dependent checks.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Model;
using RPM2_Utilities;


namespace RPM2.Tests.Options
{
    [TestClass]
    public class ICSApplianceItemModelTests
    {
        [TestMethod]
        public void Initialization()
        {
            // Each test sets the shared static translator itself, so no test relies on another
            // having run first.
            Translator.Translate = new ResxTranslationProvider();

            ICSApplianceItemModel item = new ICSApplianceItemModel();

            PersonalityModel personalityModel = new PersonalityModel();
            var synopsis = new TempSynopsisModel();
            personalityModel.PersonalitySynopsisModel = synopsis; //no setup for options
            synopsis.ActiveRadioTypeBandSplit.RadioID = 153;

            item.CurrentPersonalityModel = personalityModel;

            // With no parent options model attached, a new item defaults to an empty Appliance and
            // a Code of 0.
            Assert.AreEqual(string.Empty, item.Appliance);
            Assert.AreEqual(0, item.Code);
        }

        [TestMethod]
        public void RangeChecks()
        {
            Translator.Translate = new ResxTranslationProvider();

            ICSApplianceItemModel item = new ICSApplianceItemModel();

            PersonalityModel personalityModel = new PersonalityModel();
            var synopsis = new TempSynopsisModel();
            personalityModel.PersonalitySynopsisModel = synopsis; //no setup for options
            synopsis.ActiveRadioTypeBandSplit.RadioID = 153;

            // The created options model becomes the item's parent, and the asserts below expect
            // errors only while its ICSModeEnable is true.
            var option = personalityModel.CreateOption<IncidentCommandOptionsModel>(ViewModelEnum.Incident_Command);
            Assert.IsNotNull(option);

            item.CurrentPersonalityModel = personalityModel;
            item.ParentModel = option;
            option.ICSModeEnable = true;

            // HasPropertyError returns null when the property is valid. These four asserts bound
            // Code to 0 through 255 inclusive.
            item.Code = 0;
            Assert.IsNull(item.HasPropertyError("Code")); //valid
            item.Code = 255;
            Assert.IsNull(item.HasPropertyError("Code")); //valid
            item.Code = -1;
            Assert.IsNotNull(item.HasPropertyError("Code")); //invalid
            item.Code = 256;
            Assert.IsNotNull(item.HasPropertyError("Code")); //invalid

            // Appliance must be non-null and non-empty, and the accented text is also rejected.
            item.Appliance = "ApplianceTest";
            Assert.IsNull(item.HasPropertyError("Appliance")); //valid
            item.Appliance = null;
            Assert.IsNotNull(item.HasPropertyError("Appliance")); //invalid
            item.Appliance = string.Empty;
            Assert.IsNotNull(item.HasPropertyError("Appliance")); //invalid
            item.Appliance = "félicitations";
            Assert.IsNotNull(item.HasPropertyError("Appliance")); //invalid


            //duplicates checking
            option.ICSApplianceCollection = new System.Collections.ObjectModel.ObservableCollection<ChildDataElementModel>();

            var item1 = new ICSApplianceItemModel()
            {
                Code = 1,
                Appliance = "Appliance1"
            };
            var item2 = new ICSApplianceItemModel()
            {
                Code = 1,
                Appliance = "Appliance2"
            };
            item1.CurrentPersonalityModel = personalityModel;
            item1.ParentModel = option;
            item2.CurrentPersonalityModel = personalityModel;
            item2.ParentModel = option;

            option.ICSApplianceCollection.Add(item1);
            option.ICSApplianceCollection.Add(item2);

            // The codes are assigned again once both items are in the parent's collection and
            // wired to it. Both items of the pair are flagged, not just the later one.
            item1.Code = 1;
            item2.Code = 1;
            Assert.IsNotNull(item1.HasPropertyError("Code"));
            Assert.IsNotNull(item2.HasPropertyError("Code"));

            // Switching ICS mode off clears the duplicate error on both items without touching
            // them, and switching it back on restores the error.
            option.ICSModeEnable = false;
            Assert.IsNull(item1.HasPropertyError("Code")); //reenable
            Assert.IsNull(item2.HasPropertyError("Code")); //reenable

            option.ICSModeEnable = true;
            Assert.IsNotNull(item1.HasPropertyError("Code"));
            Assert.IsNotNull(item2.HasPropertyError("Code"));
        }

        [TestMethod]
        public void RadioChecks()
        {
            Translator.Translate = new ResxTranslationProvider();

            ICSApplianceItemModel item = new ICSApplianceItemModel();

            PersonalityModel personalityModel = new PersonalityModel();
            var synopsis = new TempSynopsisModel();
            personalityModel.PersonalitySynopsisModel = synopsis; //no setup for options
            synopsis.ActiveRadioTypeBandSplit.RadioID = 153;
            
            var option = personalityModel.CreateOption<IncidentCommandOptionsModel>(ViewModelEnum.Incident_Command);
            Assert.IsNotNull(option);

            item.CurrentPersonalityModel = personalityModel;
            item.ParentModel = option;
            option.ICSModeEnable = true;
            item.Code = 257;
            item.Appliance = "félicitations";
            
            Assert.IsTrue(item.HasError);

            // Only the radio ID changes, yet HasError follows it. With Code 257 and the accented
            // Appliance still set, IDs 135 and 131 give no error, while 153 and 146 do.
            synopsis.ActiveRadioTypeBandSplit.RadioID = 135;
            Assert.IsFalse(item.HasError);

            synopsis.ActiveRadioTypeBandSplit.RadioID = 146;
            Assert.IsTrue(item.HasError);

            synopsis.ActiveRadioTypeBandSplit.RadioID = 131;
            Assert.IsFalse(item.HasError);
        }
    }
}
