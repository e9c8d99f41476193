/*
 * Loads personality files and checks licensing. GetModelData converts a .prs file through
 * PMHelper, or checks a .prsx file's version header against the running assembly's file version
 * before loading it. It returns null, with a message box, on any failure. IsLicenseAvailable and
 * AuthenticateDongle query the AAC license manager and the security key dialog, and
 * AuthenticateDongle stores the keys in AACUtility.Instance.SecurityKeys. The constructor assigns
 * the static Translator.Translate provider, so every later Translate call in the program uses it.
 */
using Jalvelin.AAC;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using AACComponent;
using RPM2_RadioOperations;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Jalvelin.PersonalityComparer.ModelComparer;
namespace RPM2_ViewModel
{
    public partial class ModelDataReader : IModelDataReader
    {
        public ModelDataReader()
        {
            // Initialize the Translator
            Translator.Translate = new ResxTranslationProvider();
        }

        public virtual Object GetModelData(string filePath)
        {
            object personalityModel = null;
            Exception error = null;
            try
            {
                // IsFromPersComp stays set while the conversion or load runs and is cleared after
                // it.
                PersonalityDistributor.IsFromPersComp = true;
                // Only the text after the last dot is compared, lower-cased, so File.PRS counts as
                // .prs. A path with no dot makes Substring throw; the catch below reports it and
                // null is returned.
                if (filePath.Substring(filePath.LastIndexOf(".")).ToLower() == ".prs")
                {
                    var helper = new PMHelper();
                    var status = helper.ConvertPRStoPRSX(filePath, false);
                    // A failed conversion leaves the result null, and this method shows no message
                    // for it.
                    if (status == true)
                    {
                        personalityModel = helper.GetPersonalityModel();
                    }
                }
                else
                {
                    // An incompatible version returns null after IsVersionCompatible has already
                    // shown its own message.
                    if (IsVersionCompatible(filePath))
                    {
                        personalityModel = GetPersonalityViewModel(filePath);
                    }
                }
                PersonalityDistributor.IsFromPersComp = false;
            }
            catch (Exception e)
            {
                error = e;
                string msg = error.Message;
                RPMMessageBox.Show("GetModelData threw and exception: " + error.GetType().ToString() + " - " + msg);
            }
            return personalityModel;
        }

        /// <summary>
        /// Opens a .prsx file through PMHelper, like the .prs path above, and returns its
        /// personality model. A file that cannot be opened throws.
        /// </summary>
        private object GetPersonalityViewModel(string filePath)
        {
            var helper = new PMHelper();
            helper.Load(filePath);
            return helper.GetPersonalityModel();
        }

        private IAacLicenseManager licenseManager;
        #region :Common Objects:

        private double version = 0;
        #endregion
        public virtual bool IsLicenseAvailable()
        {
            try
            {
                // The manager is kept in a field. A missing startup license, or any exception
                // while creating the manager, shows the same message and returns false.
                licenseManager = AacClientComponent.aacLicenseMgrFactory.CreateLicenseManager();
                if (licenseManager.IsStartUpLicensePresent == false)
                {
                    RPMMessageBox.Show(Translate.Translate("RPM2LicenseErrorAndPath").ToString());
                    return false;
                }
            }
            catch (Exception)
            {
                RPMMessageBox.Show(Translate.Translate("RPM2LicenseErrorAndPath").ToString());
                return false;
            }
            return true;
        }

        public virtual void AuthenticateDongle()
        {
            var view = new Jalvelin.AAC.AacPCLicenseInfo();
            // ShowDialog blocks until the key dialog closes; only then are its keys copied.
            view.ShowDialog();
            ObservableCollection<AACSecurityKey> securityKeysData = new ObservableCollection<AACSecurityKey>();
            foreach (var key in view.aacSecurityKeyCollection)
            {
                // Each key is copied into an AACSecurityKey, with Value cast to int, and the new
                // collection replaces AACUtility.Instance.SecurityKeys as a whole.
                var aacKey = new AACSecurityKey(key.DongleID, key.Name, (int)key.Value, key.DongleName, key.IsAvailable);
                securityKeysData.Add(aacKey);
            }
            AACUtility.Instance.SecurityKeys = securityKeysData;
        }


        public virtual void InitializeModel(object model)
        {
            // The as cast stores null when the argument is not a PersonalityModel.
            PersonalityDistributor._currentPersModel = model as PersonalityModel;
        }

        public virtual void ShowMessageBox(string msg)
        {
            // The argument is a translation key, not display text.
            RPMMessageBox.Show(Translate.Translate(msg).ToString());
        }

        private bool IsVersionCompatible(string filePath)
        {
            string txt;
            System.Version dataModelVersion;
            bool isCompatible = false;
            FileInfo file = new FileInfo(filePath);
            System.Version rpmversion = System.Version.Parse(FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion);
            dataModelVersion = null;
            string[] array = File.ReadAllLines(filePath);
            string persRelease = null;
            if (array != null)
            {
                // The version is the text after the first colon on the file's fourth line, read
                // only when the file has more than four lines. With fewer lines, dataModelVersion
                // stays null and the Major check below throws, which GetModelData catches.
                if (array.Length > 4)
                {
                    var v = array[3];
                    txt = v.Substring(v.IndexOf(":") + 1);
                    dataModelVersion = System.Version.Parse(txt.Trim().ToString());
                    version = 0.0;
                    int txtBuildNum = 0;
                    int txtMinnorVer = 0;
                    // The version field receives the header as a double. A value with two or more
                    // dots fails TryParse and leaves 0.
                    double.TryParse(txt, out version);
                    txt = txt.Trim();
                    if (txt.Contains("."))
                    {
                        // Example: a header value of 2.5.1 gives txtMinnorVer 2 from the text
                        // before the first dot and txtBuildNum 1 from the text after the last dot,
                        // so persRelease is R2 followed by NumericToAlphabet(2, 1).
                        txtBuildNum = Convert.ToInt16(txt.Substring(txt.LastIndexOf(".") + 1));
                        txtMinnorVer = Convert.ToInt16(txt.Substring(0, txt.IndexOf(".")));
                    }
                    string revsionValue = CommonFunctionalities.NumericToAlphabet(txtMinnorVer, txtBuildNum);
                    persRelease = "R" + txtMinnorVer +revsionValue;
                }
            }
            // Only major numbers are compared. A file with major 3 opens when the application's
            // file version major is 3 or higher; otherwise it is refused with a message naming
            // persRelease.
            if (dataModelVersion.Major <= rpmversion.Major)
            {
                isCompatible = true;
            }
            else
            {
                RPMMessageBox.Show(string.Format(Translate.Translate("VersionNotCompatible").ToString(), file.Name)
                + ". " + string.Format(Translate.Translate("RMP2LatestVersion").ToString(), persRelease));
            }
            return isCompatible;
        }
    }
}
