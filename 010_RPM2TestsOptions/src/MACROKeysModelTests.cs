/*
 * Tests the MACRO keys option through a personality whose synopsis carries an active radio ID,
 * which the option's validation reads. Initialization compares a model built with new, whose lists
 * are empty and dictionaries null, against one made by CreateOption followed by
 * AssignReferenceOnID, which holds ten macros of twenty rows each, all set to PRESS. RangeChecks
 * pairs every KeyStroke value with each Activate string on the first row of each macro and records
 * which pairings give a property error. RadioChecks shows the same row gaining and losing HasError
 * as only the radio ID changes.
 */
using System;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2.Tests.Options
{
    [TestClass]
    public class MACROKeysModelTests
    {
        [TestMethod]
        public void Initialization()
        {
            // Each test installs the resx translator globally before building any model.
            Translator.Translate = new ResxTranslationProvider();

            var p = new PersonalityModel();
            // The synopsis and its radio ID are attached to the personality before CreateOption;
            // the other tests set the ID after attaching, so either order is used here.
            var ss = new TempSynopsisModel();
            ss.ActiveRadioTypeBandSplit.RadioID = 0x88;
            p.PersonalitySynopsisModel = ss;

            // A model built with new, outside a personality, has empty macro lists, no keystroke
            // rows and null dictionaries; the CreateOption and AssignReferenceOnID path below is
            // what fills them.
            var m = new MACROKeysModel();
            Assert.AreEqual("MACRO Keys", m.ElementName);
            Assert.AreEqual(ViewModelEnum.MacroKeys, m.OptionType);
            Assert.AreEqual(0,m.Macro1List.Count);
            Assert.AreEqual(0,m.Macro2List.Count);
            Assert.AreEqual(0,m.Macro3List.Count);
            Assert.AreEqual(0,m.Macro4List.Count);
            Assert.AreEqual(0,m.Macro5List.Count);
            Assert.AreEqual(0,m.Macro6List.Count);
            Assert.AreEqual(0,m.Macro7List.Count);
            Assert.AreEqual(0,m.Macro8List.Count);
            Assert.AreEqual(0,m.Macro9List.Count);
            Assert.AreEqual(0,m.Macro10List.Count);
            Assert.AreEqual(0,m.KeyStrokeList.Count);
            Assert.AreEqual(null, m.MacroDictionaryData);
            Assert.AreEqual(null, m.MacroActivateDictionaryData );

            m = p.GetOption<MACROKeysModel>(ViewModelEnum.MacroKeys);
            //Not created yet
            Assert.IsNull(m);
            m = p.CreateOption<MACROKeysModel>(ViewModelEnum.MacroKeys);
            // AssignReferenceOnID is called straight after creation, and every filled-dictionary
            // assertion below comes after this call.
            m.AssignReferenceOnID();
            Assert.IsNotNull(m);
            Assert.AreEqual("MACRO Keys", m.ElementName);
            Assert.AreEqual(ViewModelEnum.MacroKeys, m.OptionType);
            Assert.AreEqual("MACRO 1", m.MACRO);
            Assert.AreEqual("PRESS", m.PressRelease);
            Assert.AreEqual(10, m.MacroDictionaryData.Count);
            Assert.AreEqual(10, m.MacroActivateDictionaryData.Count );
            Assert.AreEqual(0,m.KeyStrokeList.Count);
            // Each dictionary entry is keyed "MACRO n" for n from 1 to 10 and is expected to equal
            // the matching MacroNList property.
            Assert.AreEqual(m.MacroDictionaryData["MACRO 1"], m.Macro1List);
            Assert.AreEqual(m.MacroDictionaryData["MACRO 2"], m.Macro2List);
            Assert.AreEqual(m.MacroDictionaryData["MACRO 3"], m.Macro3List);
            Assert.AreEqual(m.MacroDictionaryData["MACRO 4"], m.Macro4List);
            Assert.AreEqual(m.MacroDictionaryData["MACRO 5"], m.Macro5List);
            Assert.AreEqual(m.MacroDictionaryData["MACRO 6"], m.Macro6List);
            Assert.AreEqual(m.MacroDictionaryData["MACRO 7"], m.Macro7List);
            Assert.AreEqual(m.MacroDictionaryData["MACRO 8"], m.Macro8List);
            Assert.AreEqual(m.MacroDictionaryData["MACRO 9"], m.Macro9List);
            Assert.AreEqual(m.MacroDictionaryData["MACRO 10"], m.Macro10List);
            // Every macro holds 20 rows, giving 10 x 20 = 200 keystroke rows in all, while
            // KeyStrokeList itself stays empty.
            Assert.AreEqual(20,m.Macro1List.Count);
            Assert.AreEqual(20,m.Macro2List.Count);
            Assert.AreEqual(20,m.Macro3List.Count);
            Assert.AreEqual(20,m.Macro4List.Count);
            Assert.AreEqual(20,m.Macro5List.Count);
            Assert.AreEqual(20,m.Macro6List.Count);
            Assert.AreEqual(20,m.Macro7List.Count);
            Assert.AreEqual(20,m.Macro8List.Count);
            Assert.AreEqual(20,m.Macro9List.Count);
            Assert.AreEqual(20,m.Macro10List.Count);
            // All ten macros default to the PRESS activation, the same value the MACRO and
            // PressRelease properties reported above.
            Assert.AreEqual("PRESS", m.MacroActivateDictionaryData["MACRO 1"]);
            Assert.AreEqual("PRESS", m.MacroActivateDictionaryData["MACRO 2"]);
            Assert.AreEqual("PRESS", m.MacroActivateDictionaryData["MACRO 3"]);
            Assert.AreEqual("PRESS", m.MacroActivateDictionaryData["MACRO 4"]);
            Assert.AreEqual("PRESS", m.MacroActivateDictionaryData["MACRO 5"]);
            Assert.AreEqual("PRESS", m.MacroActivateDictionaryData["MACRO 6"]);
            Assert.AreEqual("PRESS", m.MacroActivateDictionaryData["MACRO 7"]);
            Assert.AreEqual("PRESS", m.MacroActivateDictionaryData["MACRO 8"]);
            Assert.AreEqual("PRESS", m.MacroActivateDictionaryData["MACRO 9"]);
            Assert.AreEqual("PRESS", m.MacroActivateDictionaryData["MACRO 10"]);
            // After creation GetOption returns the stored option, unlike the null it gave before
            // CreateOption.
            m= p.GetOption<MACROKeysModel>(ViewModelEnum.MacroKeys);
            Assert.IsNotNull(m);
        }

        [TestMethod]
        public void RangeChecks()
        {
            Translator.Translate = new ResxTranslationProvider();
            var p = new PersonalityModel();
            var ss = new TempSynopsisModel();
            p.PersonalitySynopsisModel = ss;
            ss.ActiveRadioTypeBandSplit.RadioID = 0x88;

            var m = p.CreateOption<MACROKeysModel>(ViewModelEnum.MacroKeys);
            m.AssignReferenceOnID();
            Assert.IsNotNull(m);
            Assert.AreEqual(10,m.MacroDictionaryData.Count);
            // EnumToList yields every KeyStroke value, including NONE and the value 0xFF, which
            // the loop below treats as special cases.
            var macroKeyList = ToneEncodeOption.EnumToList<KeyStroke>();

            // Keys are built as "MACRO " plus the index from the dictionary count, so with a count
            // of 10 the loop reads "MACRO 1" through "MACRO 10" and relies on the keys running
            // from 1 without gaps.
            for (int macroIndex = 1; macroIndex <= m.MacroDictionaryData.Count; macroIndex++)
            {
                // Only the first row of each macro is exercised, and the same row object is reused
                // for every keystroke in the inner loop.
                var macroKeyElement = m.MacroDictionaryData["MACRO " + macroIndex].First() as MACROKeyModel;

                // A fresh row starts with keystroke NONE and Activate set to a single space, the
                // same pairing the NONE branch below expects to be error-free.
                Assert.AreEqual(KeyStroke.NONE, macroKeyElement.Keystroke);
                Assert.AreEqual(" ", macroKeyElement.Activate);

                foreach(var macroKey in macroKeyList)
                {
                    if (macroKey != KeyStroke.NONE)
                    {
                        // Activate is set before Keystroke each time, so both property errors are
                        // read with the final pair in place; for any keystroke other than NONE,
                        // each of the four named modes is accepted.
                        macroKeyElement.Activate = "PRESS";
                        macroKeyElement.Keystroke = macroKey;
                        Assert.IsNull(macroKeyElement.HasPropertyError("Keystroke"));
                        Assert.IsNull(macroKeyElement.HasPropertyError("Activate"));
                        macroKeyElement.Activate = "RELEASE";
                        macroKeyElement.Keystroke = macroKey;
                        Assert.IsNull(macroKeyElement.HasPropertyError("Keystroke"));
                        Assert.IsNull(macroKeyElement.HasPropertyError("Activate"));
                        macroKeyElement.Activate = "FOLLOW";
                        macroKeyElement.Keystroke = macroKey;
                        Assert.IsNull(macroKeyElement.HasPropertyError("Keystroke"));
                        Assert.IsNull(macroKeyElement.HasPropertyError("Activate"));
                        macroKeyElement.Activate = "PRESS & RELEASE";
                        macroKeyElement.Keystroke = macroKey;
                        Assert.IsNull(macroKeyElement.HasPropertyError("Keystroke"));
                        Assert.IsNull(macroKeyElement.HasPropertyError("Activate"));

                        // A blank Activate with a real keystroke is an Activate error, except for
                        // keystroke 0xFF, which the test expects to accept a blank mode with no
                        // error on either property.
                        if (macroKey != (KeyStroke)0xFF)
                        {
                            macroKeyElement.Activate = " ";
                            macroKeyElement.Keystroke = macroKey;
                            Assert.IsNull(macroKeyElement.HasPropertyError("Keystroke"));
                            Assert.IsNotNull(macroKeyElement.HasPropertyError("Activate"));
                        }
                        else
                        {
                            macroKeyElement.Activate = " ";
                            macroKeyElement.Keystroke = macroKey;
                            Assert.IsNull(macroKeyElement.HasPropertyError("Keystroke"));
                            Assert.IsNull(macroKeyElement.HasPropertyError("Activate"));
                        }
                    }
                    else
                    {
                        // With NONE, any non-blank mode puts the error on Keystroke rather than on
                        // Activate, so the error moves to the other property depending on which
                        // side is empty.
                        macroKeyElement.Activate = "PRESS";
                        macroKeyElement.Keystroke = macroKey;
                        Assert.IsNotNull(macroKeyElement.HasPropertyError("Keystroke"));
                        Assert.IsNull(macroKeyElement.HasPropertyError("Activate"));
                        macroKeyElement.Activate = "RELEASE";
                        macroKeyElement.Keystroke = macroKey;
                        Assert.IsNotNull(macroKeyElement.HasPropertyError("Keystroke"));
                        Assert.IsNull(macroKeyElement.HasPropertyError("Activate"));
                        macroKeyElement.Activate = "FOLLOW";
                        macroKeyElement.Keystroke = macroKey;
                        Assert.IsNotNull(macroKeyElement.HasPropertyError("Keystroke"));
                        Assert.IsNull(macroKeyElement.HasPropertyError("Activate"));
                        macroKeyElement.Activate = "PRESS & RELEASE";
                        macroKeyElement.Keystroke = macroKey;
                        Assert.IsNotNull(macroKeyElement.HasPropertyError("Keystroke"));
                        Assert.IsNull(macroKeyElement.HasPropertyError("Activate"));
                        // Only the blank mode paired with NONE leaves both properties clear,
                        // matching the row's initial state.
                        macroKeyElement.Activate = " ";
                        macroKeyElement.Keystroke = macroKey;
                        Assert.IsNull(macroKeyElement.HasPropertyError("Keystroke"));
                        Assert.IsNull(macroKeyElement.HasPropertyError("Activate"));
                    }
                }
            }
        }

        [TestMethod]
        public void RadioChecks()
        {
            Translator.Translate = new ResxTranslationProvider();
            var p = new PersonalityModel();
            var ss = new TempSynopsisModel();
            p.PersonalitySynopsisModel = ss;
            ss.ActiveRadioTypeBandSplit.RadioID = 0x88;

            // Setup matches RangeChecks so that the invalid row starts under radio ID 0x88.
            var m = p.CreateOption<MACROKeysModel>(ViewModelEnum.MacroKeys);
            m.AssignReferenceOnID();
            Assert.IsNotNull(m);
            Assert.AreEqual(10,m.MacroDictionaryData.Count);
            var macroKeyElement = m.MacroDictionaryData["MACRO 1"].First() as MACROKeyModel;

            // NONE with PRESS & RELEASE is the Keystroke error seen in RangeChecks, and HasError
            // reports it for the row as a whole.
            macroKeyElement.Activate = "PRESS & RELEASE";
            macroKeyElement.Keystroke = KeyStroke.NONE;
            Assert.IsNotNull(macroKeyElement.HasPropertyError("Keystroke"));
            Assert.IsNull(macroKeyElement.HasPropertyError("Activate"));
            Assert.IsTrue(macroKeyElement.HasError);
            // Only the synopsis radio ID changes from here on, yet HasError follows it on the
            // unchanged row: the test expects an error under 0x88 and 0x95 and none under 0x92 and
            // 0x99.
            ss.ActiveRadioTypeBandSplit.RadioID = 0x92;
            Assert.IsFalse(macroKeyElement.HasError);
            ss.ActiveRadioTypeBandSplit.RadioID = 0x95;
            Assert.IsTrue(macroKeyElement.HasError);
            ss.ActiveRadioTypeBandSplit.RadioID = 0x99;
            Assert.IsFalse(macroKeyElement.HasError);

        }
    }
}
