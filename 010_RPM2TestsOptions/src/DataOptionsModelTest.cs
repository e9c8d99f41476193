/*
 * Unit tests that fix the default values, the per-field range checks and the radio-dependent
 * validation of DataOptionsModel. Each test first assigns the static Translator.Translate, then
 * builds a PersonalityModel around a TempSynopsisModel and gets the model from
 * personality.CreateOption with ViewModelEnum.Data; Initialization also builds one with its
 * constructor alone. Validation is read back through HasPropertyError(name), which returns null
 * for a valid field and non-null otherwise, and through the aggregate HasError flag. Several
 * checks change RadioID or SelectedRadioType on the synopsis after the model exists, and the
 * assertions expect the model's errors to follow those changes. The order of setup, flag changes
 * and value resets inside each test therefore matters.
 */
using RPM2_Model;
using RPM2_Utilities;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace RPM2.Tests.Options
{
    /// <summary>
    /// The class holds no fields and no shared setup, so each test method builds its own
    /// personality and synopsis. Only the static Translator.Translate carries over between tests,
    /// and each method assigns it again so the outcome does not depend on which test runs first.
    /// </summary>
    [TestClass]
    public class DataOptionsModelTest
    {

        #region Tests

        /// <summary>
        /// Checks every default twice: once on a model built by its constructor alone and once on
        /// the model that personality.CreateOption returns. It also checks that GetOption finds
        /// nothing before CreateOption and finds the option afterwards. The two assert lists are
        /// identical, so a changed default must be updated in both places.
        /// </summary>
        [TestMethod]
        /// <summary>
        /// Tests for the data option initialization
        /// </summary>
        public void Initialization()
        {
            // Setup
            Translator.Translate = new ResxTranslationProvider();
            // The personality keeps the synopsis assigned below, and the RadioID and
            // SelectedRadioType on that synopsis are the radio settings the other tests show the
            // model's checks reacting to.
            PersonalityModel personality = new PersonalityModel();
            TempSynopsisModel ts = new TempSynopsisModel();
            // we need to set this radio type to something that allows gps
            // because the initialization is still dependent upon it at this layer
            ts.ActiveRadioTypeBandSplit.RadioID = 135;
            // The RadioID is set before the synopsis is attached here, while RangeChecks attaches
            // it first; both orders are used with the same result.
            personality.PersonalitySynopsisModel = ts;

            // Built with new rather than through the personality, so these asserts show the
            // defaults the constructor sets with no personality involved. The GetOption assert
            // below expects this instance not to be found.
            DataOptionsModel target = new DataOptionsModel();

            // Ports, counters, timers and address parts are held as strings, so these are exact
            // text compares. A default of "01025" or " 1025" would fail here even though it parses
            // to the same number 1025.
            Assert.AreEqual("1025", target.ProFileUDP);
            Assert.AreEqual("49198", target.Tier2GPSUDPPort);
            Assert.AreEqual("0", target.Tier2IPAdd0);
            Assert.AreEqual("0", target.Tier2IPAdd1);
            Assert.AreEqual("0", target.Tier2IPAdd2);
            Assert.AreEqual("0", target.Tier2IPAdd3);
            Assert.AreEqual("6425", target.UDPservices);
            Assert.IsFalse(target.Tier2Registration);
            Assert.AreEqual("5", target.GPSService);
            // The in-band GPS choice defaults to the text DISABLED, and string AreEqual is
            // case-sensitive, so a change in the casing of that default breaks this assert.
            Assert.AreEqual("DISABLED", target.SelectedInbandGps);
            Assert.AreEqual("11808", target.VidaProvisioningUdpPort);
            // From here some asserts pass the actual value first and the expected text second;
            // AreEqual passes or fails the same way in either order, only the two values swap
            // places in the failure message.
            Assert.AreEqual((target.RadioTextLinkUDP), "1027");
            Assert.AreEqual((target.NumberOfRetries), "3");
            Assert.AreEqual((target.RetryTimeout), "15");
            Assert.AreEqual((target.RadioIPAdd0), "0");
            Assert.AreEqual((target.RadioIPAdd1), "0");
            Assert.AreEqual((target.RadioIPAdd2), "0");
            Assert.AreEqual((target.RadioIPAdd3), "0");
            Assert.IsTrue(target.PTTTransmitData);
            Assert.IsTrue(target.PTTReceiveData);
            Assert.IsFalse(target.TransmitOvrdRxGrpCall);
            // Both lockout defaults are 0, the lower limit of the 0 to 60 range that RangeChecks
            // tests.
            Assert.AreEqual((target.TransmitDataLockout), "0");
            Assert.AreEqual((target.ReceiveDataLockout), "0");
            Assert.IsTrue(target.LeaveDataChannelForSelectedGroupOnly);
            Assert.AreEqual((target.MaxFrameRetries), "3");
            Assert.AreEqual((target.MaxFrameRepeates), "3");
            // The two timeout defaults, 1000 and 8000, are multiples of 100 inside the 100 to
            // 25000 range checked in RangeChecks, so a fresh model reports no error on them.
            Assert.AreEqual((target.AskResponseTimeout), "1000");
            Assert.AreEqual((target.DataReponsetimeOut), "8000");
            Assert.AreEqual((target.SelectedProtocol), "SCEP");
            Assert.IsFalse(target.UseStaticIPAddress);
            // Timer defaults are compared as the exact text 2.0, so the model must keep one
            // decimal place in its default; a default formatted as 2 would fail.
            Assert.AreEqual((target.P25DataRetryTimer), "2.0");
            Assert.AreEqual((target.HoldOffTimer), "2.0");
            Assert.IsTrue(target.PPPSlip);
            // Service and MDT addresses are each split into four octet fields numbered 0 to 3; the
            // two defaults share their first three parts and differ only in the last, 14 against
            // 15.
            Assert.AreEqual((target.ServiceAdd0), "192");
            Assert.AreEqual((target.ServiceAdd1), "168");
            Assert.AreEqual((target.ServiceAdd2), "0");
            Assert.AreEqual((target.ServiceAdd3), "14");
            Assert.AreEqual((target.MDTAdd0), "192");
            Assert.AreEqual((target.MDTAdd1), "168");
            Assert.AreEqual((target.MDTAdd2), "0");
            Assert.AreEqual((target.MDTAdd3), "15");
            // Stop bits and character size are each kept as a pair of booleans rather than one
            // value; the defaults set exactly one member of each pair, one stop bit and eight bits
            // per character.
            Assert.IsFalse(target.StopBitsTwo);
            Assert.IsTrue(target.StopBitsOne);
            Assert.IsTrue(target.BitsPerCharEight);
            Assert.IsFalse(target.BitsPerCharSeven);
            Assert.AreEqual((target.SelectedParity), "None");
            Assert.AreEqual((target.Baud), "19200");
            // DynamicDNP3 defaults to true while IsDNP3 is false; RangeChecks shows that with
            // DynamicDNP3 true an empty route list raises no StaticDNP3 error.
            Assert.IsTrue(target.DynamicDNP3);
            Assert.IsFalse(target.IsDNP3);
            // Reading Count also requires both route collections to exist after construction; a
            // null collection would throw here instead of failing the assert.
            Assert.AreEqual(0, target.DNP3Routes.Count);
            Assert.AreEqual(0, target.DNP3RoutesBase.Count);

            // Before CreateOption the personality holds no Data option, so GetOption is expected
            // to return null. This also reassigns target, dropping the constructor-built instance.
            target = personality.GetOption<DataOptionsModel>(ViewModelEnum.Data);
            Assert.IsNull(target);

            // CreateOption returns a model for the Data slot; the asserts below expect exactly the
            // same defaults as the constructor-built one, so creating through the personality with
            // RadioID 135 set changes none of them.
            target = personality.CreateOption<DataOptionsModel>(ViewModelEnum.Data);

            Assert.IsNotNull(target);
            Assert.AreEqual("1025", target.ProFileUDP);
            Assert.AreEqual("49198", target.Tier2GPSUDPPort);
            Assert.AreEqual("0", target.Tier2IPAdd0);
            Assert.AreEqual("0", target.Tier2IPAdd1);
            Assert.AreEqual("0", target.Tier2IPAdd2);
            Assert.AreEqual("0", target.Tier2IPAdd3);
            Assert.AreEqual("6425", target.UDPservices);
            Assert.IsFalse(target.Tier2Registration);
            Assert.AreEqual("5", target.GPSService);
            Assert.AreEqual("DISABLED", target.SelectedInbandGps);
            Assert.AreEqual("11808", target.VidaProvisioningUdpPort);
            Assert.AreEqual((target.RadioTextLinkUDP), "1027");
            Assert.AreEqual((target.NumberOfRetries), "3");
            Assert.AreEqual((target.RetryTimeout), "15");
            Assert.AreEqual((target.RadioIPAdd0), "0");
            Assert.AreEqual((target.RadioIPAdd1), "0");
            Assert.AreEqual((target.RadioIPAdd2), "0");
            Assert.AreEqual((target.RadioIPAdd3), "0");
            Assert.IsTrue(target.PTTTransmitData);
            Assert.IsTrue(target.PTTReceiveData);
            Assert.IsFalse(target.TransmitOvrdRxGrpCall);
            Assert.AreEqual((target.TransmitDataLockout), "0");
            Assert.AreEqual((target.ReceiveDataLockout), "0");
            Assert.IsTrue(target.LeaveDataChannelForSelectedGroupOnly);
            Assert.AreEqual((target.MaxFrameRetries), "3");
            Assert.AreEqual((target.MaxFrameRepeates), "3");
            Assert.AreEqual((target.AskResponseTimeout), "1000");
            Assert.AreEqual((target.DataReponsetimeOut), "8000");
            Assert.AreEqual((target.SelectedProtocol), "SCEP");
            Assert.IsFalse(target.UseStaticIPAddress);
            Assert.AreEqual((target.P25DataRetryTimer), "2.0");
            Assert.AreEqual((target.HoldOffTimer), "2.0");
            Assert.IsTrue(target.PPPSlip);
            Assert.AreEqual((target.ServiceAdd0), "192");
            Assert.AreEqual((target.ServiceAdd1), "168");
            Assert.AreEqual((target.ServiceAdd2), "0");
            Assert.AreEqual((target.ServiceAdd3), "14");
            Assert.AreEqual((target.MDTAdd0), "192");
            Assert.AreEqual((target.MDTAdd1), "168");
            Assert.AreEqual((target.MDTAdd2), "0");
            Assert.AreEqual((target.MDTAdd3), "15");
            Assert.IsFalse(target.StopBitsTwo);
            Assert.IsTrue(target.StopBitsOne);
            Assert.IsTrue(target.BitsPerCharEight);
            Assert.IsFalse(target.BitsPerCharSeven);
            Assert.AreEqual((target.SelectedParity), "None");
            Assert.AreEqual((target.Baud), "19200");
            Assert.IsTrue(target.DynamicDNP3);
            Assert.IsFalse(target.IsDNP3);
            Assert.AreEqual(0, target.DNP3Routes.Count);
            Assert.AreEqual(0, target.DNP3RoutesBase.Count);


            // recreating the same element should return the existing one
            target = personality.GetOption<DataOptionsModel>(ViewModelEnum.Data);
            // Only non-null is asserted; the test does not compare this instance with the one
            // CreateOption returned.
            Assert.IsNotNull(target);
        }



        /// <summary>
        /// Walks each editable field through one pattern: the lowest and highest allowed values
        /// must give no property error, and null, empty, just below, just above, a decimal and
        /// symbol text must each give one. Later blocks switch enabling flags and the radio on the
        /// same model and leave them switched, so each block runs with the flags left by the blocks
        /// before it.
        /// </summary>
        [TestMethod]
        /// <summary>
        /// Tests property error that can be thrown if property value fails range checks
        /// </summary>
        public void RangeChecks()
        {
            // Setup
            Translator.Translate = new ResxTranslationProvider();
            PersonalityModel personality = new PersonalityModel();
            TempSynopsisModel ts = new TempSynopsisModel();
            personality.PersonalitySynopsisModel = ts;
            // Set after the synopsis is attached to the personality; later blocks change ts the
            // same way while target exists and expect the model to react to it.
            ts.ActiveRadioTypeBandSplit.RadioID = 153;
            // SelectedRadioType is the translated text for a key, so Translator.Translate must
            // already be assigned above or this call has no provider to use.
            ts.SelectedRadioType = Translator.Translate.Translate("XLMobile").ToString();
            DataOptionsModel target = personality.CreateOption<DataOptionsModel>(ViewModelEnum.Data);

            // A freshly created model is expected to have no errors under this radio, so any error
            // later in this test comes from the values set below.
            Assert.IsFalse(target.HasError);

            #region "ProfileUdP"

            // Port fields accept 0 through 65535, the range of a 16-bit unsigned number: 65535
            // passes and 65536 fails, as do -1, null and the empty string.
            target.ProFileUDP = "0";
            Assert.IsNull(target.HasPropertyError("ProFileUDP"));

            target.ProFileUDP = "65535";
            Assert.IsNull(target.HasPropertyError("ProFileUDP"));

            target.ProFileUDP = null;
            Assert.IsNotNull(target.HasPropertyError("ProFileUDP"));

            target.ProFileUDP = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("ProFileUDP"));

            target.ProFileUDP = "-1";
            Assert.IsNotNull(target.HasPropertyError("ProFileUDP"));

            target.ProFileUDP = "65536";
            Assert.IsNotNull(target.HasPropertyError("ProFileUDP"));

            // 7.9 lies between the limits yet is rejected, so the field must hold a whole number;
            // it is not rounded to 8.
            target.ProFileUDP = "7.9";
            Assert.IsNotNull(target.HasPropertyError("ProFileUDP"));

            target.ProFileUDP = "$&";
            Assert.IsNotNull(target.HasPropertyError("ProFileUDP"));


            #endregion "ProfileUdP"

            #region "Tier2GPSUdP"

            // The Tier2 GPS port is checked with GPSEnabled true; the end of this block shows the
            // same field accepting symbol text once GPS is switched off.
            target.GPSEnabled = true;
            target.Tier2GPSUDPPort = "0";
            Assert.IsNull(target.HasPropertyError("Tier2GPSUDPPort"));

            target.Tier2GPSUDPPort = "65535";
            Assert.IsNull(target.HasPropertyError("Tier2GPSUDPPort"));

            target.Tier2GPSUDPPort = null;
            Assert.IsNotNull(target.HasPropertyError("Tier2GPSUDPPort"));

            target.Tier2GPSUDPPort = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("Tier2GPSUDPPort"));

            target.Tier2GPSUDPPort = "-1";
            Assert.IsNotNull(target.HasPropertyError("Tier2GPSUDPPort"));

            target.Tier2GPSUDPPort = "65536";
            Assert.IsNotNull(target.HasPropertyError("Tier2GPSUDPPort"));

            target.Tier2GPSUDPPort = "7.9";
            Assert.IsNotNull(target.HasPropertyError("Tier2GPSUDPPort"));

            target.Tier2GPSUDPPort = "$&";
            Assert.IsNotNull(target.HasPropertyError("Tier2GPSUDPPort"));

            // With GPS off even non-numeric text gives no error, so an invalid stored value in
            // this field is reported only while GPSEnabled is true.
            target.GPSEnabled = false;
            target.Tier2GPSUDPPort = "&*";
            Assert.IsNull(target.HasPropertyError("Tier2GPSUDPPort"));

            #endregion "Tier2GPSuDp"

            #region "UdP Services"

            // UDPservices is tested with no enabling flag set and follows the same 0 to 65535 rule
            // as the other ports.
            target.UDPservices = "0";
            Assert.IsNull(target.HasPropertyError("UDPservices"));

            target.UDPservices = "65535";
            Assert.IsNull(target.HasPropertyError("UDPservices"));

            target.UDPservices = null;
            Assert.IsNotNull(target.HasPropertyError("UDPservices"));

            target.UDPservices = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("UDPservices"));

            target.UDPservices = "-1";
            Assert.IsNotNull(target.HasPropertyError("UDPservices"));

            target.UDPservices = "65536";
            Assert.IsNotNull(target.HasPropertyError("UDPservices"));

            target.UDPservices = "7.9";
            Assert.IsNotNull(target.HasPropertyError("UDPservices"));

            target.UDPservices = "$&";
            Assert.IsNotNull(target.HasPropertyError("UDPservices"));

            #endregion "UdP Services"

            #region "GPSService"

            // GPSService allows 1 through 255, so unlike the port fields the value 0 is an error;
            // 255 passes and 256 fails.
            target.GPSEnabled = true;
            target.GPSService = "1";
            Assert.IsNull(target.HasPropertyError("GPSService"));

            target.GPSService = "255";
            Assert.IsNull(target.HasPropertyError("GPSService"));

            target.GPSService = null;
            Assert.IsNotNull(target.HasPropertyError("GPSService"));

            target.GPSService = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("GPSService"));

            target.GPSService = "0";
            Assert.IsNotNull(target.HasPropertyError("GPSService"));

            target.GPSService = "256";
            Assert.IsNotNull(target.HasPropertyError("GPSService"));

            target.GPSService = "7.9";
            Assert.IsNotNull(target.HasPropertyError("GPSService"));

            target.GPSService = "$&";
            Assert.IsNotNull(target.HasPropertyError("GPSService"));

            // The field still holds $& from the step before; switching GPSEnabled off alone makes
            // its error disappear, so the error follows the flag without the field being set
            // again.
            target.GPSEnabled = false;
            Assert.IsNull(target.HasPropertyError("GPSService"));
            
            #endregion "GPSService"

            #region "VidaProv udP"

            // Same 0 to 65535 rule as the other ports, with no enabling flag set first.
            target.VidaProvisioningUdpPort = "0";
            Assert.IsNull(target.HasPropertyError("VidaProvisioningUdpPort"));

            target.VidaProvisioningUdpPort = "65535";
            Assert.IsNull(target.HasPropertyError("VidaProvisioningUdpPort"));

            target.VidaProvisioningUdpPort = null;
            Assert.IsNotNull(target.HasPropertyError("VidaProvisioningUdpPort"));

            target.VidaProvisioningUdpPort = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("VidaProvisioningUdpPort"));

            target.VidaProvisioningUdpPort = "-1";
            Assert.IsNotNull(target.HasPropertyError("VidaProvisioningUdpPort"));

            target.VidaProvisioningUdpPort = "65536";
            Assert.IsNotNull(target.HasPropertyError("VidaProvisioningUdpPort"));

            target.VidaProvisioningUdpPort = "7.9";
            Assert.IsNotNull(target.HasPropertyError("VidaProvisioningUdpPort"));

            target.VidaProvisioningUdpPort = "$&";
            Assert.IsNotNull(target.HasPropertyError("VidaProvisioningUdpPort"));


            #endregion "VidaProv udP"

            #region "Radio Text Link udP"
            // RadioTextLinkUDP uses the same port limits; its default of 1027 lies inside them.
            target.RadioTextLinkUDP = "0";
            Assert.IsNull(target.HasPropertyError("RadioTextLinkUDP"));

            target.RadioTextLinkUDP = "65535";
            Assert.IsNull(target.HasPropertyError("RadioTextLinkUDP"));

            target.RadioTextLinkUDP = null;
            Assert.IsNotNull(target.HasPropertyError("RadioTextLinkUDP"));

            target.RadioTextLinkUDP = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("RadioTextLinkUDP"));

            target.RadioTextLinkUDP = "-1";
            Assert.IsNotNull(target.HasPropertyError("RadioTextLinkUDP"));

            target.RadioTextLinkUDP = "65536";
            Assert.IsNotNull(target.HasPropertyError("RadioTextLinkUDP"));

            target.RadioTextLinkUDP = "7.9";
            Assert.IsNotNull(target.HasPropertyError("RadioTextLinkUDP"));

            target.RadioTextLinkUDP = "$&";
            Assert.IsNotNull(target.HasPropertyError("RadioTextLinkUDP"));

            #endregion "Radio Text Link udP"

            #region "NumberOfRetries Property"

            // The retry count allows 0 through 255: 255 passes and 256 fails.
            target.NumberOfRetries = "0";
            Assert.IsNull(target.HasPropertyError("NumberOfRetries"));

            target.NumberOfRetries = "255";
            Assert.IsNull(target.HasPropertyError("NumberOfRetries"));

            target.NumberOfRetries = null;
            Assert.IsNotNull(target.HasPropertyError("NumberOfRetries"));

            target.NumberOfRetries = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("NumberOfRetries"));

            target.NumberOfRetries = "-1";
            Assert.IsNotNull(target.HasPropertyError("NumberOfRetries"));

            target.NumberOfRetries = "256";
            Assert.IsNotNull(target.HasPropertyError("NumberOfRetries"));

            target.NumberOfRetries = "7.9";
            Assert.IsNotNull(target.HasPropertyError("NumberOfRetries"));

            target.NumberOfRetries = "$&";
            Assert.IsNotNull(target.HasPropertyError("NumberOfRetries"));

            #endregion "NumberOfRetries Property"

            #region "RetryTimeout Property"

            // RetryTimeout has the same 0 to 255 limits as the retry count; its default of 15 sits
            // inside them.
            target.RetryTimeout = "0";
            Assert.IsNull(target.HasPropertyError("RetryTimeout"));

            target.RetryTimeout = "255";
            Assert.IsNull(target.HasPropertyError("RetryTimeout"));

            target.RetryTimeout = null;
            Assert.IsNotNull(target.HasPropertyError("RetryTimeout"));

            target.RetryTimeout = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("RetryTimeout"));

            target.RetryTimeout = "-1";
            Assert.IsNotNull(target.HasPropertyError("RetryTimeout"));

            target.RetryTimeout = "256";
            Assert.IsNotNull(target.HasPropertyError("RetryTimeout"));

            target.RetryTimeout = "7.9";
            Assert.IsNotNull(target.HasPropertyError("RetryTimeout"));

            target.RetryTimeout = "$&";
            Assert.IsNotNull(target.HasPropertyError("RetryTimeout"));

            #endregion "RetryTimeout Property"

            #region "Transmit Lockout"

            // Lockout values allow 0 through 60: 60 passes and 61 fails.
            target.TransmitDataLockout = "0";
            Assert.IsNull(target.HasPropertyError("TransmitDataLockout"));

            target.TransmitDataLockout = "60";
            Assert.IsNull(target.HasPropertyError("TransmitDataLockout"));

            target.TransmitDataLockout = null;
            Assert.IsNotNull(target.HasPropertyError("TransmitDataLockout"));

            target.TransmitDataLockout = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("TransmitDataLockout"));

            target.TransmitDataLockout = "-1";
            Assert.IsNotNull(target.HasPropertyError("TransmitDataLockout"));

            target.TransmitDataLockout = "61";
            Assert.IsNotNull(target.HasPropertyError("TransmitDataLockout"));

            target.TransmitDataLockout = "7.9";
            Assert.IsNotNull(target.HasPropertyError("TransmitDataLockout"));

            target.TransmitDataLockout = "$&";
            Assert.IsNotNull(target.HasPropertyError("TransmitDataLockout"));

            #endregion "Transmit Lockout"

            #region "Receive Lockout"

            // Same 0 to 60 rule as the transmit lockout.
            target.ReceiveDataLockout = "0";
            Assert.IsNull(target.HasPropertyError("ReceiveDataLockout"));

            target.ReceiveDataLockout = "60";
            Assert.IsNull(target.HasPropertyError("ReceiveDataLockout"));

            target.ReceiveDataLockout = null;
            Assert.IsNotNull(target.HasPropertyError("ReceiveDataLockout"));

            target.ReceiveDataLockout = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("ReceiveDataLockout"));

            target.ReceiveDataLockout = "-1";
            Assert.IsNotNull(target.HasPropertyError("ReceiveDataLockout"));

            target.ReceiveDataLockout = "61";
            Assert.IsNotNull(target.HasPropertyError("ReceiveDataLockout"));

            target.ReceiveDataLockout = "7.9";
            Assert.IsNotNull(target.HasPropertyError("ReceiveDataLockout"));

            target.ReceiveDataLockout = "$&";
            Assert.IsNotNull(target.HasPropertyError("ReceiveDataLockout"));

            #endregion "Receive Lockout"

            #region "MaxFrameRetries"
            
            // IsDCSEnable is switched on before the frame checks and left on for the rest of the
            // test, so MaxFrameRetries and MaxFrameRepeates are tested only with it on.
            target.IsDCSEnable = true;
            // Frame retries allow 0 through 10: 10 passes and 11 fails, and the default of 3 lies
            // inside.
            target.MaxFrameRetries = "0";
            Assert.IsNull(target.HasPropertyError("MaxFrameRetries"));

            target.MaxFrameRetries = "10";
            Assert.IsNull(target.HasPropertyError("MaxFrameRetries"));

            target.MaxFrameRetries = null;
            Assert.IsNotNull(target.HasPropertyError("MaxFrameRetries"));

            target.MaxFrameRetries = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("MaxFrameRetries"));

            target.MaxFrameRetries = "-1";
            Assert.IsNotNull(target.HasPropertyError("MaxFrameRetries"));

            target.MaxFrameRetries = "11";
            Assert.IsNotNull(target.HasPropertyError("MaxFrameRetries"));

            target.MaxFrameRetries = "7.9";
            Assert.IsNotNull(target.HasPropertyError("MaxFrameRetries"));

            target.MaxFrameRetries = "$&";
            Assert.IsNotNull(target.HasPropertyError("MaxFrameRetries"));

            #endregion "MaxFrameRetries"

            #region "MaxFrameRepeates"

            // Frame repeats use the same 0 to 10 limits as frame retries.
            target.MaxFrameRepeates = "0";
            Assert.IsNull(target.HasPropertyError("MaxFrameRepeates"));

            target.MaxFrameRepeates = "10";
            Assert.IsNull(target.HasPropertyError("MaxFrameRepeates"));

            target.MaxFrameRepeates = null;
            Assert.IsNotNull(target.HasPropertyError("MaxFrameRepeates"));

            target.MaxFrameRepeates = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("MaxFrameRepeates"));

            target.MaxFrameRepeates = "-1";
            Assert.IsNotNull(target.HasPropertyError("MaxFrameRepeates"));

            target.MaxFrameRepeates = "11";
            Assert.IsNotNull(target.HasPropertyError("MaxFrameRepeates"));

            target.MaxFrameRepeates = "7.9";
            Assert.IsNotNull(target.HasPropertyError("MaxFrameRepeates"));

            target.MaxFrameRepeates = "$&";
            Assert.IsNotNull(target.HasPropertyError("MaxFrameRepeates"));



            #endregion "MaxFrameRepeates"

            #region "AskResponseTimeout"

            // AskResponseTimeout has both a range, 100 to 25000, and a step rule: 100, 1000 and
            // 25000 pass and are all multiples of 100, while 350 is inside the range and still
            // fails.
            target.AskResponseTimeout = "100";
            Assert.IsNull(target.HasPropertyError("AskResponseTimeout"));

            target.AskResponseTimeout = "25000";
            Assert.IsNull(target.HasPropertyError("AskResponseTimeout"));

            target.AskResponseTimeout = "1000";
            Assert.IsNull(target.HasPropertyError("AskResponseTimeout"));

            target.AskResponseTimeout = "350";//invalid increment
            Assert.IsNotNull(target.HasPropertyError("AskResponseTimeout"));

            target.AskResponseTimeout = null;
            Assert.IsNotNull(target.HasPropertyError("AskResponseTimeout"));

            target.AskResponseTimeout = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("AskResponseTimeout"));

            target.AskResponseTimeout = "99";
            Assert.IsNotNull(target.HasPropertyError("AskResponseTimeout"));

            target.AskResponseTimeout = "25001";
            Assert.IsNotNull(target.HasPropertyError("AskResponseTimeout"));

            // 175.9 is both a decimal and off any step of 100, so this case does not show which of
            // the two rules rejects it.
            target.AskResponseTimeout = "175.9";
            Assert.IsNotNull(target.HasPropertyError("AskResponseTimeout"));

            target.AskResponseTimeout = "$&";
            Assert.IsNotNull(target.HasPropertyError("AskResponseTimeout"));

            // -600 is a whole multiple of 100 but below 100, so only the lower limit can reject
            // it.
            target.AskResponseTimeout = "-600";
            Assert.IsNotNull(target.HasPropertyError("AskResponseTimeout"));

            #endregion "AskResponseTimeout"

            #region "DataReponsetimeOut"

            // DataReponsetimeOut repeats the same range and step cases; its default of 8000 is a
            // multiple of 100 inside the range.
            target.DataReponsetimeOut = "100";
            Assert.IsNull(target.HasPropertyError("DataReponsetimeOut"));

            target.DataReponsetimeOut = "25000";
            Assert.IsNull(target.HasPropertyError("DataReponsetimeOut"));

            target.DataReponsetimeOut = "1000";
            Assert.IsNull(target.HasPropertyError("DataReponsetimeOut"));

            target.DataReponsetimeOut = "350";//invalid increment
            Assert.IsNotNull(target.HasPropertyError("DataReponsetimeOut"));

            target.DataReponsetimeOut = null;
            Assert.IsNotNull(target.HasPropertyError("DataReponsetimeOut"));

            target.DataReponsetimeOut = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("DataReponsetimeOut"));

            target.DataReponsetimeOut = "99";
            Assert.IsNotNull(target.HasPropertyError("DataReponsetimeOut"));

            target.DataReponsetimeOut = "25001";
            Assert.IsNotNull(target.HasPropertyError("DataReponsetimeOut"));

            target.DataReponsetimeOut = "175.9";
            Assert.IsNotNull(target.HasPropertyError("DataReponsetimeOut"));

            target.DataReponsetimeOut = "$&";
            Assert.IsNotNull(target.HasPropertyError("DataReponsetimeOut"));

            target.DataReponsetimeOut = "-600";
            Assert.IsNotNull(target.HasPropertyError("DataReponsetimeOut"));

            #endregion "DataReponsetimeOut"

            #region "RadioIP0"

            // Each radio IP part is one octet, 0 through 255: 255 passes and 256 fails.
            target.RadioIPAdd0 = "0";
            Assert.IsNull(target.HasPropertyError("RadioIPAdd0"));

            target.RadioIPAdd0 = "255";
            Assert.IsNull(target.HasPropertyError("RadioIPAdd0"));

            target.RadioIPAdd0 = null;
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd0"));

            target.RadioIPAdd0 = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd0"));

            target.RadioIPAdd0 = "-1";
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd0"));

            target.RadioIPAdd0 = "256";
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd0"));

            target.RadioIPAdd0 = "7.9";
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd0"));

            target.RadioIPAdd0 = "$&";
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd0"));
            
            #endregion "RadioIP0"

            #region "RadioIP1"

            target.RadioIPAdd1 = "0";
            Assert.IsNull(target.HasPropertyError("RadioIPAdd1"));

            target.RadioIPAdd1 = "255";
            Assert.IsNull(target.HasPropertyError("RadioIPAdd1"));

            target.RadioIPAdd1 = null;
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd1"));

            target.RadioIPAdd1 = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd1"));

            target.RadioIPAdd1 = "-1";
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd1"));

            target.RadioIPAdd1 = "256";
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd1"));

            target.RadioIPAdd1 = "7.9";
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd1"));

            target.RadioIPAdd1 = "$&";
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd1"));

            #endregion "RadioIP1"

            #region "RadioIP2"

            target.RadioIPAdd2 = "0";
            Assert.IsNull(target.HasPropertyError("RadioIPAdd2"));

            target.RadioIPAdd2 = "255";
            Assert.IsNull(target.HasPropertyError("RadioIPAdd2"));

            target.RadioIPAdd2 = null;
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd2"));

            target.RadioIPAdd2 = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd2"));

            target.RadioIPAdd2 = "-1";
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd2"));

            target.RadioIPAdd2 = "256";
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd2"));

            target.RadioIPAdd2 = "7.9";
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd2"));

            target.RadioIPAdd2 = "$&";
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd2"));

            #endregion "RadioIP2"

            #region "RadioIP3"

            // The last radio octet follows the same rule; neither 0 nor 255 gets special treatment
            // here.
            target.RadioIPAdd3 = "0";
            Assert.IsNull(target.HasPropertyError("RadioIPAdd3"));

            target.RadioIPAdd3 = "255";
            Assert.IsNull(target.HasPropertyError("RadioIPAdd3"));

            target.RadioIPAdd3 = null;
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd3"));

            target.RadioIPAdd3 = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd3"));

            target.RadioIPAdd3 = "-1";
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd3"));

            target.RadioIPAdd3 = "256";
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd3"));

            target.RadioIPAdd3 = "7.9";
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd3"));

            target.RadioIPAdd3 = "$&";
            Assert.IsNotNull(target.HasPropertyError("RadioIPAdd3"));

            #endregion "RadioIP3"

            #region "Tier2IP0"

            // Tier2Registration is turned on before the Tier2 address parts are tested and stays
            // on; RadioChecks sets it the same way before its Tier2 checks.
            target.Tier2Registration = true;
            target.Tier2IPAdd0 = "0";
            Assert.IsNull(target.HasPropertyError("Tier2IPAdd0"));

            target.Tier2IPAdd0 = "255";
            Assert.IsNull(target.HasPropertyError("Tier2IPAdd0"));

            target.Tier2IPAdd0 = null;
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd0"));

            target.Tier2IPAdd0 = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd0"));

            target.Tier2IPAdd0 = "-1";
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd0"));

            target.Tier2IPAdd0 = "256";
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd0"));

            target.Tier2IPAdd0 = "7.9";
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd0"));

            target.Tier2IPAdd0 = "$&";
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd0"));
            
            #endregion "Tier2IP0"

            #region "Tier2IPAdd1"

            target.Tier2IPAdd1 = "0";
            Assert.IsNull(target.HasPropertyError("Tier2IPAdd1"));

            target.Tier2IPAdd1 = "255";
            Assert.IsNull(target.HasPropertyError("Tier2IPAdd1"));

            target.Tier2IPAdd1 = null;
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd1"));

            target.Tier2IPAdd1 = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd1"));

            target.Tier2IPAdd1 = "-1";
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd1"));

            target.Tier2IPAdd1 = "256";
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd1"));

            target.Tier2IPAdd1 = "7.9";
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd1"));

            target.Tier2IPAdd1 = "$&";
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd1"));
            
            #endregion "Tier2IPAdd1"

            #region "Tier2IPAdd2"

            target.Tier2IPAdd2 = "0";
            Assert.IsNull(target.HasPropertyError("Tier2IPAdd2"));

            target.Tier2IPAdd2 = "255";
            Assert.IsNull(target.HasPropertyError("Tier2IPAdd2"));

            target.Tier2IPAdd2 = null;
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd2"));

            target.Tier2IPAdd2 = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd2"));

            target.Tier2IPAdd2 = "-1";
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd2"));

            target.Tier2IPAdd2 = "256";
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd2"));

            target.Tier2IPAdd2 = "7.9";
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd2"));

            target.Tier2IPAdd2 = "$&";
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd2"));

            #endregion "Tier2IPAdd2"

            #region "Tier2IPAdd3"

            target.Tier2IPAdd3 = "0";
            Assert.IsNull(target.HasPropertyError("Tier2IPAdd3"));

            target.Tier2IPAdd3 = "255";
            Assert.IsNull(target.HasPropertyError("Tier2IPAdd3"));

            target.Tier2IPAdd3 = null;
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd3"));

            target.Tier2IPAdd3 = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd3"));

            target.Tier2IPAdd3 = "-1";
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd3"));

            target.Tier2IPAdd3 = "256";
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd3"));

            target.Tier2IPAdd3 = "7.9";
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd3"));

            target.Tier2IPAdd3 = "$&";
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd3"));

            #endregion "Tier2IPAdd3"


            #region "MDT"

            // MDTDataEnable is turned on before the Service and MDT address checks. PPPSlip is set
            // true so that, with MDT data on and IsDNP3 false, the PPPSlip rule tested further
            // down has nothing to report during these blocks.
            target.MDTDataEnable = true;

            target.PPPSlip = true;

            // Service address parts follow the same octet rule, 0 through 255.
            target.ServiceAdd0 = "0";
            Assert.IsNull(target.HasPropertyError("ServiceAdd0"));

            target.ServiceAdd0 = "255";
            Assert.IsNull(target.HasPropertyError("ServiceAdd0"));

            target.ServiceAdd0 = null;
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd0"));

            target.ServiceAdd0 = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd0"));

            target.ServiceAdd0 = "-1";
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd0"));

            target.ServiceAdd0 = "256";
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd0"));

            target.ServiceAdd0 = "7.9";
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd0"));

            target.ServiceAdd0 = "$&";
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd0"));
            

            

            target.ServiceAdd1 = "0";
            Assert.IsNull(target.HasPropertyError("ServiceAdd1"));

            target.ServiceAdd1 = "255";
            Assert.IsNull(target.HasPropertyError("ServiceAdd1"));

            target.ServiceAdd1 = null;
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd1"));

            target.ServiceAdd1 = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd1"));

            target.ServiceAdd1 = "-1";
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd1"));

            target.ServiceAdd1 = "256";
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd1"));

            target.ServiceAdd1 = "7.9";
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd1"));
            
            target.ServiceAdd1 = "$&";
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd1"));

            

            

            target.ServiceAdd2 = "0";
            Assert.IsNull(target.HasPropertyError("ServiceAdd2"));

            target.ServiceAdd2 = "255";
            Assert.IsNull(target.HasPropertyError("ServiceAdd2"));

            target.ServiceAdd2 = null;
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd2"));

            target.ServiceAdd2 = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd2"));

            target.ServiceAdd2 = "-1";
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd2"));

            target.ServiceAdd2 = "256";
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd2"));

            target.ServiceAdd2 = "7.9";
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd2"));

            target.ServiceAdd2 = "$&";
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd2"));

            

            target.ServiceAdd3 = "0";
            Assert.IsNull(target.HasPropertyError("ServiceAdd3"));

            target.ServiceAdd3 = "255";
            Assert.IsNull(target.HasPropertyError("ServiceAdd3"));

            target.ServiceAdd3 = null;
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd3"));

            target.ServiceAdd3 = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd3"));

            target.ServiceAdd3 = "-1";
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd3"));

            target.ServiceAdd3 = "256";
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd3"));

            target.ServiceAdd3 = "7.9";
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd3"));

            target.ServiceAdd3 = "$&";
            Assert.IsNotNull(target.HasPropertyError("ServiceAdd3"));

            

            // MDT address parts follow the same octet rule, 0 through 255.
            target.MDTAdd0 = "0";
            Assert.IsNull(target.HasPropertyError("MDTAdd0"));

            target.MDTAdd0 = "255";
            Assert.IsNull(target.HasPropertyError("MDTAdd0"));

            target.MDTAdd0 = null;
            Assert.IsNotNull(target.HasPropertyError("MDTAdd0"));

            target.MDTAdd0 = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("MDTAdd0"));

            target.MDTAdd0 = "-1";
            Assert.IsNotNull(target.HasPropertyError("MDTAdd0"));

            target.MDTAdd0 = "256";
            Assert.IsNotNull(target.HasPropertyError("MDTAdd0"));

            target.MDTAdd0 = "7.9";
            Assert.IsNotNull(target.HasPropertyError("MDTAdd0"));

            target.MDTAdd0 = "$&";
            Assert.IsNotNull(target.HasPropertyError("MDTAdd0"));

            target.MDTAdd1 = "0";
            Assert.IsNull(target.HasPropertyError("MDTAdd1"));

            target.MDTAdd1 = "255";
            Assert.IsNull(target.HasPropertyError("MDTAdd1"));

            target.MDTAdd1 = null;
            Assert.IsNotNull(target.HasPropertyError("MDTAdd1"));

            target.MDTAdd1 = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("MDTAdd1"));

            target.MDTAdd1 = "-1";
            Assert.IsNotNull(target.HasPropertyError("MDTAdd1"));

            target.MDTAdd1 = "256";
            Assert.IsNotNull(target.HasPropertyError("MDTAdd1"));

            target.MDTAdd1 = "7.9";
            Assert.IsNotNull(target.HasPropertyError("MDTAdd1"));

            target.MDTAdd1 = "$&";
            Assert.IsNotNull(target.HasPropertyError("MDTAdd1"));

            
            
            
            
            target.MDTAdd2 = "0";
            Assert.IsNull(target.HasPropertyError("MDTAdd2"));

            target.MDTAdd2 = "255";
            Assert.IsNull(target.HasPropertyError("MDTAdd2"));

            target.MDTAdd2 = null;
            Assert.IsNotNull(target.HasPropertyError("MDTAdd2"));

            target.MDTAdd2 = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("MDTAdd2"));

            target.MDTAdd2 = "-1";
            Assert.IsNotNull(target.HasPropertyError("MDTAdd2"));

            target.MDTAdd2 = "256";
            Assert.IsNotNull(target.HasPropertyError("MDTAdd2"));

            target.MDTAdd2 = "7.9";
            Assert.IsNotNull(target.HasPropertyError("MDTAdd2"));

            target.MDTAdd2 = "$&";
            Assert.IsNotNull(target.HasPropertyError("MDTAdd2"));

            target.MDTAdd3 = "0";
            Assert.IsNull(target.HasPropertyError("MDTAdd3"));

            target.MDTAdd3 = "255";
            Assert.IsNull(target.HasPropertyError("MDTAdd3"));

            target.MDTAdd3 = null;
            Assert.IsNotNull(target.HasPropertyError("MDTAdd3"));

            target.MDTAdd3 = String.Empty;
            Assert.IsNotNull(target.HasPropertyError("MDTAdd3"));

            target.MDTAdd3 = "-1";
            Assert.IsNotNull(target.HasPropertyError("MDTAdd3"));

            target.MDTAdd3 = "256";
            Assert.IsNotNull(target.HasPropertyError("MDTAdd3"));

            target.MDTAdd3 = "7.9";
            Assert.IsNotNull(target.HasPropertyError("MDTAdd3"));

            target.MDTAdd3 = "$&";
            Assert.IsNotNull(target.HasPropertyError("MDTAdd3"));

            #endregion "MDT"

            #region "PPPSlip"
            
            // PPPSlip gives an error only when all three of these hold together: PPPSlip false,
            // IsDNP3 false and MDTDataEnable true. This step sets exactly that case.
            target.PPPSlip = false;
            target.IsDNP3 = false;
            target.MDTDataEnable = true;

            Assert.IsNotNull(target.HasPropertyError("PPPSlip"));

            // Turning PPPSlip on is the first of three ways to clear the error.
            target.PPPSlip = true;

            Assert.IsNull(target.HasPropertyError("PPPSlip"));

            //both cant be false in memory and MDT data is true
            target.PPPSlip = false;
            // The second way: IsDNP3 true while PPPSlip stays false.
            target.IsDNP3 = true;
            Assert.IsNull(target.HasPropertyError("PPPSlip"));

            // This resets the error case and then turns off MDTDataEnable, the third way to clear
            // it.
            target.PPPSlip = false;
            target.IsDNP3 = false;
            target.MDTDataEnable = false;

            //MDT data is turned off, same as valid above
            Assert.IsNull(target.HasPropertyError("PPPSlip"));

            #endregion "PPPSlip"

            #region "DNP3"

            // The radio is switched to RadioID 135 on the same model, and SelectedRadioType comes
            // from the Radios enum name here rather than through the translator as elsewhere.
            ts.ActiveRadioTypeBandSplit.RadioID = 135;
            ts.SelectedRadioType = Radios.XLMobile.ToString();


            target.IsDNP3 = true;
            target.MDTDataEnable = true;
            // Under this radio, IsDNP3 together with MDTDataEnable is an error reported on IsDNP3;
            // RadioChecks shows the same pair giving no error under RadioID 153.
            Assert.IsNotNull(target.HasPropertyError("IsDNP3"));
            target.IsDNP3 = false;
            // Asserting that the result is not non-null checks the same thing as IsNull.
            Assert.IsFalse(target.HasPropertyError("IsDNP3") != null);

            target.IsDNP3 = true;
            target.MDTDataEnable = false;
            // With MDT data off, IsDNP3 alone is accepted under this radio.
            Assert.IsNull(target.HasPropertyError("IsDNP3"));

            #endregion "DNP3"

            #region "IPRadio"

            // Back to the radio this test started with, RadioID 153 and the translated name,
            // before the route checks.
            ts.ActiveRadioTypeBandSplit.RadioID = 153;
            ts.SelectedRadioType = Translator.Translate.Translate("XLMobile").ToString();
            target.IsDNP3 = true;
            target.DynamicDNP3 = false;
            target.DNP3Routes = new ObservableCollection<DNP3Route>();
            // The route rule reports under the name StaticDNP3, which is not a property this test
            // assigns: IsDNP3 true, DynamicDNP3 false and an empty DNP3Routes list together give
            // an error.
            Assert.IsNotNull(target.HasPropertyError("StaticDNP3"));

            target.IsDNP3 = false;
            // IsDNP3 off clears it.
            Assert.IsNull(target.HasPropertyError("StaticDNP3"));

            target.IsDNP3 = true;
            target.DynamicDNP3 = true;
            // DynamicDNP3 on clears it even though the route list is still empty.
            Assert.IsNull(target.HasPropertyError("StaticDNP3"));

            target.IsDNP3 = true;
            target.DynamicDNP3 = false;
            // A non-empty list also clears it; two default-constructed DNP3Route values are enough
            // for the rule here.
            target.DNP3Routes = new ObservableCollection<DNP3Route> { new DNP3Route(), new DNP3Route() };
            Assert.IsNull(target.HasPropertyError("StaticDNP3"));

            #endregion "IPRadio"

        }


        /// <summary>
        /// Checks how HasError and some property errors change when only the radio on the synopsis
        /// changes while the field values stay the same. Each block sets bad values under one
        /// radio, then moves RadioID between 153, 135 and 146, and 129 in places, and asserts the
        /// expected HasError. Several blocks then store a valid value again, so that HasError in
        /// the next block reflects that block's case.
        /// </summary>
        [TestMethod]
        /// <summary>
        /// Tests property error that can be thrown if property value fails radio checks
        /// </summary>
        public void RadioChecks()
        {
            // Setup
            Translator.Translate = new ResxTranslationProvider();
            PersonalityModel personality = new PersonalityModel();
            TempSynopsisModel ts = new TempSynopsisModel();
            personality.PersonalitySynopsisModel = ts;

            // set the radio to not include a gps
            ts.ActiveRadioTypeBandSplit.RadioID = 132;
            // The radio starts at RadioID 132 with the translated name, and the model below is
            // created under that radio.
            ts.SelectedRadioType = Translator.Translate.Translate("XLMobile").ToString();
            DataOptionsModel target = personality.CreateOption<DataOptionsModel>(ViewModelEnum.Data);

            // A freshly created model has no errors under this radio.
            Assert.IsFalse(target.HasError);

            #region "GPSService"

            target.GPSEnabled = true;
            // 400 is already outside the 1 to 255 range that RangeChecks uses for GPSService; with
            // GPS enabled, both the property error and HasError are expected.
            target.GPSService = "400";
            Assert.IsNotNull(target.HasPropertyError("GPSService"));
            Assert.IsTrue(target.HasError);

            // check with radios that allow gps
            ts.ActiveRadioTypeBandSplit.RadioID = 153;
            // Changing only RadioID to 153 is expected to clear HasError, although GPSService
            // still holds 400 and GPS is still enabled, so HasError depends on the current radio
            // and not only on the stored values.
            Assert.IsFalse(target.HasError);
            ts.ActiveRadioTypeBandSplit.RadioID = 129;
            // RadioID 129 brings the error back with the same stored value.
            Assert.IsNotNull(target.HasPropertyError("GPSService"));
            Assert.IsTrue(target.HasError);

            // set back since it keeps the old value, even after the radio is changed.
            ts.ActiveRadioTypeBandSplit.RadioID = 153;
            // The translated name is assigned again together with RadioID 153, so the later blocks
            // start from the same radio pair as the start of RangeChecks.
            ts.SelectedRadioType = Translator.Translate.Translate("XLMobile").ToString();

            #endregion "GPSService"

            #region "IsDNP3"
            
            target.IsDNP3 = true;
            target.MDTDataEnable = true;
            // With RadioID 153, IsDNP3 together with MDTDataEnable gives no IsDNP3 error, unlike
            // the RadioID 135 case in RangeChecks, and HasError stays false while GPSService still
            // holds 400.
            Assert.IsNull(target.HasPropertyError("IsDNP3"));
            Assert.IsFalse(target.HasError);

            ts.ActiveRadioTypeBandSplit.RadioID = 129;
            // RadioID 129 with a name from the Radios enum makes HasError true; the test does not
            // say which field is in error.
            ts.SelectedRadioType = Radios.ID_XG100P_Radio.ToString();
            Assert.IsTrue(target.HasError);
            ts.ActiveRadioTypeBandSplit.RadioID = 146;
            // RadioID 146 with another translated name makes HasError false again, with IsDNP3,
            // MDT data and the GPS values unchanged.
            ts.SelectedRadioType = Translator.Translate.Translate("XLPortable").ToString();
            Assert.IsFalse(target.HasError);
            #endregion "IsDNP3"

            #region "Tier2GPSUDPPort"

            ts.ActiveRadioTypeBandSplit.RadioID = 153;
            // 90000 is above 65535, so under RadioID 153 the Tier2 GPS port is in error;
            // GPSEnabled is still true from the first block.
            target.Tier2GPSUDPPort = "90000";
            Assert.IsNotNull(target.HasPropertyError("Tier2GPSUDPPort"));
            Assert.IsTrue(target.HasError);

            ts.ActiveRadioTypeBandSplit.RadioID = 135;
            // RadioID 135 clears HasError with the same stored value, and RadioID 146 brings it
            // back.
            Assert.IsFalse(target.HasError);

            ts.ActiveRadioTypeBandSplit.RadioID = 146;
            Assert.IsTrue(target.HasError);

            // A valid port is stored again so this error does not feed into HasError in the blocks
            // that follow.
            target.Tier2GPSUDPPort = "200";

            #endregion "Tier2GPSUDPPort"

            #region "VidaProvisioningUdpPort"

            ts.ActiveRadioTypeBandSplit.RadioID = 153;
            // The same pattern for VidaProvisioningUdpPort: 90000 fails under RadioID 153,
            // HasError is false under 135 and true under 146.
            target.VidaProvisioningUdpPort = "90000";
            Assert.IsNotNull(target.HasPropertyError("VidaProvisioningUdpPort"));
            Assert.IsTrue(target.HasError);

            ts.ActiveRadioTypeBandSplit.RadioID = 135;
            Assert.IsFalse(target.HasError);

            ts.ActiveRadioTypeBandSplit.RadioID = 146;
            Assert.IsTrue(target.HasError);

            // A valid value is stored again for the same reason as the Tier2 port above.
            target.VidaProvisioningUdpPort = "200";

            #endregion "VidaProvisioningUdpPort"

            #region "Tier2IPAdd0"

            // Tier2Registration is turned on before the Tier2 address parts are set out of range.
            target.Tier2Registration = true;

            ts.ActiveRadioTypeBandSplit.RadioID = 153;
            // 700 is above 255 in every part, so under RadioID 153 all four parts report an error.
            target.Tier2IPAdd0 = "700";
            target.Tier2IPAdd1 = "700";
            target.Tier2IPAdd2 = "700";
            target.Tier2IPAdd3 = "700";
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd0"));
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd1"));
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd2"));
            Assert.IsNotNull(target.HasPropertyError("Tier2IPAdd3"));
            Assert.IsTrue(target.HasError);

            // HasError follows the radio as in the blocks above: false under RadioID 135 and true
            // under 146, with all four bad parts still stored.
            ts.ActiveRadioTypeBandSplit.RadioID = 135;
            Assert.IsFalse(target.HasError);

            ts.ActiveRadioTypeBandSplit.RadioID = 146;
            Assert.IsTrue(target.HasError);

            // Four in-range parts replace the bad ones, so HasError in the following blocks does
            // not depend on them.
            target.Tier2IPAdd0 = "40";
            target.Tier2IPAdd1 = "45";
            target.Tier2IPAdd2 = "50";
            target.Tier2IPAdd3 = "55";

            #endregion "Tier2IPAdd0"

            #region "PPPSlip"

            // RadioID was left at 146 by the block above and is set back to 153; then the PPPSlip
            // error case is built: PPPSlip and IsDNP3 false with MDT data on.
            ts.ActiveRadioTypeBandSplit.RadioID = 153;
            target.PPPSlip = false;
            target.IsDNP3 = false;
            target.MDTDataEnable = true;

            Assert.IsNotNull(target.HasPropertyError("PPPSlip"));
            Assert.IsTrue(target.HasError);

            // HasError follows the radio again: false under RadioID 135 and true under 146.
            ts.ActiveRadioTypeBandSplit.RadioID = 135;
            Assert.IsFalse(target.HasError);

            ts.ActiveRadioTypeBandSplit.RadioID = 146;
            Assert.IsTrue(target.HasError);

            #endregion "PPPSlip"

            #region "DNP3"
            
            ts.ActiveRadioTypeBandSplit.RadioID = 153;
            // PPPSlip is turned back on first, because the block above left the model in its
            // PPPSlip error case; then the empty static-route case is set.
            target.PPPSlip = true;
            target.IsDNP3 = true;
            target.DynamicDNP3 = false;
            target.DNP3Routes = new ObservableCollection<DNP3Route>();
            // The StaticDNP3 error appears under RadioID 153, the same case as at the end of
            // RangeChecks.
            Assert.IsNotNull(target.HasPropertyError("StaticDNP3"));
            Assert.IsTrue(target.HasError);

            ts.ActiveRadioTypeBandSplit.RadioID = 135;
            // Same pattern as the blocks above: HasError is false under RadioID 135 and true under
            // 146.
            Assert.IsFalse(target.HasError);

            ts.ActiveRadioTypeBandSplit.RadioID = 146;
            Assert.IsTrue(target.HasError);

            #endregion "DNP3"

        }
        #endregion Tests

    }
}
