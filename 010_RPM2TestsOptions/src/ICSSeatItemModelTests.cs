/*
 * Unit tests that fix the validation rules of an ICS seat entry, matching the appliance tests with
 * Seat in place of Appliance. The item is linked to a personality model, whose synopsis carries
 * the active radio ID, and to an Incident Command options model created from it as parent. Each
 * test alters the item's fields, the parent's ICS mode or the radio ID. It then reads
 * HasPropertyError or HasError to confirm defaults, the Code range, Seat text, duplicate codes and
 * radio-dependent checks.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Model;
using RPM2_Utilities;


namespace RPM2.Tests.Options
{
    [TestClass]
    public class ICSSeatItemModelTests
    {
        [TestMethod]
        public void Initialization()
        {
            // The translator is a shared static setting, so every test assigns it before building
            // any models.
            Translator.Translate = new ResxTranslationProvider();

            ICSSeatItemModel item = new ICSSeatItemModel();

            PersonalityModel personalityModel = new PersonalityModel();
            var synopsis = new TempSynopsisModel();
            personalityModel.PersonalitySynopsisModel = synopsis; //no setup for options
            synopsis.ActiveRadioTypeBandSplit.RadioID = 153;

            item.CurrentPersonalityModel = personalityModel;

            // No parent is attached here, and the defaults checked are an empty Seat and a Code of
            // 0.
            Assert.AreEqual(string.Empty, item.Seat);
            Assert.AreEqual(0, item.Code);
        }

        [TestMethod]
        public void RangeChecks()
        {
            Translator.Translate = new ResxTranslationProvider();

            ICSSeatItemModel item = new ICSSeatItemModel();

            PersonalityModel personalityModel = new PersonalityModel();
            var synopsis = new TempSynopsisModel();
            personalityModel.PersonalitySynopsisModel = synopsis; //no setup for options
            synopsis.ActiveRadioTypeBandSplit.RadioID = 153;

            var option = personalityModel.CreateOption<IncidentCommandOptionsModel>(ViewModelEnum.Incident_Command);
            Assert.IsNotNull(option);

            item.CurrentPersonalityModel = personalityModel;
            item.ParentModel = option;
            // Validation errors are expected only while the parent's ICSModeEnable is true, so it
            // is set before any check.
            option.ICSModeEnable = true;

            // A null result means valid. Values 0 and 255 pass and -1 and 256 fail, so Code spans
            // 0 to 255 inclusive.
            item.Code = 0;
            Assert.IsNull(item.HasPropertyError("Code")); //valid
            item.Code = 255;
            Assert.IsNull(item.HasPropertyError("Code")); //valid
            item.Code = -1;
            Assert.IsNotNull(item.HasPropertyError("Code")); //invalid
            item.Code = 256;
            Assert.IsNotNull(item.HasPropertyError("Code")); //invalid

            // Seat rejects null, the empty string and the accented text.
            item.Seat = "SeatTest";
            Assert.IsNull(item.HasPropertyError("Seat")); //valid
            item.Seat = null;
            Assert.IsNotNull(item.HasPropertyError("Seat")); //invalid
            item.Seat = string.Empty;
            Assert.IsNotNull(item.HasPropertyError("Seat")); //invalid
            item.Seat = "félicitations";
            Assert.IsNotNull(item.HasPropertyError("Seat")); //invalid


            //duplicates checking
            option.ICSSeatCollection = new System.Collections.ObjectModel.ObservableCollection<ChildDataElementModel>();

            var item1 = new ICSSeatItemModel()
            {
                Code = 1,
                Seat = "Seat1"
            };
            var item2 = new ICSSeatItemModel()
            {
                Code = 1,
                Seat = "Seat2"
            };
            item1.CurrentPersonalityModel = personalityModel;
            item1.ParentModel = option;
            item2.CurrentPersonalityModel = personalityModel;
            item2.ParentModel = option;

            option.ICSSeatCollection.Add(item1);
            option.ICSSeatCollection.Add(item2);

            // With both items in ICSSeatCollection under the same parent, the repeated Code 1
            // flags each of them.
            item1.Code = 1;
            item2.Code = 1;
            Assert.IsNotNull(item1.HasPropertyError("Code"));
            Assert.IsNotNull(item2.HasPropertyError("Code"));

            // The duplicate error depends on the parent's ICS mode when it is checked: turning the
            // mode off clears both errors, and turning it on brings both back.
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

            ICSSeatItemModel item = new ICSSeatItemModel();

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
            item.Seat = "félicitations";

            Assert.IsTrue(item.HasError);

            // The item keeps Code 257 and the accented Seat. Changing only the synopsis radio ID
            // turns HasError off for 135 and 131 and on for 153 and 146.
            synopsis.ActiveRadioTypeBandSplit.RadioID = 135;
            Assert.IsFalse(item.HasError);

            synopsis.ActiveRadioTypeBandSplit.RadioID = 146;
            Assert.IsTrue(item.HasError);

            synopsis.ActiveRadioTypeBandSplit.RadioID = 131;
            Assert.IsFalse(item.HasError);
        }
    }
}
