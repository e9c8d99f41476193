/*
 * Unit tests for the network configuration option model and its Wi‑Fi entry model, checking
 * defaults, protocol switching and validation. Each test sets a resource-backed translator, builds
 * a personality model whose synopsis carries a radio ID, and gets the configuration option through
 * CreateOption. Wi‑Fi entries are made through AddCollections, which appends one entry to the
 * configuration's Wpaitem collection and returns it. HasPropertyError reports one property at a
 * time, and the results depend on the entry's Protocol and on the parent configuration's
 * AdvancedWifi flag.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Utilities;
using RPM2_Model;

namespace RPM2.Tests.Options
{
    /// <summary>
    /// The tests share no fields. Translator.Translate is static state, so every test assigns it
    /// again rather than relying on another test having run first.
    /// </summary>
    [TestClass]
    public class NetworkConfigurationTests
    {
        [TestMethod]
        public void Initialization()
        {
            // The translator is assigned before any model is built, so construction and later
            // validation use this provider.
            Translator.Translate = new ResxTranslationProvider();
            // Built directly, with no personality, the model is expected to hold the same defaults
            // that CreateOption produces below, so both paths are checked against one list.
            NetworkConfigurationModel targetObject = new NetworkConfigurationModel();
            // Both collections start non-null and empty, so entries can be added without a null
            // check.
            Assert.IsNotNull(targetObject.Wpaitem);
            Assert.AreEqual(0, targetObject.Wpaitem.Count);

            Assert.IsNotNull(targetObject.APNOptionsCollection);
            Assert.AreEqual(0, targetObject.APNOptionsCollection.Count);

            Assert.AreEqual("harrisradiodomain", targetObject.Domain);

            Assert.AreEqual("harrisradio", targetObject.ServiceName);
            // Ports are compared as strings, so the model keeps them as text. The protocol and
            // discovery ports share the default 4951.
            Assert.AreEqual("4951", targetObject.ProtocolPort);
            Assert.AreEqual("4951", targetObject.DiscoveryPort);
            Assert.AreEqual("18088", targetObject.NetsaconfigPort);

            // Wi‑Fi, Wi‑Fi suppression and LTE default to on, while LTE always-on and advanced
            // Wi‑Fi default to off.
            Assert.IsTrue(targetObject.WifiMode);
            Assert.IsTrue(targetObject.WifiSuppressMode);
            Assert.IsTrue(targetObject.LteEnabled);
            Assert.IsFalse(targetObject.LteAlwaysOn);
            Assert.AreEqual("Commercial Carrier", targetObject.LteOperator);

            Assert.AreEqual("61010", targetObject.VchDiscoveryConfigPort);
            // The control head pair defaults to 61001 as the minimum and 61006 as the maximum.
            Assert.AreEqual("61001", targetObject.ControlHeadMinPort);
            Assert.AreEqual("61006", targetObject.ControlHeadMaxPort);
            Assert.IsFalse(targetObject.AdvancedWifi);
            Assert.AreEqual("Default (24.5 dBm)", targetObject.LTEMaxPower);
            // "Removable Preferred" is the SIM default both for a model built directly and for
            // RadioID 146. RadioID 153 below expects a different value.
            Assert.AreEqual("Removable Preferred", targetObject.SimSelectOperator);

            // Check the personality calls, RadioID does not have specific defaults
            PersonalityModel model = new PersonalityModel();
            // The option defaults come from the synopsis attached to the personality, so a
            // synopsis is built even though only its RadioID is set.
            TempSynopsisModel synopsis = new TempSynopsisModel();

            synopsis.ActiveRadioTypeBandSplit.RadioID = 146;
            // The synopsis is attached before CreateOption is called, because the defaults it
            // produces depend on this RadioID.
            model.PersonalitySynopsisModel = synopsis;

            // Check a null option
            targetObject = model.GetOption<NetworkConfigurationModel>(ViewModelEnum.NetworkConfiguration);
            // GetOption only looks the option up. Before any CreateOption call it returns null
            // instead of building a new one.
            Assert.IsNull(targetObject);

            // CreateOption builds the option with the synopsis-driven defaults and also registers
            // it in the personality, which the GetOption call after these checks confirms.
            targetObject = model.CreateOption<NetworkConfigurationModel>(ViewModelEnum.NetworkConfiguration);
            Assert.IsNotNull(targetObject);

            Assert.IsNotNull(targetObject.Wpaitem);
            Assert.AreEqual(0, targetObject.Wpaitem.Count);

            Assert.IsNotNull(targetObject.APNOptionsCollection);
            Assert.AreEqual(0, targetObject.APNOptionsCollection.Count);

            Assert.AreEqual("harrisradiodomain", targetObject.Domain);

            Assert.AreEqual("harrisradio", targetObject.ServiceName);
            Assert.AreEqual("4951", targetObject.ProtocolPort);
            Assert.AreEqual("4951", targetObject.DiscoveryPort);
            Assert.AreEqual("18088", targetObject.NetsaconfigPort);

            Assert.IsTrue(targetObject.WifiMode);
            Assert.IsTrue(targetObject.WifiSuppressMode);
            Assert.IsTrue(targetObject.LteEnabled);
            Assert.IsFalse(targetObject.LteAlwaysOn);
            Assert.AreEqual("Commercial Carrier", targetObject.LteOperator);

            Assert.AreEqual("61010", targetObject.VchDiscoveryConfigPort);
            Assert.AreEqual("61001", targetObject.ControlHeadMinPort);
            Assert.AreEqual("61006", targetObject.ControlHeadMaxPort);
            Assert.IsFalse(targetObject.AdvancedWifi);
            Assert.AreEqual("Default (24.5 dBm)", targetObject.LTEMaxPower);
            Assert.AreEqual("Removable Preferred", targetObject.SimSelectOperator);

            // this time, we are no longer null
            targetObject = model.GetOption<NetworkConfigurationModel>(ViewModelEnum.NetworkConfiguration);
            // The option made by CreateOption is now found by GetOption on the same personality.
            Assert.IsNotNull(targetObject);

            // Check the quad-sim condition
            model = new PersonalityModel();
            synopsis = new TempSynopsisModel();

            synopsis.ActiveRadioTypeBandSplit.RadioID = 153;
            model.PersonalitySynopsisModel = synopsis;

            targetObject = model.CreateOption<NetworkConfigurationModel>(ViewModelEnum.NetworkConfiguration);
            Assert.IsNotNull(targetObject);
            // Only the SIM default is expected to change for RadioID 153. The remaining defaults
            // are not rechecked here.
            Assert.AreEqual("SIM 1 (Top)", targetObject.SimSelectOperator);
        }

        [TestMethod]
        public void WPAItemInitialization()
        {
            Translator.Translate = new ResxTranslationProvider();

            // Check the personality calls, RadioID does not have specific defaults
            PersonalityModel model = new PersonalityModel();
            TempSynopsisModel synopsis = new TempSynopsisModel();

            synopsis.ActiveRadioTypeBandSplit.RadioID = 146;
            model.PersonalitySynopsisModel = synopsis;

            NetworkConfigurationModel targetObject = model.CreateOption<NetworkConfigurationModel>(ViewModelEnum.NetworkConfiguration);
            Assert.IsNotNull(targetObject);

            // AddCollections receives the parent configuration and the collection to append to. It
            // returns the new entry as a more general type, so the cast is required. The
            // collection count of 1 confirms the entry was added as well as returned.
            NetworkConfigModel targetWpaObject = (NetworkConfigModel)model.AddCollections<NetworkConfigModel>(targetObject, targetObject.Wpaitem);

            Assert.AreEqual(1, targetObject.Wpaitem.Count);
            // A new entry defaults to WPA with a non-empty SSID and password, and with
            // CurrentLocation priority.
            Assert.AreEqual("harrisradios", targetWpaObject.Ssid);
            Assert.AreEqual("password", targetWpaObject.Pass);
            Assert.AreEqual("WPA", targetWpaObject.Protocol);
            Assert.AreEqual(NetworkSSIDPriorityLevels.CurrentLocation, targetWpaObject.PriorityValue);
            // Under WPA every certificate, key and identity field is empty.
            Assert.AreEqual("", targetWpaObject.CACertName);
            Assert.AreEqual("", targetWpaObject.UserCertName);
            Assert.AreEqual("", targetWpaObject.PrivateKeyName);
            Assert.AreEqual("", targetWpaObject.PrivateKeyPassword);
            Assert.AreEqual("", targetWpaObject.Identity);
        }

        [TestMethod]
        public void WPAItemProtocolChanges()
        {
            Translator.Translate = new ResxTranslationProvider();

            // Check the personality calls, RadioID does not have specific defaults
            PersonalityModel model = new PersonalityModel();
            TempSynopsisModel synopsis = new TempSynopsisModel();

            synopsis.ActiveRadioTypeBandSplit.RadioID = 146;
            model.PersonalitySynopsisModel = synopsis;

            NetworkConfigurationModel targetObject = model.CreateOption<NetworkConfigurationModel>(ViewModelEnum.NetworkConfiguration);
            Assert.IsNotNull(targetObject);

            // Protocol starts as WPA, which gives the baseline for the switches that follow.
            NetworkConfigModel targetWpaObject = (NetworkConfigModel)model.AddCollections<NetworkConfigModel>(targetObject, targetObject.Wpaitem);

            Assert.AreEqual(1, targetObject.Wpaitem.Count);
            Assert.AreEqual("password", targetWpaObject.Pass);
            Assert.AreEqual("WPA", targetWpaObject.Protocol);
            Assert.AreEqual("", targetWpaObject.CACertName);
            Assert.AreEqual("", targetWpaObject.UserCertName);
            Assert.AreEqual("", targetWpaObject.PrivateKeyName);
            Assert.AreEqual("", targetWpaObject.PrivateKeyPassword);
            Assert.AreEqual("", targetWpaObject.Identity);


            // Switching to EAP-TLS hides Pass and fills the certificate and key names with default
            // file names. The key password and identity stay empty.
            targetWpaObject.Protocol = "EAP-TLS";
            Assert.AreEqual("", targetWpaObject.Pass);
            Assert.AreEqual("ca.pem", targetWpaObject.CACertName);
            Assert.AreEqual("user.pem", targetWpaObject.UserCertName);
            Assert.AreEqual("user.prv", targetWpaObject.PrivateKeyName);
            Assert.AreEqual("", targetWpaObject.PrivateKeyPassword);
            Assert.AreEqual("", targetWpaObject.Identity);

            // Custom EAP values are set here so the later switches can show whether they are kept.
            targetWpaObject.CACertName = "Hello";
            targetWpaObject.UserCertName = "Bob";
            targetWpaObject.PrivateKeyName = "Smith";
            targetWpaObject.PrivateKeyPassword = "Something";
            targetWpaObject.Identity = "Test";
            Assert.AreEqual("Hello", targetWpaObject.CACertName);
            Assert.AreEqual("Bob", targetWpaObject.UserCertName);
            Assert.AreEqual("Smith", targetWpaObject.PrivateKeyName);
            Assert.AreEqual("Something", targetWpaObject.PrivateKeyPassword);
            Assert.AreEqual("Test", targetWpaObject.Identity);

            // Going back to WPA shows "password" again although Pass read empty under EAP-TLS. It
            // also blanks every EAP field, so the WPA password is kept apart from what each
            // protocol displays.
            targetWpaObject.Protocol = "WPA";
            Assert.AreEqual("password", targetWpaObject.Pass);
            Assert.AreEqual("", targetWpaObject.CACertName);
            Assert.AreEqual("", targetWpaObject.UserCertName);
            Assert.AreEqual("", targetWpaObject.PrivateKeyName);
            Assert.AreEqual("", targetWpaObject.PrivateKeyPassword);
            Assert.AreEqual("", targetWpaObject.Identity);

            // NONE shows the same fields as WPA: Pass still reads "password" and the EAP fields
            // read empty.
            targetWpaObject.Protocol = "NONE";
            Assert.AreEqual("password", targetWpaObject.Pass);
            Assert.AreEqual("", targetWpaObject.CACertName);
            Assert.AreEqual("", targetWpaObject.UserCertName);
            Assert.AreEqual("", targetWpaObject.PrivateKeyName);
            Assert.AreEqual("", targetWpaObject.PrivateKeyPassword);
            Assert.AreEqual("", targetWpaObject.Identity);

            // Returning to EAP-TLS brings back the custom values instead of the file-name
            // defaults, so values entered under EAP-TLS survive a trip through WPA and NONE.
            targetWpaObject.Protocol = "EAP-TLS";

            Assert.AreEqual("", targetWpaObject.Pass);
            Assert.AreEqual("Hello", targetWpaObject.CACertName);
            Assert.AreEqual("Bob", targetWpaObject.UserCertName);
            Assert.AreEqual("Smith", targetWpaObject.PrivateKeyName);
            Assert.AreEqual("Something", targetWpaObject.PrivateKeyPassword);
            Assert.AreEqual("Test", targetWpaObject.Identity);
        }

        [TestMethod]
        public void WPAItemRangeChecks()
        {
            Translator.Translate = new ResxTranslationProvider();

            // Check the personality calls, RadioID does not have specific defaults
            PersonalityModel model = new PersonalityModel();
            TempSynopsisModel synopsis = new TempSynopsisModel();

            synopsis.ActiveRadioTypeBandSplit.RadioID = 146;
            model.PersonalitySynopsisModel = synopsis;

            NetworkConfigurationModel targetObject = model.CreateOption<NetworkConfigurationModel>(ViewModelEnum.NetworkConfiguration);
            Assert.IsNotNull(targetObject);

            NetworkConfigModel target = (NetworkConfigModel)model.AddCollections<NetworkConfigModel>(targetObject, targetObject.Wpaitem);

            Assert.AreEqual(1, targetObject.Wpaitem.Count);
            // A new entry with its defaults passes validation.
            Assert.IsFalse(target.HasError);

            // Without advanced wifi, EAP-TLS is not allowed
            target.Protocol = "WPA";
            Assert.IsNull(target.HasPropertyError("Protocol"));

            // While the parent's AdvancedWifi is false, EAP-TLS is reported as a Protocol error.
            target.Protocol = "EAP-TLS";
            Assert.IsNotNull(target.HasPropertyError("Protocol"));

            // Turn advanced wifi on
            targetObject.AdvancedWifi = true;
            // Setting the flag on the parent clears the entry's Protocol error without touching
            // the entry's Protocol again.
            Assert.IsNull(target.HasPropertyError("Protocol"));

            Assert.IsNull(target.HasPropertyError("Ssid"));
            target.Ssid = "";
            // An empty or null SSID is reported as an error.
            Assert.IsNotNull(target.HasPropertyError("Ssid"));

            target.Ssid = null;
            Assert.IsNotNull(target.HasPropertyError("Ssid"));

            target.Ssid = "⌡╫∞"; // This is in the "dos character set"
            // Characters outside the accepted set are rejected in the SSID.
            Assert.IsNotNull(target.HasPropertyError("Ssid"));

            target.Ssid = "jalvelin&radios";
            // The ampersand is rejected while letters and digits pass, as the next check shows.
            Assert.IsNotNull(target.HasPropertyError("Ssid"));

            target.Ssid = "jalvelin1radios";
            Assert.IsNull(target.HasPropertyError("Ssid"));

            // Now is WPA, not NONE, not EAP-TLS...
            target.Protocol = "WPA";
            // The default password of 8 characters passes under WPA.
            Assert.IsNull(target.HasPropertyError("Pass"));

            target.Pass = "";
            Assert.IsNotNull(target.HasPropertyError("Pass"));

            // If set to NONE
            target.Protocol = "NONE";
            // Pass is validated only under WPA. NONE and EAP-TLS skip it, even though it was left
            // empty just above.
            Assert.IsNull(target.HasPropertyError("Pass"));

            // We don't check passes in the pass field if EAP is using certs...
            target.Protocol = "EAP-TLS";
            Assert.IsNull(target.HasPropertyError("Pass"));

            // Back to WPA
            target.Protocol = "WPA";
            target.Pass = null;
            // A null Pass is an error under WPA, just as an empty one is.
            Assert.IsNotNull(target.HasPropertyError("Pass"));

            target.Pass = "¬¡á"; // this is dos char set
            Assert.IsNotNull(target.HasPropertyError("Pass"));

            target.Pass = "passwor"; // 7 chars is still too short
            // The accepted length runs from 8 characters (the default "password") to 63. Here 7
            // characters fail, and 64 fail below.
            Assert.IsNotNull(target.HasPropertyError("Pass"));

            target.Pass = "aasd;flkljas;dfjiew;lfkas;dlfji;laksjdf;alksjdf;laksjdf;laksasd"; // 63 characters are OK
            Assert.IsNull(target.HasPropertyError("Pass"));

            target.Pass = "aasd;flkljas;dfjiew;lfkas;dlfji;laksjdf;alksjdf;laksjdf;laksasda"; // 64 characters are NOT OK
            Assert.IsNotNull(target.HasPropertyError("Pass"));

            // Check the certificate checks are also available in EAP-TLS mode ...
            target.Protocol = "EAP-TLS";
            // A null CA certificate name is stored as an empty string and is not an error, so the
            // field is optional. Its characters are still checked.
            target.CACertName = null;
            Assert.IsNull(target.HasPropertyError("CACertName"));
            Assert.AreEqual("", target.CACertName);

            target.CACertName = "¬¡á"; // this is dos char set
            Assert.IsNotNull(target.HasPropertyError("CACertName"));

            target.CACertName = "Hello 1 World";
            Assert.IsNull(target.HasPropertyError("CACertName"));

            // The user certificate name follows the same rules as the CA name: a null value
            // becomes empty and is accepted, while bad characters are rejected.
            target.UserCertName = null;
            Assert.IsNull(target.HasPropertyError("UserCertName"));
            Assert.AreEqual("", target.UserCertName);

            target.UserCertName = "¬¡á"; // this is dos char set
            Assert.IsNotNull(target.HasPropertyError("UserCertName"));

            target.UserCertName = "Hello 1 World";
            Assert.IsNull(target.HasPropertyError("UserCertName"));

            // The private key name is required. A null value is stored as an empty string but is
            // still an error, and so is an explicit empty string.
            target.PrivateKeyName = null;
            Assert.IsNotNull(target.HasPropertyError("PrivateKeyName"));
            Assert.AreEqual("", target.PrivateKeyName);

            target.PrivateKeyName = "";
            Assert.IsNotNull(target.HasPropertyError("PrivateKeyName"));

            target.PrivateKeyName = "¬¡á"; // this is dos char set
            Assert.IsNotNull(target.HasPropertyError("PrivateKeyName"));

            target.PrivateKeyName = "Hello 1 World";
            Assert.IsNull(target.HasPropertyError("PrivateKeyName"));

            // A null key password is stored as an empty string and is accepted. Only null and an
            // ordinary value are tried here.
            target.PrivateKeyPassword = null;
            Assert.IsNull(target.HasPropertyError("PrivateKeyPassword"));
            Assert.AreEqual("", target.PrivateKeyPassword);

            target.PrivateKeyPassword = "Hello 1 World";
            Assert.IsNull(target.HasPropertyError("PrivateKeyPassword"));

            // Identity is optional: a null value becomes an empty string with no error, while
            // characters outside the accepted set are rejected.
            target.Identity = null;
            Assert.IsNull(target.HasPropertyError("Identity"));
            Assert.AreEqual("", target.Identity);

            target.Identity = "¬¡á"; // this is dos char set
            Assert.IsNotNull(target.HasPropertyError("Identity"));

            target.Identity = "Hello 1 World";
            Assert.IsNull(target.HasPropertyError("Identity"));
        }
    }
}
