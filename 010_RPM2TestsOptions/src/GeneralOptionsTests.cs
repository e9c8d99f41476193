/*
 * Unit tests for GeneralOptionsModel: its default values, how PersonalityModel creates and looks
 * it up, the validation of three minimum/maximum LID pairs, the ESN and WAN ESN checks under the
 * two lockout flags, the locked WAN list, and how HasError and ActionOnRadioChange react to the
 * RadioID on the active synopsis. Each test installs a ResxTranslationProvider on
 * Translator.Translate, builds a PersonalityModel around a TempSynopsisModel, and mostly works on
 * an option obtained through CreateOption. The assertions treat HasPropertyError as returning null
 * for a valid field and the translated message text otherwise. Each test mutates a single option
 * step by step, so every assertion depends on the values left by the steps before it.
 */
using System;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2.Tests.Options
{
    /// <summary>
    /// Three independent MSTest methods with no shared fields; each builds its own translator,
    /// personality model and synopsis, so they can run in any order.
    /// </summary>
    [TestClass]
    public class GeneralOptionsTests
    {
        /// <summary>
        /// Checks that a constructor-built option and one made by CreateOption start with the same
        /// defaults, and that GetOption finds an option only after CreateOption has made one under
        /// ViewModelEnum.GeneralOptions.
        /// </summary>
        [TestMethod]
        public void Initialization()
        {
            // Installed before any model is built because validation messages come through
            // Translator.Translate; each test sets it itself so none depends on another test
            // having run first.
            RPM2_Utilities.Translator.Translate = new RPM2_Utilities.ResxTranslationProvider();
            PersonalityModel mdf = new PersonalityModel();
            TempSynopsisModel synopsis = new TempSynopsisModel();
            // No assertion in this test depends on this RadioID; the synopsis only has to be in
            // place on mdf before CreateOption runs.
            synopsis.ActiveRadioTypeBandSplit.RadioID = 135;
            mdf.PersonalitySynopsisModel = synopsis;
            // Built with its constructor, outside any PersonalityModel, so these assertions
            // capture the defaults the model sets on its own.
            GeneralOptionsModel option = new GeneralOptionsModel();
            // LID limits are held as strings. The defaults span the full accepted range of each
            // pair: 1 to 16382 for EDACS, 1 to 1048575 for EDACS IP and 1 to 16777211 for Project
            // 25, the same bounds that RangeChecks finds valid.
            Assert.AreEqual("1", option.EDACSIPMinimumLID);
            Assert.AreEqual("16382", option.EDACSMaximumLID);
            Assert.AreEqual("1", option.EDACSMinimumLID);
            Assert.AreEqual("1048575", option.EDACSIPMaximumLID);
            Assert.AreEqual("1", option.ProjectP25MinimumLID);
            Assert.AreEqual("16777211", option.ProjectP25MaximumLID);
            // Microphone click suppression and CAN bus termination disabling both start off.
            Assert.IsFalse(option.IsSuppressMicrophoneClick);
            Assert.IsFalse(option.IsDisableCanBusTerm);
            // The default language is compared as its display text, including the culture code in
            // parentheses.
            Assert.AreEqual("English (en_US)", option.SelectedLanguage);
            // EDACS dynamic regroup is the only flag here that starts on; P25 WAN lockout starts
            // off and the locked WAN list starts empty, with a count of 0.
            Assert.IsTrue(option.EDACSDynamicRegroup);
            Assert.IsFalse(option.P25WANLockout);
            Assert.AreEqual(0, option.LockedWANs.Count());

            // Before CreateOption has run, the personality holds no general options, so this
            // lookup returns null rather than creating one.
            GeneralOptionsModel opNull = mdf.GetOption<GeneralOptionsModel>(RPM2_Utilities.ViewModelEnum.GeneralOptions);
            Assert.IsNull(opNull);
            // CreateOption makes the option through the personality; the repeated assertions below
            // expect it to carry exactly the defaults of the constructor-built instance above.
            option = mdf.CreateOption<GeneralOptionsModel>(RPM2_Utilities.ViewModelEnum.GeneralOptions);
            Assert.IsNotNull(option);
            Assert.AreEqual("1", option.EDACSIPMinimumLID);
            Assert.AreEqual("16382", option.EDACSMaximumLID);
            Assert.AreEqual("1", option.EDACSMinimumLID);
            Assert.AreEqual("1048575", option.EDACSIPMaximumLID);
            Assert.AreEqual("1", option.ProjectP25MinimumLID);
            Assert.AreEqual("16777211", option.ProjectP25MaximumLID);
            Assert.IsFalse(option.IsSuppressMicrophoneClick);
            Assert.IsFalse(option.IsDisableCanBusTerm);
            // The language default is the same for a created option as for a constructed one.
            Assert.AreEqual("English (en_US)", option.SelectedLanguage);
            Assert.IsTrue(option.EDACSDynamicRegroup);
            Assert.IsFalse(option.P25WANLockout);
            // A created option also starts with an empty locked WAN list.
            Assert.AreEqual(0, option.LockedWANs.Count());

            // The same key now resolves to an option, so the one made by CreateOption is kept
            // where GetOption can find it.
            opNull = mdf.GetOption<GeneralOptionsModel>(RPM2_Utilities.ViewModelEnum.GeneralOptions);
            Assert.IsNotNull(opNull);

        }

        /// <summary>
        /// Walks each LID pair through valid bounds, reversed order, null, empty, decimal,
        /// out-of-range, symbol and negative input, then checks the ESN and WAN ESN rules and the
        /// locked WAN list. The option is reused throughout, so each block sets both fields of a
        /// pair before asserting on either, and the pair's state carries into the next block.
        /// </summary>
        [TestMethod]
        public void RangeChecks()
        {
            // Set first, so the messages produced by HasPropertyError and the expected texts built
            // below come from the same provider.
            RPM2_Utilities.Translator.Translate = new RPM2_Utilities.ResxTranslationProvider();
            PersonalityModel mdf = new PersonalityModel();
            TempSynopsisModel synopsis = new TempSynopsisModel();
            mdf.PersonalitySynopsisModel = synopsis;
            // RadioID 136 is set after the synopsis is attached; with this radio, the range and
            // ordering errors asserted below are reported.
            synopsis.ActiveRadioTypeBandSplit.RadioID = 136;
            GeneralOptionsModel option = mdf.CreateOption<GeneralOptionsModel>(RPM2_Utilities.ViewModelEnum.GeneralOptions);
            // A freshly created option, still holding its default limits, reports no error.
            Assert.IsFalse(option.HasError);


            // The lowest accepted EDACS LID, 1, in both fields gives no error, so equal minimum
            // and maximum count as correctly ordered.
            option.EDACSMinimumLID = "1";
            option.EDACSMaximumLID = "1";
            Assert.IsNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSMaximumLID"));
            // The highest accepted EDACS LID, 16382, in both fields is also valid.
            option.EDACSMinimumLID = "16382";
            option.EDACSMaximumLID = "16382";
            Assert.IsNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSMaximumLID"));

            // Minimum 200 above maximum 190: both values are in range, so the ordering check
            // applies and both fields report the same edacsmaxminrange message.
            option.EDACSMinimumLID = "200";
            option.EDACSMaximumLID = "190";
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            // HasPropertyError returns the translated message text itself, so the expected value
            // is built from the same translator key and compared directly.
            Assert.AreEqual(string.Format(Translator.Translate.Translate("edacsmaxminrange").ToString()), option.HasPropertyError("EDACSMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("edacsmaxminrange").ToString()), option.HasPropertyError("EDACSMaximumLID"));
            // Swapping to 190 and 200 leaves no error on either field, so the ordering error goes
            // away once the pair is back in order.
            option.EDACSMinimumLID = "190";
            option.EDACSMaximumLID = "200";
            Assert.IsNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSMaximumLID"));

            // Null in both fields gives each field the EDACSValidRange message rather than the
            // ordering message.
            option.EDACSMinimumLID = null;
            option.EDACSMaximumLID = null;
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));

            // With only the minimum null, only the minimum reports an error; the valid maximum 10
            // is not flagged because of its invalid partner.
            option.EDACSMinimumLID = null;
            option.EDACSMaximumLID = "10";
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));
            // The mirror case: minimum 10 stays valid while the null maximum gets the range
            // message.
            option.EDACSMinimumLID = "10";
            option.EDACSMaximumLID = null;
            Assert.IsNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));

            // Null minimum with maximum 8.9: each field fails on its own, so both report
            // EDACSValidRange, which shows decimal text is not accepted as an LID.
            option.EDACSMinimumLID = null;
            option.EDACSMaximumLID = "8.9";
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));
            // Minimum 9.7 with a null maximum mirrors the previous case and yields the same two
            // range errors.
            option.EDACSMinimumLID = "9.7";
            option.EDACSMaximumLID = null;
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));

            // Empty strings behave like null: both fields report the range message.
            option.EDACSMinimumLID = string.Empty;
            option.EDACSMaximumLID = string.Empty;
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));

            // Empty minimum with maximum 10 errors only on the minimum, as the null case did.
            option.EDACSMinimumLID = string.Empty;
            option.EDACSMaximumLID = "10";
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));
            // Minimum 10 with an empty maximum errors only on the maximum.
            option.EDACSMinimumLID = "10";
            option.EDACSMaximumLID = string.Empty;
            Assert.IsNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));

            // Empty paired with 10.9 fails both fields, since 10.9 is not a whole number.
            option.EDACSMinimumLID = string.Empty;
            option.EDACSMaximumLID = "10.9";
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));
            // The reverse, 10.9 with an empty maximum, fails both fields the same way.
            option.EDACSMinimumLID = "10.9";
            option.EDACSMaximumLID = string.Empty;
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));

            // 0 lies one step below the accepted 1 to 16382 span, and both fields reject it with
            // the range message.
            option.EDACSMinimumLID = "0";
            option.EDACSMaximumLID = "0";
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));
            // 16383 lies one step above the span; together with the 16382 case above this fixes
            // the inclusive upper bound.
            option.EDACSMinimumLID = "16383";
            option.EDACSMaximumLID = "16383";
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));

            // Minimum 0 with maximum 80: only the minimum errors, and 80 is left clean because it
            // is valid on its own.
            option.EDACSMinimumLID = "0";
            option.EDACSMaximumLID = "80";
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));
            // Minimum 80 with maximum 0 would also be out of order, yet only the maximum errors
            // and it carries EDACSValidRange, not edacsmaxminrange; the range message is what is
            // reported, and the valid minimum gets no ordering error.
            option.EDACSMinimumLID = "80";
            option.EDACSMaximumLID = "0";
            Assert.IsNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));

            // 16383 above 800 is both out of range and out of order; only the minimum errors, with
            // the range message, and 800 stays valid.
            option.EDACSMinimumLID = "16383";
            option.EDACSMaximumLID = "800";
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));
            // Minimum 800 with maximum 16383: only the maximum fails its range.
            option.EDACSMinimumLID = "800";
            option.EDACSMaximumLID = "16383";
            Assert.IsNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));

            // 20000 is well past the upper bound and fails in both fields.
            option.EDACSMinimumLID = "20000";
            option.EDACSMaximumLID = "20000";
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));

            // 7.9 fails in both fields; paired with 400, only the side holding 7.9 errors, in
            // either order.
            option.EDACSMinimumLID = "7.9";
            option.EDACSMaximumLID = "7.9";
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));
            option.EDACSMinimumLID = "400";
            option.EDACSMaximumLID = "7.9";
            Assert.IsNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));
            option.EDACSMinimumLID = "7.9";
            option.EDACSMaximumLID = "400";
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));

            // Non-numeric text such as $& fails with the range message.
            option.EDACSMinimumLID = "$&";
            option.EDACSMaximumLID = "$&";
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));
            // A valid 50 opposite $& is accepted, whichever side holds the symbols.
            option.EDACSMinimumLID = "50";
            option.EDACSMaximumLID = "$&";
            Assert.IsNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));
            option.EDACSMinimumLID = "$&";
            option.EDACSMaximumLID = "50";
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));

            // Negative -62 is rejected in either field.
            option.EDACSMinimumLID = "-62";
            option.EDACSMaximumLID = "-62";
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));
            // Minimum 82 with maximum -62: only the maximum errors, with the range message, even
            // though 82 is larger.
            option.EDACSMinimumLID = "82";
            option.EDACSMaximumLID = "-62";
            Assert.IsNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMaximumLID"));
            // Minimum -62 with maximum 92: only the minimum errors.
            option.EDACSMinimumLID = "-62";
            option.EDACSMaximumLID = "92";
            Assert.IsNotNull(option.HasPropertyError("EDACSMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EDACSValidRange").ToString()), option.HasPropertyError("EDACSMinimumLID"));

            // The EDACS IP pair follows the same pattern with bounds 1 to 1048575 and the keys
            // edacsipmaxminrange and EdacsIPValidRange; the lowest bound is accepted in both
            // fields.
            option.EDACSIPMinimumLID = "1";
            option.EDACSIPMaximumLID = "1";
            Assert.IsNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSIPMaximumLID"));
            // The highest accepted EDACS IP LID, 1048575, is valid in both fields.
            option.EDACSIPMinimumLID = "1048575";
            option.EDACSIPMaximumLID = "1048575";
            Assert.IsNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSIPMaximumLID"));

            // Reversed 200 and 190 are both in range, so both IP fields get the edacsipmaxminrange
            // ordering message.
            option.EDACSIPMinimumLID = "200";
            option.EDACSIPMaximumLID = "190";
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("edacsipmaxminrange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("edacsipmaxminrange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));
            // Restoring the order as 190 and 200 clears both IP errors.
            option.EDACSIPMinimumLID = "190";
            option.EDACSIPMaximumLID = "200";
            Assert.IsNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSIPMaximumLID"));

            // Null in both IP fields gives each the EdacsIPValidRange message.
            option.EDACSIPMinimumLID = null;
            option.EDACSIPMaximumLID = null;
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));

            // A null minimum errors alone while 10 in the maximum stays valid.
            option.EDACSIPMinimumLID = null;
            option.EDACSIPMaximumLID = "10";
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));
            // Minimum 10 with a null maximum errors only on the maximum.
            option.EDACSIPMinimumLID = "10";
            option.EDACSIPMaximumLID = null;
            Assert.IsNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));

            // Null with 8.9 fails both IP fields, each on its own value.
            option.EDACSIPMinimumLID = null;
            option.EDACSIPMaximumLID = "8.9";
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));
            // 9.7 with null mirrors the previous case with two range errors.
            option.EDACSIPMinimumLID = "9.7";
            option.EDACSIPMaximumLID = null;
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));

            // Empty strings in both IP fields are rejected like null.
            option.EDACSIPMinimumLID = string.Empty;
            option.EDACSIPMaximumLID = string.Empty;
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));

            // Empty minimum with maximum 10 errors only on the minimum.
            option.EDACSIPMinimumLID = string.Empty;
            option.EDACSIPMaximumLID = "10";
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));
            // Minimum 10 with an empty maximum errors only on the maximum.
            option.EDACSIPMinimumLID = "10";
            option.EDACSIPMaximumLID = string.Empty;
            Assert.IsNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));

            // Empty with 10.9, in either order, fails both IP fields.
            option.EDACSIPMinimumLID = string.Empty;
            option.EDACSIPMaximumLID = "10.9";
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));
            option.EDACSIPMinimumLID = "10.9";
            option.EDACSIPMaximumLID = string.Empty;
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));

            // 0 lies one step below the EDACS IP range.
            option.EDACSIPMinimumLID = "0";
            option.EDACSIPMaximumLID = "0";
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));
            // 1048576 lies one step above it, fixing the inclusive upper bound at 1048575.
            option.EDACSIPMinimumLID = "1048576";
            option.EDACSIPMaximumLID = "1048576";
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));

            // Minimum 0 with maximum 80 errors only on the minimum.
            option.EDACSIPMinimumLID = "0";
            option.EDACSIPMaximumLID = "80";
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));
            // Minimum 80 with maximum 0 errors only on the maximum, with the range message rather
            // than the ordering message.
            option.EDACSIPMinimumLID = "80";
            option.EDACSIPMaximumLID = "0";
            Assert.IsNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));

            // 1048576 in the minimum is out of range, so only the minimum errors and 800 in the
            // maximum gets no ordering error.
            option.EDACSIPMinimumLID = "1048576";
            option.EDACSIPMaximumLID = "800";
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));
            // Minimum 800 with maximum 1048576 errors only on the maximum.
            option.EDACSIPMinimumLID = "800";
            option.EDACSIPMaximumLID = "1048576";
            Assert.IsNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));

            // 10485754 is far above 1048575 and fails both IP fields.
            option.EDACSIPMinimumLID = "10485754";
            option.EDACSIPMaximumLID = "10485754";
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));

            // 7.9 fails both IP fields; opposite 400 it fails only on its own side.
            option.EDACSIPMinimumLID = "7.9";
            option.EDACSIPMaximumLID = "7.9";
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));
            option.EDACSIPMinimumLID = "400";
            option.EDACSIPMaximumLID = "7.9";
            Assert.IsNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));
            option.EDACSIPMinimumLID = "7.9";
            option.EDACSIPMaximumLID = "400";
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));

            // Symbol text fails the IP fields with the range message.
            option.EDACSIPMinimumLID = "$&";
            option.EDACSIPMaximumLID = "$&";
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));
            // 50 opposite $& stays valid, whichever side holds the symbols.
            option.EDACSIPMinimumLID = "50";
            option.EDACSIPMaximumLID = "$&";
            Assert.IsNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));
            option.EDACSIPMinimumLID = "$&";
            option.EDACSIPMaximumLID = "50";
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));

            // Negative -62 is rejected in either IP field.
            option.EDACSIPMinimumLID = "-62";
            option.EDACSIPMaximumLID = "-62";
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));
            // 82 above -62 leaves only the maximum in error.
            option.EDACSIPMinimumLID = "82";
            option.EDACSIPMaximumLID = "-62";
            Assert.IsNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMaximumLID"));
            // -62 below 92 leaves only the minimum in error.
            option.EDACSIPMinimumLID = "-62";
            option.EDACSIPMaximumLID = "92";
            Assert.IsNotNull(option.HasPropertyError("EDACSIPMinimumLID"));
            Assert.IsNull(option.HasPropertyError("EDACSIPMaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("EdacsIPValidRange").ToString()), option.HasPropertyError("EDACSIPMinimumLID"));

            // Project 25 pair: bounds 1 to 16777211 and ordering key p25maxminrange. In every
            // invalid-value case below, the minimum and the maximum field alike report the
            // p25minValidRange message.
            option.ProjectP25MinimumLID = "1";
            option.ProjectP25MaximumLID = "1";
            Assert.IsNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNull(option.HasPropertyError("ProjectP25MaximumLID"));
            // The highest accepted Project 25 LID, 16777211, is valid in both fields.
            option.ProjectP25MinimumLID = "16777211";
            option.ProjectP25MaximumLID = "16777211";
            Assert.IsNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNull(option.HasPropertyError("ProjectP25MaximumLID"));

            // Reversed 200 and 190 give both P25 fields the p25maxminrange message.
            option.ProjectP25MinimumLID = "200";
            option.ProjectP25MaximumLID = "190";
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25maxminrange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25maxminrange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));
            // Restoring the order clears both P25 errors.
            option.ProjectP25MinimumLID = "190";
            option.ProjectP25MaximumLID = "200";
            Assert.IsNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNull(option.HasPropertyError("ProjectP25MaximumLID"));

            // Null in both P25 fields; the maximum is expected to carry the same p25minValidRange
            // text as the minimum.
            option.ProjectP25MinimumLID = null;
            option.ProjectP25MaximumLID = null;
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));

            // A null minimum errors alone while 10 in the maximum stays valid.
            option.ProjectP25MinimumLID = null;
            option.ProjectP25MaximumLID = "10";
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));
            // Minimum 10 with a null maximum errors only on the maximum, again with
            // p25minValidRange.
            option.ProjectP25MinimumLID = "10";
            option.ProjectP25MaximumLID = null;
            Assert.IsNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));

            // Null with 8.9 fails both P25 fields.
            option.ProjectP25MinimumLID = null;
            option.ProjectP25MaximumLID = "8.9";
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));
            // 9.7 with null fails both P25 fields.
            option.ProjectP25MinimumLID = "9.7";
            option.ProjectP25MaximumLID = null;
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));

            // Empty strings in both P25 fields are rejected like null.
            option.ProjectP25MinimumLID = string.Empty;
            option.ProjectP25MaximumLID = string.Empty;
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));

            // An empty minimum errors alone while maximum 10 stays valid.
            option.ProjectP25MinimumLID = string.Empty;
            option.ProjectP25MaximumLID = "10";
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));
            // Minimum 10 with an empty maximum errors only on the maximum.
            option.ProjectP25MinimumLID = "10";
            option.ProjectP25MaximumLID = string.Empty;
            Assert.IsNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));

            // Empty with 10.9, in either order, fails both P25 fields.
            option.ProjectP25MinimumLID = string.Empty;
            option.ProjectP25MaximumLID = "10.9";
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));
            option.ProjectP25MinimumLID = "10.9";
            option.ProjectP25MaximumLID = string.Empty;
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));

            // 0 lies one step below the Project 25 range.
            option.ProjectP25MinimumLID = "0";
            option.ProjectP25MaximumLID = "0";
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));
            // 16777212 lies one step above it, fixing the inclusive upper bound at 16777211.
            option.ProjectP25MinimumLID = "16777212";
            option.ProjectP25MaximumLID = "16777212";
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));

            // Minimum 0 with maximum 80 errors only on the minimum.
            option.ProjectP25MinimumLID = "0";
            option.ProjectP25MaximumLID = "80";
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));
            // Minimum 80 with maximum 0 errors only on the maximum, with the range message.
            option.ProjectP25MinimumLID = "80";
            option.ProjectP25MaximumLID = "0";
            Assert.IsNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));

            // 16777212 above 800 errors only on the out-of-range minimum.
            option.ProjectP25MinimumLID = "16777212";
            option.ProjectP25MaximumLID = "800";
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));
            // Minimum 800 with maximum 16777212 errors only on the maximum.
            option.ProjectP25MinimumLID = "800";
            option.ProjectP25MaximumLID = "16777212";
            Assert.IsNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));

            // 167772122 is far above the upper bound and fails both P25 fields.
            option.ProjectP25MinimumLID = "167772122";
            option.ProjectP25MaximumLID = "167772122";
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));

            // 7.9 fails both P25 fields; opposite 400 it fails only on its own side.
            option.ProjectP25MinimumLID = "7.9";
            option.ProjectP25MaximumLID = "7.9";
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));
            option.ProjectP25MinimumLID = "400";
            option.ProjectP25MaximumLID = "7.9";
            Assert.IsNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));
            option.ProjectP25MinimumLID = "7.9";
            option.ProjectP25MaximumLID = "400";
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));

            // Symbol text fails the P25 fields with the range message.
            option.ProjectP25MinimumLID = "$&";
            option.ProjectP25MaximumLID = "$&";
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));
            // 50 opposite $& stays valid, whichever side holds the symbols.
            option.ProjectP25MinimumLID = "50";
            option.ProjectP25MaximumLID = "$&";
            Assert.IsNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));
            option.ProjectP25MinimumLID = "$&";
            option.ProjectP25MaximumLID = "50";
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));

            // Negative -62 is rejected in either P25 field.
            option.ProjectP25MinimumLID = "-62";
            option.ProjectP25MaximumLID = "-62";
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));
            // 82 above -62 leaves only the maximum in error.
            option.ProjectP25MinimumLID = "82";
            option.ProjectP25MaximumLID = "-62";
            Assert.IsNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MaximumLID"));
            // -62 below 92 leaves only the minimum in error.
            option.ProjectP25MinimumLID = "-62";
            option.ProjectP25MaximumLID = "92";
            Assert.IsNotNull(option.HasPropertyError("ProjectP25MinimumLID"));
            Assert.IsNull(option.HasPropertyError("ProjectP25MaximumLID"));
            Assert.AreEqual(string.Format(Translator.Translate.Translate("p25minValidRange").ToString()), option.HasPropertyError("ProjectP25MinimumLID"));

            // ESN is checked while PersonalityLockOut is on: A4RadioCheck and Virtual Radio pass,
            // while Radio, A4Radio and A4RadioCheckTest are reported.
            option.PersonalityLockOut = true;
            option.ESN = "A4RadioCheck";
            Assert.IsNull(option.HasPropertyError("ESN"));
            option.ESN = "Virtual Radio";
            Assert.IsNull(option.HasPropertyError("ESN"));
            option.ESN = "Radio";
            Assert.IsNotNull(option.HasPropertyError("ESN"));
            option.ESN = "A4Radio";
            Assert.IsNotNull(option.HasPropertyError("ESN"));
            option.ESN = "A4RadioCheckTest";
            Assert.IsNotNull(option.HasPropertyError("ESN"));

            // Turning the lockout off clears the ESN error even though A4RadioCheckTest, the last
            // rejected value, is still set.
            option.PersonalityLockOut = false;
            Assert.IsNull(option.HasPropertyError("ESN"));

            // The two lockout flags exclude each other: with PersonalityLockOut on, P25WANLockout
            // reads false, and switching P25WANLockout on turns PersonalityLockOut off.
            option.PersonalityLockOut = true;
            Assert.IsFalse(option.P25WANLockout);
            option.P25WANLockout = true;
            Assert.IsFalse(option.PersonalityLockOut);

            // P25WANLockout is now on and the locked WAN list is still empty.
            Assert.AreEqual(0, option.LockedWANs.Count());

            // Adding WAN123 raises the count from 0 to 1.
            option.AddWANToLockedList("WAN123");
            Assert.AreEqual(1, option.LockedWANs.Count());
            // Removing WAN456, which is not in the list, leaves the count at 1 without raising an
            // error.
            option.RemoveWANFromLockedList("WAN456");
            Assert.AreEqual(1, option.LockedWANs.Count());
            // Removing WAN123 brings the count back to 0.
            option.RemoveWANFromLockedList("WAN123");
            Assert.AreEqual(0, option.LockedWANs.Count());

            // While P25WANLockout is on, WANESN accepts and rejects the same strings as ESN did
            // under the personality lockout.
            option.WANESN = "A4RadioCheck";
            Assert.IsNull(option.HasPropertyError("WANESN"));
            option.WANESN = "Virtual Radio";
            Assert.IsNull(option.HasPropertyError("WANESN"));
            option.WANESN = "Radio";
            Assert.IsNotNull(option.HasPropertyError("WANESN"));
            option.WANESN = "A4Radio";
            Assert.IsNotNull(option.HasPropertyError("WANESN"));
            option.WANESN = "A4RadioCheckTest";
            Assert.IsNotNull(option.HasPropertyError("WANESN"));

            // Clearing P25WANLockout clears the WAN ESN error left by A4RadioCheckTest.
            option.P25WANLockout = false;
            Assert.IsNull(option.HasPropertyError("WANESN"));
        }

        /// <summary>
        /// Checks that HasError depends on the RadioID of the synopsis held by mdf, and that
        /// ActionOnRadioChange resets the lockout and override flags after a radio change.
        /// </summary>
        [TestMethod]
        public void RadioChecks()
        {
            RPM2_Utilities.Translator.Translate = new RPM2_Utilities.ResxTranslationProvider();
            PersonalityModel mdf = new PersonalityModel();
            TempSynopsisModel synopsis = new TempSynopsisModel();
            mdf.PersonalitySynopsisModel = synopsis;
            // The same synopsis object is changed again later through this local variable, and the
            // assertions expect the option to see each change.
            synopsis.ActiveRadioTypeBandSplit.RadioID = 135;
            GeneralOptionsModel option = mdf.CreateOption<GeneralOptionsModel>(RPM2_Utilities.ViewModelEnum.GeneralOptions);
            Assert.IsNotNull(option);
            // Minimum 0 and maximum 20000 are both outside the EDACS range of 1 to 16382.
            option.EDACSMinimumLID = "0";
            option.EDACSMaximumLID = "20000";
            // With RadioID 135 the invalid EDACS pair makes HasError true.
            Assert.IsTrue(option.HasError);
            // Only the RadioID changes, yet HasError follows it: 146 and 153 report no error for
            // the same values, while 133 reports one again. The assertions expect HasError to
            // reflect the RadioID current when it is read, with no option property set in between.
            synopsis.ActiveRadioTypeBandSplit.RadioID = 146;
            Assert.IsFalse(option.HasError);
            synopsis.ActiveRadioTypeBandSplit.RadioID = 133;
            Assert.IsTrue(option.HasError);
            synopsis.ActiveRadioTypeBandSplit.RadioID = 153;
            Assert.IsFalse(option.HasError);
            // The EDACS pair is made valid first, so the next HasError results depend only on the
            // EDACS IP pair, now 0 and -90.
            option.EDACSMinimumLID = "50";
            option.EDACSMaximumLID = "100";
            option.EDACSIPMinimumLID = "0";
            option.EDACSIPMaximumLID = "-90";
            // The IP pair gives the same radio pattern: errors on 135 and 133, none on 146 and
            // 153.
            synopsis.ActiveRadioTypeBandSplit.RadioID = 135;
            Assert.IsTrue(option.HasError);
            synopsis.ActiveRadioTypeBandSplit.RadioID = 146;
            Assert.IsFalse(option.HasError);
            synopsis.ActiveRadioTypeBandSplit.RadioID = 133;
            Assert.IsTrue(option.HasError);
            synopsis.ActiveRadioTypeBandSplit.RadioID = 153;
            Assert.IsFalse(option.HasError);
            // The maximum is set to 100 before the minimum becomes 50, leaving a valid IP pair;
            // the P25 pair is then made invalid with 0 and -90.
            option.EDACSIPMaximumLID = "100";
            option.EDACSIPMinimumLID = "50";
            option.ProjectP25MinimumLID = "0";
            option.ProjectP25MaximumLID = "-90";
            // Project 25 errors follow the same radio pattern as the EDACS and EDACS IP pairs.
            synopsis.ActiveRadioTypeBandSplit.RadioID = 135;
            Assert.IsTrue(option.HasError);
            synopsis.ActiveRadioTypeBandSplit.RadioID = 146;
            Assert.IsFalse(option.HasError);
            synopsis.ActiveRadioTypeBandSplit.RadioID = 133;
            Assert.IsTrue(option.HasError);
            synopsis.ActiveRadioTypeBandSplit.RadioID = 153;
            Assert.IsFalse(option.HasError);
            // With both flags on and RadioID 199, ActionOnRadioChange is expected to turn both
            // flags off.
            option.PersonalityLockOut = true;
            option.AllowOverrides = true;
            synopsis.ActiveRadioTypeBandSplit.RadioID = 199;
            // ActionOnRadioChange is called explicitly after the RadioID change, and the flag
            // assertions follow that call.
            option.ActionOnRadioChange();
            Assert.IsFalse(option.PersonalityLockOut);
            Assert.IsFalse(option.AllowOverrides);

            // With PersonalityLockOut already off, the same call leaves AllowOverrides on, so in
            // these two cases AllowOverrides is cleared only together with an active personality
            // lockout.
            option.PersonalityLockOut = false;
            option.AllowOverrides = true;
            synopsis.ActiveRadioTypeBandSplit.RadioID = 199;
            option.ActionOnRadioChange();
            Assert.IsFalse(option.PersonalityLockOut);
            Assert.IsTrue(option.AllowOverrides);
        }
    }
}
