/*
 * Unit tests for the signaling options model pin down its default values and the accepted text of
 * its numeric fields. Each test builds a PersonalityModel whose synopsis carries a radio ID,
 * because the defaults from CreateOption and the emergency tone volume limits both depend on that
 * ID. Initialization checks that GetOption yields null until CreateOption has run on the same
 * personality, and compares a bare constructed model with created ones. RangeChecks assigns text
 * to each field and reads HasPropertyError, which returns null for an accepted value and a message
 * string for a rejected one.
 */
using System;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2.Tests.Options
{
    /// <summary>
    /// The two tests share no instance state; the only shared thing is the static translator, which
    /// each test sets for itself so neither depends on the other having run first.
    /// </summary>
    [TestClass]
    public class SignalingOptionsTests
    {
        /// <summary>
        /// Builds the same option three ways, bare, created on a radio 146 personality and created
        /// on a radio 135 personality, and checks that only EmergencyToneVolume differs between
        /// them.
        /// </summary>
        [TestMethod]
        public void Initialization()
        {
            // The static translator must be set before any model is built, since the models
            // resolve their texts through Translator.Translate.
            Translator.Translate = new RPM2_Utilities.ResxTranslationProvider();
            PersonalityModel pm = new PersonalityModel(  );
            TempSynopsisModel ps = new TempSynopsisModel();
            // Radio 146 is the case whose created defaults differ from the bare ones, giving an
            // emergency tone volume of 18 instead of 31.
            ps.ActiveRadioTypeBandSplit.RadioID = 146;
            pm.PersonalitySynopsisModel = ps;

            // A model built directly is tied to no personality, so these asserts show the defaults
            // that hold without any radio ID.
            SignalingOptionsModel option = new SignalingOptionsModel();
            // defaults
            Assert.AreEqual( "Long", option.SideTone );
            Assert.AreEqual( "PTT Press (Pre-Call)", option.EncodeTrigger );
            Assert.AreEqual( "750", option.SystemPreTime );
            Assert.AreEqual( "500", option.InterPacketDelay );
            Assert.AreEqual( "7", option.HangTime );
            Assert.IsFalse( option.SendPreamble );
            Assert.IsTrue( option.MDCEnable );
            Assert.IsTrue( option.MDCACKTone );
            Assert.AreEqual( 0, option.Signals.Count );
            Assert.AreEqual( "None", option.EnhancedEncodeTrigger );
            Assert.AreEqual( "750", option.EnhancedSystemPreTime );
            // 31 is the bare default; the same field becomes 18 once the option is created on the
            // radio 146 personality.
            Assert.AreEqual( "31", option.EmergencyToneVolume );
            Assert.AreEqual( "7", option.EnhancedHangTime );
            Assert.IsFalse( option.EmergencyMaxTxPower );
            Assert.IsFalse( option.EmergencyAckTone );
            Assert.IsFalse( option.AlternativeAlertTone );

            // should return null
            option = pm.GetOption<SignalingOptionsModel>( ViewModelEnum.Signaling );
            // Nothing has been created on pm yet, so the lookup finds no Signaling option and
            // returns null rather than a new default.
            Assert.IsNull( option );

            // create instance
            option = pm.CreateOption<SignalingOptionsModel>( ViewModelEnum.Signaling );
            // CreateOption both returns the new option and registers it on pm, which the final
            // GetOption relies on.
            Assert.IsNotNull( option );
            // defaults
            Assert.AreEqual( "Long", option.SideTone );
            Assert.AreEqual( "PTT Press (Pre-Call)", option.EncodeTrigger );
            Assert.AreEqual( "750", option.SystemPreTime );
            Assert.AreEqual( "500", option.InterPacketDelay );
            Assert.AreEqual( "7", option.HangTime );
            Assert.IsFalse( option.SendPreamble );
            Assert.IsTrue( option.MDCEnable );
            Assert.IsTrue( option.MDCACKTone );
            Assert.AreEqual( 0, option.Signals.Count );
            Assert.AreEqual( "None", option.EnhancedEncodeTrigger );
            Assert.AreEqual( "750", option.EnhancedSystemPreTime );
            // 18 here against 31 for the bare model shows that CreateOption applies a radio
            // dependent default for radio 146.
            Assert.AreEqual( "18", option.EmergencyToneVolume );
            Assert.AreEqual( "7", option.EnhancedHangTime );
            Assert.IsFalse( option.EmergencyMaxTxPower );
            Assert.IsFalse( option.EmergencyAckTone );
            Assert.IsFalse( option.AlternativeAlertTone );

            // A second, separate personality on radio 135 checks that the radio 146 result is tied
            // to the ID and not to CreateOption in general.
            PersonalityModel pm2 = new PersonalityModel();
            TempSynopsisModel ps2 = new TempSynopsisModel();
            ps2.ActiveRadioTypeBandSplit.RadioID = 135;
            pm2.PersonalitySynopsisModel = ps2;

            // should return null
            SignalingOptionsModel option2 = new SignalingOptionsModel();
            option2 = pm2.GetOption<SignalingOptionsModel>( ViewModelEnum.Signaling );
            // The option created on pm is not visible through pm2, so each personality keeps its
            // own set of options.
            Assert.IsNull( option2 );

            // create instance
            option2 = pm2.CreateOption<SignalingOptionsModel>( ViewModelEnum.Signaling );
            Assert.IsNotNull( option2 );
            // defaults
            Assert.AreEqual( "Long", option2.SideTone );
            Assert.AreEqual( "PTT Press (Pre-Call)", option2.EncodeTrigger );
            Assert.AreEqual( "750", option2.SystemPreTime );
            Assert.AreEqual( "500", option2.InterPacketDelay );
            Assert.AreEqual( "7", option2.HangTime );
            Assert.IsFalse( option2.SendPreamble );
            Assert.IsTrue( option2.MDCEnable );
            Assert.IsTrue( option2.MDCACKTone );
            Assert.AreEqual( 0, option2.Signals.Count );
            Assert.AreEqual( "None", option2.EnhancedEncodeTrigger );
            Assert.AreEqual( "750", option2.EnhancedSystemPreTime );
            // For radio 135 the created default matches the bare default of 31.
            Assert.AreEqual( "31", option2.EmergencyToneVolume );
            Assert.AreEqual( "7", option2.EnhancedHangTime );
            Assert.IsFalse( option2.EmergencyMaxTxPower );
            Assert.IsFalse( option2.EmergencyAckTone );
            Assert.IsFalse( option2.AlternativeAlertTone );

            // get instance that was created (not get from db)
            option = pm.GetOption<SignalingOptionsModel>( ViewModelEnum.Signaling );
            // pm now returns the instance made earlier instead of null, and creating an option on
            // pm2 in between left it in place.
            Assert.IsNotNull( option );
        }

        /// <summary>
        /// Walks each validated field through accepted and rejected text, including boundaries,
        /// null, empty, decimals, symbols and negatives, switching the radio ID where the limits
        /// depend on it.
        /// </summary>
        [TestMethod]
        public void RangeChecks()
        {
            Translator.Translate = new RPM2_Utilities.ResxTranslationProvider();
            PersonalityModel pm = new PersonalityModel();
            TempSynopsisModel ps = new TempSynopsisModel();
            // Here the synopsis is attached before its radio ID is set; the test expects the ID
            // assigned afterwards to still reach the option.
            pm.PersonalitySynopsisModel = ps;
            ps.ActiveRadioTypeBandSplit.RadioID = 135;
            // The option is created under radio 135, yet later the test changes the radio ID on
            // the same synopsis and expects the new limits to apply at check time.
            SignalingOptionsModel option = pm.CreateOption<SignalingOptionsModel>( ViewModelEnum.Signaling );
            Assert.IsNotNull( option );
            // SystemPreTime accepts 0 through 6350; the accepted 0, 1000 and 6350 are all
            // multiples of 50.
            option.SystemPreTime = "0";
            Assert.IsNull( option.HasPropertyError( "SystemPreTime" ) );
            option.SystemPreTime = "6350";
            Assert.IsNull( option.HasPropertyError( "SystemPreTime" ) );
            option.SystemPreTime = "1000";
            Assert.IsNull( option.HasPropertyError( "SystemPreTime" ) );
            // 30 and 1555 lie inside 0 to 6350 yet are rejected, so a value between the bounds can
            // still fail; neither is a multiple of 50.
            option.SystemPreTime = "30";
            Assert.IsNotNull( option.HasPropertyError( "SystemPreTime" ) );
            option.SystemPreTime = "1555";
            Assert.IsNotNull( option.HasPropertyError( "SystemPreTime" ) );
            // Missing text is an error, not a zero: both null and the empty string are rejected.
            option.SystemPreTime = null;
            Assert.IsNotNull( option.HasPropertyError( "SystemPreTime" ) );
            option.SystemPreTime = "";
            Assert.IsNotNull( option.HasPropertyError( "SystemPreTime" ) );
            option.SystemPreTime = "-1";
            Assert.IsNotNull( option.HasPropertyError( "SystemPreTime" ) );
            // 6351 is one past the top bound and -1 one below the bottom, so both limits are
            // inclusive.
            option.SystemPreTime = "6351";
            Assert.IsNotNull( option.HasPropertyError( "SystemPreTime" ) );
            option.SystemPreTime = "20000";
            Assert.IsNotNull( option.HasPropertyError( "SystemPreTime" ) );
            // A decimal such as 7.9 and non-numeric text such as $& both fail, so only
            // whole-number text passes.
            option.SystemPreTime = "7.9";
            Assert.IsNotNull( option.HasPropertyError( "SystemPreTime" ) );
            option.SystemPreTime = "$&";
            Assert.IsNotNull( option.HasPropertyError( "SystemPreTime" ) );
            option.SystemPreTime = "-62";
            Assert.IsNotNull( option.HasPropertyError( "SystemPreTime" ) );

            // InterPacketDelay follows the same pattern as SystemPreTime but tops out at 6250;
            // 6250 and 1000 are multiples of 50.
            option.InterPacketDelay = "0";
            Assert.IsNull( option.HasPropertyError( "InterPacketDelay" ) );
            option.InterPacketDelay = "6250";
            Assert.IsNull( option.HasPropertyError( "InterPacketDelay" ) );
            option.InterPacketDelay = "1000";
            Assert.IsNull( option.HasPropertyError( "InterPacketDelay" ) );
            // As with SystemPreTime, 30 and 1555 fail despite lying inside 0 to 6250.
            option.InterPacketDelay = "30";
            Assert.IsNotNull( option.HasPropertyError( "InterPacketDelay" ) );
            option.InterPacketDelay = "1555";
            Assert.IsNotNull( option.HasPropertyError( "InterPacketDelay" ) );
            option.InterPacketDelay = null;
            Assert.IsNotNull( option.HasPropertyError( "InterPacketDelay" ) );
            option.InterPacketDelay = "";
            Assert.IsNotNull( option.HasPropertyError( "InterPacketDelay" ) );
            option.InterPacketDelay = "-1";
            Assert.IsNotNull( option.HasPropertyError( "InterPacketDelay" ) );
            // 6251 is the first value above the inclusive upper bound.
            option.InterPacketDelay = "6251";
            Assert.IsNotNull( option.HasPropertyError( "InterPacketDelay" ) );
            option.InterPacketDelay = "20000";
            Assert.IsNotNull( option.HasPropertyError( "InterPacketDelay" ) );
            option.InterPacketDelay = "7.9";
            Assert.IsNotNull( option.HasPropertyError( "InterPacketDelay" ) );
            option.InterPacketDelay = "$&";
            Assert.IsNotNull( option.HasPropertyError( "InterPacketDelay" ) );
            option.InterPacketDelay = "-62";
            Assert.IsNotNull( option.HasPropertyError( "InterPacketDelay" ) );

            // EnhancedSystemPreTime accepts 0 through 1275; the accepted 1005 and 1275 are
            // multiples of 5.
            option.EnhancedSystemPreTime = "0";
            Assert.IsNull( option.HasPropertyError( "EnhancedSystemPreTime" ) );
            option.EnhancedSystemPreTime = "1275";
            Assert.IsNull( option.HasPropertyError( "EnhancedSystemPreTime" ) );
            option.EnhancedSystemPreTime = "1005";
            Assert.IsNull( option.HasPropertyError( "EnhancedSystemPreTime" ) );
            // 4 and 1221 fall inside 0 to 1275 and are still rejected; neither is a multiple of 5.
            option.EnhancedSystemPreTime = "4";
            Assert.IsNotNull( option.HasPropertyError( "EnhancedSystemPreTime" ) );
            option.EnhancedSystemPreTime = "1221";
            Assert.IsNotNull( option.HasPropertyError( "EnhancedSystemPreTime" ) );
            option.EnhancedSystemPreTime = null;
            Assert.IsNotNull( option.HasPropertyError( "EnhancedSystemPreTime" ) );
            option.EnhancedSystemPreTime = "";
            Assert.IsNotNull( option.HasPropertyError( "EnhancedSystemPreTime" ) );
            option.EnhancedSystemPreTime = "-1";
            Assert.IsNotNull( option.HasPropertyError( "EnhancedSystemPreTime" ) );
            // 1276 is one past the inclusive upper bound.
            option.EnhancedSystemPreTime = "1276";
            Assert.IsNotNull( option.HasPropertyError( "EnhancedSystemPreTime" ) );
            option.EnhancedSystemPreTime = "20000";
            Assert.IsNotNull( option.HasPropertyError( "EnhancedSystemPreTime" ) );
            option.EnhancedSystemPreTime = "7.9";
            Assert.IsNotNull( option.HasPropertyError( "EnhancedSystemPreTime" ) );
            option.EnhancedSystemPreTime = "$&";
            Assert.IsNotNull( option.HasPropertyError( "EnhancedSystemPreTime" ) );
            option.EnhancedSystemPreTime = "-62";
            Assert.IsNotNull( option.HasPropertyError( "EnhancedSystemPreTime" ) );

            // HangTime accepts whole numbers 0 through 10; the rejected cases below sit just
            // outside that range or are not whole-number text.
            option.HangTime = "0";
            Assert.IsNull( option.HasPropertyError( "HangTime" ) );
            option.HangTime = "10";
            Assert.IsNull( option.HasPropertyError( "HangTime" ) );
            option.HangTime = null;
            Assert.IsNotNull( option.HasPropertyError( "HangTime" ) );
            option.HangTime = "";
            Assert.IsNotNull( option.HasPropertyError( "HangTime" ) );
            option.HangTime = "-1";
            Assert.IsNotNull( option.HasPropertyError( "HangTime" ) );
            // 11 is one past the inclusive upper bound of 10.
            option.HangTime = "11";
            Assert.IsNotNull( option.HasPropertyError( "HangTime" ) );
            option.HangTime = "100";
            Assert.IsNotNull( option.HasPropertyError( "HangTime" ) );
            // 7.9 lies between the bounds but is not a whole number, so it fails like text that is
            // not a number at all.
            option.HangTime = "7.9";
            Assert.IsNotNull( option.HasPropertyError( "HangTime" ) );
            option.HangTime = "$&";
            Assert.IsNotNull( option.HasPropertyError( "HangTime" ) );
            option.HangTime = "-6";
            Assert.IsNotNull( option.HasPropertyError( "HangTime" ) );

            // Changing the radio ID after creation switches the limits: under radio 136
            // EmergencyToneVolume accepts 0 through 31.
            ps.ActiveRadioTypeBandSplit.RadioID = 136;
            option.EmergencyToneVolume = "0";
            Assert.IsNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            option.EmergencyToneVolume = "31";
            Assert.IsNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            option.EmergencyToneVolume = null;
            Assert.IsNotNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            // Every rejection under radio 136 returns exactly the translated EnhEmergencyToneXG
            // text, whether the input is null, empty, out of range or not a number.
            Assert.AreEqual( Translator.Translate.Translate( "EnhEmergencyToneXG" ).ToString(), option.HasPropertyError( "EmergencyToneVolume" ) );
            option.EmergencyToneVolume = "";
            Assert.IsNotNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            Assert.AreEqual( Translator.Translate.Translate( "EnhEmergencyToneXG" ).ToString(), option.HasPropertyError( "EmergencyToneVolume" ) );
            option.EmergencyToneVolume = "-1";
            Assert.IsNotNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            Assert.AreEqual( Translator.Translate.Translate( "EnhEmergencyToneXG" ).ToString(), option.HasPropertyError( "EmergencyToneVolume" ) );
            // 32 is one past the radio 136 maximum of 31.
            option.EmergencyToneVolume = "32";
            Assert.IsNotNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            Assert.AreEqual( Translator.Translate.Translate( "EnhEmergencyToneXG" ).ToString(), option.HasPropertyError( "EmergencyToneVolume" ) );
            option.EmergencyToneVolume = "100";
            Assert.IsNotNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            Assert.AreEqual( Translator.Translate.Translate( "EnhEmergencyToneXG" ).ToString(), option.HasPropertyError( "EmergencyToneVolume" ) );
            option.EmergencyToneVolume = "7.9";
            Assert.IsNotNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            Assert.AreEqual( Translator.Translate.Translate( "EnhEmergencyToneXG" ).ToString(), option.HasPropertyError( "EmergencyToneVolume" ) );
            option.EmergencyToneVolume = "$&";
            Assert.IsNotNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            Assert.AreEqual( Translator.Translate.Translate( "EnhEmergencyToneXG" ).ToString(), option.HasPropertyError( "EmergencyToneVolume" ) );
            option.EmergencyToneVolume = "-6";
            Assert.IsNotNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            Assert.AreEqual( Translator.Translate.Translate( "EnhEmergencyToneXG" ).ToString(), option.HasPropertyError( "EmergencyToneVolume" ) );

            // Under radio 146 the allowed range narrows to 0 through 18, matching that radio's
            // created default of 18.
            ps.ActiveRadioTypeBandSplit.RadioID = 146;
            option.EmergencyToneVolume = "0";
            Assert.IsNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            option.EmergencyToneVolume = "18";
            Assert.IsNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            option.EmergencyToneVolume = null;
            Assert.IsNotNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            // Radio 146 failures return the EnhEmergencyTone text instead of EnhEmergencyToneXG,
            // so the message as well as the range depends on the radio ID.
            Assert.AreEqual( Translator.Translate.Translate( "EnhEmergencyTone" ).ToString(), option.HasPropertyError( "EmergencyToneVolume" ) );
            option.EmergencyToneVolume = "";
            Assert.IsNotNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            Assert.AreEqual( Translator.Translate.Translate( "EnhEmergencyTone" ).ToString(), option.HasPropertyError( "EmergencyToneVolume" ) );
            option.EmergencyToneVolume = "-1";
            Assert.IsNotNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            Assert.AreEqual( Translator.Translate.Translate( "EnhEmergencyTone" ).ToString(), option.HasPropertyError( "EmergencyToneVolume" ) );
            // 19 is one past the radio 146 maximum, whereas 31 passed under radio 136.
            option.EmergencyToneVolume = "19";
            Assert.IsNotNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            Assert.AreEqual( Translator.Translate.Translate( "EnhEmergencyTone" ).ToString(), option.HasPropertyError( "EmergencyToneVolume" ) );
            option.EmergencyToneVolume = "100";
            Assert.IsNotNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            Assert.AreEqual( Translator.Translate.Translate( "EnhEmergencyTone" ).ToString(), option.HasPropertyError( "EmergencyToneVolume" ) );
            option.EmergencyToneVolume = "7.9";
            Assert.IsNotNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            Assert.AreEqual( Translator.Translate.Translate( "EnhEmergencyTone" ).ToString(), option.HasPropertyError( "EmergencyToneVolume" ) );
            option.EmergencyToneVolume = "$&";
            Assert.IsNotNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            Assert.AreEqual( Translator.Translate.Translate( "EnhEmergencyTone" ).ToString(), option.HasPropertyError( "EmergencyToneVolume" ) );
            option.EmergencyToneVolume = "-6";
            Assert.IsNotNull( option.HasPropertyError( "EmergencyToneVolume" ) );
            Assert.AreEqual( Translator.Translate.Translate( "EnhEmergencyTone" ).ToString(), option.HasPropertyError( "EmergencyToneVolume" ) );

            // EnhancedHangTime is checked with radio 146 still set and has the same 0 through 10
            // whole-number bounds as HangTime.
            option.EnhancedHangTime = "0";
            Assert.IsNull( option.HasPropertyError( "EnhancedHangTime" ) );
            option.EnhancedHangTime = "10";
            Assert.IsNull( option.HasPropertyError( "EnhancedHangTime" ) );
            option.EnhancedHangTime = null;
            Assert.IsNotNull( option.HasPropertyError( "EnhancedHangTime" ) );
            option.EnhancedHangTime = "";
            Assert.IsNotNull( option.HasPropertyError( "EnhancedHangTime" ) );
            option.EnhancedHangTime = "-1";
            Assert.IsNotNull( option.HasPropertyError( "EnhancedHangTime" ) );
            // 11 is the first rejected value above the inclusive maximum of 10.
            option.EnhancedHangTime = "11";
            Assert.IsNotNull( option.HasPropertyError( "EnhancedHangTime" ) );
            option.EnhancedHangTime = "100";
            Assert.IsNotNull( option.HasPropertyError( "EnhancedHangTime" ) );
            option.EnhancedHangTime = "7.9";
            Assert.IsNotNull( option.HasPropertyError( "EnhancedHangTime" ) );
            option.EnhancedHangTime = "$&";
            Assert.IsNotNull( option.HasPropertyError( "EnhancedHangTime" ) );
            // A negative whole number fails the lower bound of 0 just as -1 does.
            option.EnhancedHangTime = "-6";
            Assert.IsNotNull( option.HasPropertyError( "EnhancedHangTime" ) );
        }
    }
}
