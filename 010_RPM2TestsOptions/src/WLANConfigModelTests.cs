/*
 * Unit tests for the option model that holds WLAN settings, driven through a PersonalityModel that
 * creates and stores options by ViewModelEnum key. One test checks the defaults of a model built
 * directly and of one made with CreateOption, and that GetOption finds nothing until CreateOption
 * has run. The other test sets properties one at a time and reads HasPropertyError, which gives
 * null for a valid property and non-null for an invalid one. It also checks how SecurityType and
 * AccessMode changes rewrite other fields, including the values filled into the WMM option items.
 */
using System;
using System.Collections.ObjectModel;
using RPM2_Model;
using RPM2_Utilities;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace RPM2.Tests.Options
{
    /// <summary>
    /// The two test methods share no fields, so each builds its own translator, personality and
    /// synopsis and can run alone or in any order.
    /// </summary>
    [TestClass]
    public class WLANConfigModelTests
    {
        /// <summary>
        /// Checks that a directly constructed model and one created through the personality start
        /// from the same defaults, and that the personality stores what CreateOption makes.
        /// </summary>
        [TestMethod]
        public void Initialization()
        {
            // The translation provider is assigned at the start of each test, before any model is
            // built, so neither test depends on the other having run first.
            Translator.Translate = new ResxTranslationProvider();
            PersonalityModel personality = new PersonalityModel();
            TempSynopsisModel tempSynopsisModel = new TempSynopsisModel();
            // The radio ID is set on the synopsis's active radio band split before the synopsis is
            // attached to the personality; the defaults asserted below are expected to be the same
            // regardless.
            tempSynopsisModel.ActiveRadioTypeBandSplit.RadioID = 153;
            personality.PersonalitySynopsisModel = tempSynopsisModel;

            // A bare constructor with no personality attached; the asserts that follow record the
            // model's own starting values.
            WLANConfigModel wlanConfigModel = new WLANConfigModel();

            // Boolean defaults: WLAN off and not enabled at power-up, ShortGI, Greenfield and WMM
            // on, preamble, hidden SSID and WMM power save off.
            Assert.IsFalse(wlanConfigModel.WLanEnabled);
            Assert.IsFalse(wlanConfigModel.WLanPowerUpState);
            Assert.IsTrue(wlanConfigModel.ShortGI);
            Assert.IsTrue(wlanConfigModel.Greenfield);
            Assert.IsFalse(wlanConfigModel.Preamble);
            Assert.IsFalse(wlanConfigModel.HiddenSSID);
            Assert.IsTrue(wlanConfigModel.WmmEnabled);
            Assert.IsFalse(wlanConfigModel.WmmPowerSaveEnabled);
            Assert.AreEqual("Personal", wlanConfigModel.SecurityType);
            Assert.AreEqual("WPA2", wlanConfigModel.SecurityMode);
            // With the default "Personal" security type, all four address parts and the port start
            // empty; the Enterprise case later fills them in.
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusIpAddr0);
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusIpAddr1);
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusIpAddr2);
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusIpAddr3);
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusPort);
            // The passphrase default is a fixed non-empty string, and later asserts show it is
            // kept unchanged when the security type switches.
            Assert.AreEqual("Jalvelin Radio XL200", wlanConfigModel.SecretPassPhrase);
            Assert.AreEqual("CCMP", wlanConfigModel.EncryptionMode);
            Assert.AreEqual("N", wlanConfigModel.AccessMode);
            Assert.AreEqual("Auto", wlanConfigModel.ChannelType);
            // Numeric defaults: five stations and channel 0 while the channel type is "Auto".
            Assert.AreEqual(5, wlanConfigModel.NoOfStations);
            Assert.AreEqual(0, wlanConfigModel.ChannelNumber);
            Assert.AreEqual("JalvelinWifiRouter", wlanConfigModel.SSID);
            Assert.AreEqual("Access Point Configuration 1", wlanConfigModel.AccessPointConfig);
            Assert.AreEqual(WlanCountryCode.USA, wlanConfigModel.SelectedCountrycode);
            // Both WMM collections exist but are empty at construction, so reading Count does not
            // throw; items are only added when the test assigns a collection.
            Assert.AreEqual(0, wlanConfigModel.WmmOptionItems.Count);
            Assert.AreEqual(0, wlanConfigModel.DefaultWmmOptionItems.Count);

            // GetOption only looks up an existing option, so before CreateOption it returns null
            // rather than making one.
            wlanConfigModel = personality.GetOption<WLANConfigModel>(ViewModelEnum.WLANConfiguration);
            Assert.IsNull(wlanConfigModel);
            // CreateOption builds the option and registers it with the personality; the repeated
            // asserts below expect it to start with exactly the same defaults as the bare
            // constructor.
            wlanConfigModel = personality.CreateOption<WLANConfigModel>(ViewModelEnum.WLANConfiguration);
            Assert.IsNotNull(wlanConfigModel);

            Assert.IsFalse(wlanConfigModel.WLanEnabled);
            Assert.IsFalse(wlanConfigModel.WLanPowerUpState);
            Assert.IsTrue(wlanConfigModel.ShortGI);
            Assert.IsTrue(wlanConfigModel.Greenfield);
            Assert.IsFalse(wlanConfigModel.Preamble);
            Assert.IsFalse(wlanConfigModel.HiddenSSID);
            Assert.IsTrue(wlanConfigModel.WmmEnabled);
            Assert.IsFalse(wlanConfigModel.WmmPowerSaveEnabled);
            Assert.AreEqual("Personal", wlanConfigModel.SecurityType);
            Assert.AreEqual("WPA2", wlanConfigModel.SecurityMode);
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusIpAddr0);
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusIpAddr1);
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusIpAddr2);
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusIpAddr3);
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusPort);
            Assert.AreEqual("Jalvelin Radio XL200", wlanConfigModel.SecretPassPhrase);
            Assert.AreEqual("CCMP", wlanConfigModel.EncryptionMode);
            Assert.AreEqual("N", wlanConfigModel.AccessMode);
            Assert.AreEqual("Auto", wlanConfigModel.ChannelType);
            Assert.AreEqual(5, wlanConfigModel.NoOfStations);
            Assert.AreEqual(0, wlanConfigModel.ChannelNumber);
            Assert.AreEqual("JalvelinWifiRouter", wlanConfigModel.SSID);
            Assert.AreEqual("Access Point Configuration 1", wlanConfigModel.AccessPointConfig);
            Assert.AreEqual(WlanCountryCode.USA, wlanConfigModel.SelectedCountrycode);
            Assert.AreEqual(0, wlanConfigModel.WmmOptionItems.Count);
            Assert.AreEqual(0, wlanConfigModel.DefaultWmmOptionItems.Count);

            // After CreateOption the same key now resolves, which shows the created option was
            // kept by the personality.
            wlanConfigModel = personality.GetOption<WLANConfigModel>(ViewModelEnum.WLANConfiguration);
            Assert.IsNotNull(wlanConfigModel);
        }

        /// <summary>
        /// Walks through validation rules and side effects in one sequence; later steps depend on
        /// the state left by earlier ones, so reordering blocks changes what is being tested.
        /// </summary>
        [TestMethod]
        public void RangeChecks()
        {
            Translator.Translate = new ResxTranslationProvider();
            PersonalityModel personality = new PersonalityModel();
            TempSynopsisModel tempSynopsisModel = new TempSynopsisModel();
            personality.PersonalitySynopsisModel = tempSynopsisModel;
            // A different radio ID than in the first test; the asserts here do not depend on it
            // beyond CreateOption succeeding.
            tempSynopsisModel.ActiveRadioTypeBandSplit.RadioID = 135;
            WLANConfigModel wlanConfigModel = personality.CreateOption<WLANConfigModel>(ViewModelEnum.WLANConfiguration);
            Assert.IsNotNull(wlanConfigModel);

            // Switching to "Enterprise" fills the address parts and port with defaults, so the
            // reads below see values without the test having set them.
            wlanConfigModel.SecurityType = "Enterprise";

            // Enterprise defaults asserted: address parts 127, 0, 0, 1 and port 1812, while the
            // passphrase stays as it was.
            Assert.AreEqual("127", wlanConfigModel.RadiusIpAddr0);
            Assert.AreEqual("0", wlanConfigModel.RadiusIpAddr1);
            Assert.AreEqual("0", wlanConfigModel.RadiusIpAddr2);
            Assert.AreEqual("1", wlanConfigModel.RadiusIpAddr3);
            Assert.AreEqual("1812", wlanConfigModel.RadiusPort);
            Assert.AreEqual("Jalvelin Radio XL200", wlanConfigModel.SecretPassPhrase);

            // Leaving Enterprise for "Personal" clears the four address parts and the port to
            // empty, but keeps SecurityMode "WPA2", EncryptionMode "CCMP" and the passphrase.
            wlanConfigModel.SecurityType = "Personal";
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusIpAddr0);
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusIpAddr1);
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusIpAddr2);
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusIpAddr3);
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusPort);
            Assert.AreEqual("WPA2", wlanConfigModel.SecurityMode);
            Assert.AreEqual("CCMP", wlanConfigModel.EncryptionMode);
            Assert.AreEqual("Jalvelin Radio XL200", wlanConfigModel.SecretPassPhrase);

            // "None" clears the same fields and additionally empties SecurityMode.
            wlanConfigModel.SecurityType = "None";
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusIpAddr0);
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusIpAddr1);
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusIpAddr2);
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusIpAddr3);
            Assert.AreEqual(string.Empty, wlanConfigModel.RadiusPort);
            Assert.AreEqual(string.Empty, wlanConfigModel.SecurityMode);

            // Back to Enterprise so that the address validation below is active; the earlier
            // blocks show it does not run under other types.
            wlanConfigModel.SecurityType = "Enterprise";

            // Each address part accepts whole numbers from 0 through 255; both ends are checked to
            // pin the inclusive range.
            wlanConfigModel.RadiusIpAddr0 = "0";
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusIpAddr0"));
            wlanConfigModel.RadiusIpAddr0 = "255";
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusIpAddr0"));
            // Null and empty are both errors while Enterprise is selected, so a cleared field
            // cannot pass.
            wlanConfigModel.RadiusIpAddr0 = null;
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr0"));
            wlanConfigModel.RadiusIpAddr0 = string.Empty;
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr0"));
            // Out of range on either side, -1 and 256, is rejected.
            wlanConfigModel.RadiusIpAddr0 = "-1";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr0"));
            wlanConfigModel.RadiusIpAddr0 = "256";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr0"));
            // "7.9" is rejected, so only integers count, and "$&" shows that non-numeric text is
            // rejected too.
            wlanConfigModel.RadiusIpAddr0 = "7.9";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr0"));
            wlanConfigModel.RadiusIpAddr0 = "$&";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr0"));

            // The second address part follows the same rules as the first: 0 to 255 inclusive, no
            // null, empty, fraction or symbols.
            wlanConfigModel.RadiusIpAddr1 = "0";
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusIpAddr1"));
            wlanConfigModel.RadiusIpAddr1 = "255";
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusIpAddr1"));
            wlanConfigModel.RadiusIpAddr1 = null;
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr1"));
            wlanConfigModel.RadiusIpAddr1 = string.Empty;
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr1"));
            wlanConfigModel.RadiusIpAddr1 = "-1";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr1"));
            wlanConfigModel.RadiusIpAddr1 = "256";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr1"));
            wlanConfigModel.RadiusIpAddr1 = "7.9";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr1"));
            wlanConfigModel.RadiusIpAddr1 = "$&";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr1"));

            // Third address part, same range and rejections.
            wlanConfigModel.RadiusIpAddr2 = "0";
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusIpAddr2"));
            wlanConfigModel.RadiusIpAddr2 = "255";
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusIpAddr2"));
            wlanConfigModel.RadiusIpAddr2 = null;
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr2"));
            wlanConfigModel.RadiusIpAddr2 = string.Empty;
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr2"));
            wlanConfigModel.RadiusIpAddr2 = "-1";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr2"));
            wlanConfigModel.RadiusIpAddr2 = "256";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr2"));
            wlanConfigModel.RadiusIpAddr2 = "7.9";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr2"));
            wlanConfigModel.RadiusIpAddr2 = "$&";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr2"));

            // Fourth address part, same range and rejections.
            wlanConfigModel.RadiusIpAddr3 = "0";
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusIpAddr3"));
            wlanConfigModel.RadiusIpAddr3 = "255";
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusIpAddr3"));
            wlanConfigModel.RadiusIpAddr3 = null;
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr3"));
            wlanConfigModel.RadiusIpAddr3 = string.Empty;
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr3"));
            wlanConfigModel.RadiusIpAddr3 = "-1";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr3"));
            wlanConfigModel.RadiusIpAddr3 = "256";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr3"));
            wlanConfigModel.RadiusIpAddr3 = "7.9";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr3"));
            wlanConfigModel.RadiusIpAddr3 = "$&";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusIpAddr3"));

            // Under "Personal" an invalid value like "$" produces no error for any address part,
            // since the address check applies only to Enterprise.
            wlanConfigModel.SecurityType = "Personal";
            wlanConfigModel.RadiusIpAddr0 = "$";
            wlanConfigModel.RadiusIpAddr1 = "$";
            wlanConfigModel.RadiusIpAddr2 = "$";
            wlanConfigModel.RadiusIpAddr3 = "$";
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusIpAddr0"));
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusIpAddr1"));
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusIpAddr2"));
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusIpAddr3"));

            // Same under "None": the address parts are not validated at all.
            wlanConfigModel.SecurityType = "None";
            wlanConfigModel.RadiusIpAddr0 = "$";
            wlanConfigModel.RadiusIpAddr1 = "$";
            wlanConfigModel.RadiusIpAddr2 = "$";
            wlanConfigModel.RadiusIpAddr3 = "$";
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusIpAddr0"));
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusIpAddr1"));
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusIpAddr2"));
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusIpAddr3"));

            // Enterprise again, so the port rules below apply.
            wlanConfigModel.SecurityType = "Enterprise";

            // The port accepts 0 through 65535 inclusive, the full unsigned 16-bit range.
            wlanConfigModel.RadiusPort = "0";
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusPort"));
            wlanConfigModel.RadiusPort = "65535";
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusPort"));
            // Null, empty and -1 fail, as do 65536 (one past the top), "7.9" and symbols.
            wlanConfigModel.RadiusPort = null;
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusPort"));
            wlanConfigModel.RadiusPort = string.Empty;
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusPort"));
            wlanConfigModel.RadiusPort = "-1";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusPort"));
            wlanConfigModel.RadiusPort = "65536";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusPort"));
            wlanConfigModel.RadiusPort = "7.9";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusPort"));
            wlanConfigModel.RadiusPort = "$&";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("RadiusPort"));

            // Under Personal and None an invalid port like "%" raises no error, matching the
            // address parts.
            wlanConfigModel.SecurityType = "Personal";
            wlanConfigModel.RadiusPort = "%";
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusPort"));

            wlanConfigModel.SecurityType = "None";
            wlanConfigModel.RadiusPort = "%";
            Assert.IsNull(wlanConfigModel.HasPropertyError("RadiusPort"));

            // Enterprise is selected so the passphrase is validated against its length and
            // character rules.
            wlanConfigModel.SecurityType = "Enterprise";

            // An 8-character value passes, so 8 is the minimum accepted length.
            wlanConfigModel.SecretPassPhrase = "TestMin8";
            Assert.IsNull(wlanConfigModel.HasPropertyError("SecretPassPhrase"));
            // This value is 64 characters and passes; the next line adds one character, making 65,
            // and fails, so 64 is the maximum.
            wlanConfigModel.SecretPassPhrase = "ThisIsLengthCheckFor'SecretPassPhrase'PropertyEnsureIt'sMaxFor64";
            Assert.IsNull(wlanConfigModel.HasPropertyError("SecretPassPhrase"));
            wlanConfigModel.SecretPassPhrase = "ThisIsLengthCheckFor'SecretPassPhrase'PropertyEnsureIt'sMaxFor64*";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("SecretPassPhrase"));
            // Seven characters fails, one below the minimum; null and empty fail as well.
            wlanConfigModel.SecretPassPhrase = "TestOut";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("SecretPassPhrase"));
            wlanConfigModel.SecretPassPhrase = null;
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("SecretPassPhrase"));
            wlanConfigModel.SecretPassPhrase = string.Empty;
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("SecretPassPhrase"));
            // The value is 13 characters long, within the length range, yet fails, so the
            // rejection comes from the non-ASCII é rather than the length.
            wlanConfigModel.SecretPassPhrase = "félicitations";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("SecretPassPhrase"));
            // With "None" the same passphrase is accepted, so passphrase validation depends on the
            // security type.
            wlanConfigModel.SecurityType = "None";
            wlanConfigModel.SecretPassPhrase = "félicitations";
            Assert.IsNull(wlanConfigModel.HasPropertyError("SecretPassPhrase"));

            // SSID is checked while the type is still "None", so its rules do not depend on the
            // security type: any plain text passes, null or empty fails.
            wlanConfigModel.SSID = "TestSSIDValue";
            Assert.IsNull(wlanConfigModel.HasPropertyError("SSID"));
            wlanConfigModel.SSID = null;
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("SSID"));
            wlanConfigModel.SSID = string.Empty;
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("SSID"));
            // A non-ASCII letter and the & character are each enough to make the SSID invalid.
            wlanConfigModel.SSID = "félicitations";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("SSID"));
            wlanConfigModel.SSID = "Test&value";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("SSID"));

            // Under Enterprise, "WPA" as SecurityMode is an error, as are null and empty.
            wlanConfigModel.SecurityType = "Enterprise";
            wlanConfigModel.SecurityMode = "WPA";
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("SecurityMode"));
            wlanConfigModel.SecurityMode = null;
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("SecurityMode"));
            wlanConfigModel.SecurityMode = string.Empty;
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("SecurityMode"));

            // Under "None" an empty SecurityMode is valid, matching the empty value that switching
            // to None sets.
            wlanConfigModel.SecurityType = "None";
            wlanConfigModel.SecurityMode = string.Empty;
            Assert.IsNull(wlanConfigModel.HasPropertyError("SecurityMode"));

            // Sets AccessMode before the channel fields because ChannelType and ChannelNumber are
            // validated against the current access mode.
            wlanConfigModel.AccessMode = "M";
            wlanConfigModel.ChannelType = "Manual";
            // With access mode "M" and a manual channel type, channel 16 is an error on
            // ChannelNumber, while ChannelType itself is valid.
            wlanConfigModel.ChannelNumber = 16;
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("ChannelNumber"));
            Assert.IsNull(wlanConfigModel.HasPropertyError("ChannelType"));
            // Switching the type to "Auto-5GHz" removes the channel number error but makes
            // ChannelType invalid for access mode "M".
            wlanConfigModel.ChannelType = "Auto-5GHz";
            Assert.IsNull(wlanConfigModel.HasPropertyError("ChannelNumber"));
            Assert.IsNotNull(wlanConfigModel.HasPropertyError("ChannelType"));
            // Changing AccessMode to "N" re-checks both fields; "Auto-5GHz" is valid there and
            // channel 16 no longer errors.
            wlanConfigModel.AccessMode = "N";
            Assert.IsNull(wlanConfigModel.HasPropertyError("ChannelNumber"));
            Assert.IsNull(wlanConfigModel.HasPropertyError("ChannelType"));

            // Two items for the same category: index 0 is a normal item with arbitrary numbers,
            // index 1 is the default item whose fields hold "Default".
            ObservableCollection<ChildDataElementModel> wmmOpts = new ObservableCollection<ChildDataElementModel>
                {
                    new WMMOptionsModel { IsDefaultWMMOptions = false, AcOption = "AC_BK", CwMax = "10", CwMin = "12", Aifsn = "13", Acm = "14", TxOpLimit = "1" },
                    new WMMOptionsModel { IsDefaultWMMOptions = true, AcOption = "AC_BK", CwMax = "Default", CwMin = "Default", Aifsn = "Default", Acm = "Default", TxOpLimit = "Default" }
                };
            // The collection is replaced whole; the casts below depend on both items being
            // WMMOptionsModel and on this order.
            wlanConfigModel.WmmOptionItems = wmmOpts;

            // AccessMode is already "N", yet assigning it again makes the model recompute the WMM
            // items, so the test uses it as a refresh trigger.
            wlanConfigModel.AccessMode = "N";
            // Index 1 is the default item and index 0 the one whose fields get rewritten; both
            // casts rely on the order given above.
            WMMOptionsModel defaultWmmOpt = (WMMOptionsModel)wlanConfigModel.WmmOptionItems[1];
            WMMOptionsModel wmmOpt = (WMMOptionsModel)wlanConfigModel.WmmOptionItems[0];
            // With the default item still holding "Default", the normal item's starting numbers
            // are replaced by fixed values for AC_BK under "N": 4, 4, 7, 0, 0.
            Assert.AreEqual("4", wmmOpt.CwMax);
            Assert.AreEqual("4", wmmOpt.CwMin);
            Assert.AreEqual("7", wmmOpt.Aifsn);
            Assert.AreEqual("0", wmmOpt.Acm);
            Assert.AreEqual("0", wmmOpt.TxOpLimit);
            // Both items are moved to the same category before the refresh, so the normal item and
            // the default item describe the same category when the values are recomputed.
            wmmOpt.AcOption = "AC_BE";
            defaultWmmOpt.AcOption = "AC_BE";
            // For AC_BE under "N" the expected values are 10, 4, 3, 0, 0; each category has its
            // own set.
            wlanConfigModel.AccessMode = "N";
            Assert.AreEqual("10", wmmOpt.CwMax);
            Assert.AreEqual("4", wmmOpt.CwMin);
            Assert.AreEqual("3", wmmOpt.Aifsn);
            Assert.AreEqual("0", wmmOpt.Acm);
            Assert.AreEqual("0", wmmOpt.TxOpLimit);
            // AC_VI under "N" is the first case here with a non-zero TxOpLimit, 94.
            wmmOpt.AcOption = "AC_VI";
            defaultWmmOpt.AcOption = "AC_VI";
            wlanConfigModel.AccessMode = "N";
            Assert.AreEqual("4", wmmOpt.CwMax);
            Assert.AreEqual("3", wmmOpt.CwMin);
            Assert.AreEqual("2", wmmOpt.Aifsn);
            Assert.AreEqual("0", wmmOpt.Acm);
            Assert.AreEqual("94", wmmOpt.TxOpLimit);
            // AC_VO under "N": 3, 2, 2, 0 and a TxOpLimit of 47.
            wmmOpt.AcOption = "AC_VO";
            defaultWmmOpt.AcOption = "AC_VO";
            wlanConfigModel.AccessMode = "N";
            Assert.AreEqual("3", wmmOpt.CwMax);
            Assert.AreEqual("2", wmmOpt.CwMin);
            Assert.AreEqual("2", wmmOpt.Aifsn);
            Assert.AreEqual("0", wmmOpt.Acm);
            Assert.AreEqual("47", wmmOpt.TxOpLimit);
            wmmOpt.AcOption = "AC_BK";
            defaultWmmOpt.AcOption = "AC_BK";
            // Access mode "B" uses a different table: AC_BK becomes 10, 5, 7, 0, 0 instead of the
            // 4, 4, 7, 0, 0 seen under "N".
            wlanConfigModel.AccessMode = "B";
            Assert.AreEqual("10", wmmOpt.CwMax);
            Assert.AreEqual("5", wmmOpt.CwMin);
            Assert.AreEqual("7", wmmOpt.Aifsn);
            Assert.AreEqual("0", wmmOpt.Acm);
            Assert.AreEqual("0", wmmOpt.TxOpLimit);
            // AC_BE under "B": 7, 5, 3, 0, 0, compared with 10, 4, 3, 0, 0 under "N".
            wmmOpt.AcOption = "AC_BE";
            defaultWmmOpt.AcOption = "AC_BE";
            wlanConfigModel.AccessMode = "B";
            Assert.AreEqual("7", wmmOpt.CwMax);
            Assert.AreEqual("5", wmmOpt.CwMin);
            Assert.AreEqual("3", wmmOpt.Aifsn);
            Assert.AreEqual("0", wmmOpt.Acm);
            Assert.AreEqual("0", wmmOpt.TxOpLimit);
            // AC_VI under "B" gives a TxOpLimit of 188, against 94 under "N".
            wmmOpt.AcOption = "AC_VI";
            defaultWmmOpt.AcOption = "AC_VI";
            wlanConfigModel.AccessMode = "B";
            Assert.AreEqual("5", wmmOpt.CwMax);
            Assert.AreEqual("4", wmmOpt.CwMin);
            Assert.AreEqual("2", wmmOpt.Aifsn);
            Assert.AreEqual("0", wmmOpt.Acm);
            Assert.AreEqual("188", wmmOpt.TxOpLimit);
            // AC_VO under "B" gives a TxOpLimit of 102, against 47 under "N".
            wmmOpt.AcOption = "AC_VO";
            defaultWmmOpt.AcOption = "AC_VO";
            wlanConfigModel.AccessMode = "B";
            Assert.AreEqual("4", wmmOpt.CwMax);
            Assert.AreEqual("3", wmmOpt.CwMin);
            Assert.AreEqual("2", wmmOpt.Aifsn);
            Assert.AreEqual("0", wmmOpt.Acm);
            Assert.AreEqual("102", wmmOpt.TxOpLimit);
            // The default item now holds real numbers instead of "Default"; from here on the
            // refreshes are expected to give the normal item these numbers.
            defaultWmmOpt.CwMax = "4";
            defaultWmmOpt.CwMin = "3";
            defaultWmmOpt.Aifsn = "2";
            defaultWmmOpt.Acm = "1";
            defaultWmmOpt.TxOpLimit = "0";
            // After the refresh the normal item matches the default item, 4, 3, 2, 1, 0, instead
            // of the AC_VO table values.
            wlanConfigModel.AccessMode = "N";
            Assert.AreEqual("4", wmmOpt.CwMax);
            Assert.AreEqual("3", wmmOpt.CwMin);
            Assert.AreEqual("2", wmmOpt.Aifsn);
            Assert.AreEqual("1", wmmOpt.Acm);
            Assert.AreEqual("0", wmmOpt.TxOpLimit);
            // Changing the category no longer changes the result: AC_BE under "N" also copies 4,
            // 3, 2, 1, 0 from the default item.
            wmmOpt.AcOption = "AC_BE";
            defaultWmmOpt.AcOption = "AC_BE";
            wlanConfigModel.AccessMode = "N";
            Assert.AreEqual("4", wmmOpt.CwMax);
            Assert.AreEqual("3", wmmOpt.CwMin);
            Assert.AreEqual("2", wmmOpt.Aifsn);
            Assert.AreEqual("1", wmmOpt.Acm);
            Assert.AreEqual("0", wmmOpt.TxOpLimit);
            // AC_VI under "N" gives the same copied values, not the 94 TxOpLimit from the table.
            wmmOpt.AcOption = "AC_VI";
            defaultWmmOpt.AcOption = "AC_VI";
            wlanConfigModel.AccessMode = "N";
            Assert.AreEqual("4", wmmOpt.CwMax);
            Assert.AreEqual("3", wmmOpt.CwMin);
            Assert.AreEqual("2", wmmOpt.Aifsn);
            Assert.AreEqual("1", wmmOpt.Acm);
            Assert.AreEqual("0", wmmOpt.TxOpLimit);
            // AC_VO under "N" likewise keeps the default item's numbers.
            wmmOpt.AcOption = "AC_VO";
            defaultWmmOpt.AcOption = "AC_VO";
            wlanConfigModel.AccessMode = "N";
            Assert.AreEqual("4", wmmOpt.CwMax);
            Assert.AreEqual("3", wmmOpt.CwMin);
            Assert.AreEqual("2", wmmOpt.Aifsn);
            Assert.AreEqual("1", wmmOpt.Acm);
            Assert.AreEqual("0", wmmOpt.TxOpLimit);
            wmmOpt.AcOption = "AC_BK";
            defaultWmmOpt.AcOption = "AC_BK";
            // Under "B" the default item's numbers still win, so neither access mode nor category
            // alters the outcome once the default item has numbers.
            wlanConfigModel.AccessMode = "B";
            Assert.AreEqual("4", wmmOpt.CwMax);
            Assert.AreEqual("3", wmmOpt.CwMin);
            Assert.AreEqual("2", wmmOpt.Aifsn);
            Assert.AreEqual("1", wmmOpt.Acm);
            Assert.AreEqual("0", wmmOpt.TxOpLimit);
            // AC_BE under "B" gives 4, 3, 2, 1, 0 again.
            wmmOpt.AcOption = "AC_BE";
            defaultWmmOpt.AcOption = "AC_BE";
            wlanConfigModel.AccessMode = "B";
            Assert.AreEqual("4", wmmOpt.CwMax);
            Assert.AreEqual("3", wmmOpt.CwMin);
            Assert.AreEqual("2", wmmOpt.Aifsn);
            Assert.AreEqual("1", wmmOpt.Acm);
            Assert.AreEqual("0", wmmOpt.TxOpLimit);
            // AC_VI under "B" also copies the default item, not the table's 188.
            wmmOpt.AcOption = "AC_VI";
            defaultWmmOpt.AcOption = "AC_VI";
            wlanConfigModel.AccessMode = "B";
            Assert.AreEqual("4", wmmOpt.CwMax);
            Assert.AreEqual("3", wmmOpt.CwMin);
            Assert.AreEqual("2", wmmOpt.Aifsn);
            Assert.AreEqual("1", wmmOpt.Acm);
            Assert.AreEqual("0", wmmOpt.TxOpLimit);
            wmmOpt.AcOption = "AC_VO";
            defaultWmmOpt.AcOption = "AC_VO";
            wlanConfigModel.AccessMode = "B";
            Assert.AreEqual("4", wmmOpt.CwMax);
            Assert.AreEqual("3", wmmOpt.CwMin);
            Assert.AreEqual("2", wmmOpt.Aifsn);
            Assert.AreEqual("1", wmmOpt.Acm);
            Assert.AreEqual("0", wmmOpt.TxOpLimit);
        }
    }
}
