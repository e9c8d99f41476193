/*
 * Loads a .prsx personality file into a PersonalityModel and PersonalityViewModel pair. It answers
 * queries about the loaded systems and license fields, applies override values to the model's
 * OverrideViewModel, and writes the model back through YAMLPersSerializer. Load checks the path
 * and the extension, then OpenPersonality builds the error panel, one shared event aggregator, the
 * model and the view models, and deserializes the file into them. Most public members read
 * _personalityModel or _personalityViewModel and throw until that has happened. The wide
 * SetOverrides overloads store lists and GStar values in fields, and the five-argument overload
 * reads those fields, so its result depends on what earlier calls left there. The read wrappers
 * raise _isPMReadInitiated around a nested read and then copy readErrorMsg out to the caller.
 */
namespace RPM2_ViewModel
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Globalization;
   using System.IO;
   using System.Text.RegularExpressions;
   using Caliburn.Micro;
   using Jalvelin.AAC;
   using RPM2_Model;
   using RPM2_RadioOperations;
   using RPM2_Utilities;
   using RPM2_Utilities.Properties;

   /// <summary>
   /// PersonalityManager Helper class
   /// </summary>
   public partial class PMHelper : IDisposable
   {
      /// <summary>
      /// Path to the Personality File
      /// </summary>
      private string _persFilePath;

      /// <summary>
      /// Personality View Model
      /// </summary>
      private PersonalityViewModel _personalityViewModel;

      /// <summary>
      /// Personality Model
      /// </summary>
      private PersonalityModel _personalityModel;

      /// <summary>
      /// Instance of YAML Persistence Class
      /// </summary>
      private YAMLPersSerializer _yserializer;

      /// <summary>
      /// Personality File Details
      /// </summary>
      private PersFileInfo _persInfo = new PersFileInfo();

      /// <summary>
      /// Resource
      /// </summary>
      private ResxTranslationProvider _resxTranslationProvider;

      /// <summary>
      /// Error message returned from the read operations
      /// </summary>
      private string readErrorMsg;

      /// <summary>
      /// Is Extended GStar
      /// </summary>
      private bool _isGStarExtended;

      /// <summary>
      /// GStar ID
      /// </summary>
      private string _gStarId;

      /// <summary>
      /// BeOn override list
      /// </summary>
      private List<string> _strBeonList;

      /// <summary>
      /// EDACS override list
      /// </summary>
      private List<string> _strEdacsList;

      /// <summary>
      /// EDACS IP override list
      /// </summary>
      private List<string> _strEdacsIpList;

      /// <summary>
      /// Secure keys
      /// </summary>
      private System.Collections.Generic.Dictionary<string, int> _secKeys = new System.Collections.Generic.Dictionary<string, int>();

      /// <summary>
      /// Invokes or corner case for reading
      /// </summary>
      private bool _isPMReadInitiated;

      /// <summary>
      /// Gets or sets PersFilePath - Path to the Personality File
      /// </summary>
      public string PersFilePath
      {
         // Returns the path last stored by the constructor, this setter or Load; setting it does
         // not load or validate anything.
         get { return this._persFilePath; }
         // Load overwrites this value with its own argument, so a path set here is only read by
         // code that runs before the next Load.
         set { this._persFilePath = value; }
      }

      /// <summary>
      /// Gets the SecKeys for this personality
      /// </summary>
      public System.Collections.Generic.Dictionary<string, int> SecKeys
      {
         // Hands out the live dictionary held in the field, so changes the caller makes to it are
         // seen by this helper.
         get
         {
            return this._secKeys;
         }

         // Replaces the dictionary outright; Init also swaps in a new empty one on every
         // construction.
         set
         {
            this._secKeys = value;
         }
      }

      /// <summary>
      /// variable to store the active radioID associated with the personality
      /// </summary>
      private int radioId = 0;

      /// <summary>
      /// Initializes a new instance of the PMHelper class
      /// </summary>
      /// <param name="persFilePath">Personality File Path</param>
      public PMHelper(string persFilePath)
      {
         // Init runs first because it clears _persFilePath to empty; in the other order the path
         // passed in would be wiped.
         this.Init();
         // Only stores the path; nothing is opened until Load is called, so queries made before
         // then throw because the models are still null.
         this._persFilePath = persFilePath;
      }

      /// <summary>
      /// initializes a new instance of the <see cref="PMHelper"/> class.
      /// Default Constructor
      /// </summary>
      public PMHelper()
      {
         // Leaves _persFilePath empty, so Load must be given a full path before any personality
         // query can succeed.
         this.Init();
      }

      /// <summary>
      /// Check the License Information 
      /// </summary>
      /// <param name="isLockout">is Lock out</param>
      /// <param name="isOverrideAllowed">is Override Allowed</param>
      /// <param name="strLicenseID">LicenseID</param>
      /// <param name="strESN">ESN</param>
      /// <param name="licenseType">license type</param>
      /// <returns>true/false</returns>
      public bool CheckLicInfoInFile(ref bool isLockout, ref bool isOverrideAllowed, ref string strLicenseID, ref string strESN, ref int licenseType)
      {
         // The value returned stays false on every path that returns; the license data reaches the
         // caller through the ref parameters instead.
         bool res = false;
         try
         {
            // The view model exists only after a successful OpenPersonality; without it the method
            // throws and leaves the ref parameters untouched.
            PersonalityViewModel viewModel = this._personalityViewModel;
            if (viewModel == null)
            {
               throw new Exception("Personality is not Loaded Properly. No P25 networks available.");
            }

            if (true)
            {
               res = false;
               strESN = viewModel.ESN;
               isLockout = this._personalityViewModel.PersonalityLockOut;
               isOverrideAllowed = this._personalityViewModel.AllowOverrides;
               int type = this._personalityViewModel.LicenseType;
               licenseType = type;
               // LicenseType chooses which identifier is reported: 0 takes LicenseProgId, and any
               // other value, for example 1 or 2, takes LicenseId. The raw type is also copied out
               // through licenseType.
               if (type == 0)
               {
                  strLicenseID = this._personalityViewModel.LicenseProgId;
               }
               else
               {
                  strLicenseID = this._personalityViewModel.LicenseId;
               }
            }
         }
         catch (Exception ex)
         {
            // The exception is passed back up to the caller after this call; the ref parameters
            // may already hold partial values at that point.
            this.GetErrorMessage(ex, "CheckForAllP25NetworkInFile Method");
            throw ex;
         }

         return res;
      }

      /// <summary>
      /// Get the System Details
      /// </summary>
      /// <param name="strSysList">List of System Names</param>
      /// <param name="sysType">System Type</param>
      /// <returns>Operation Result Number</returns>
      public int GetSystemDetails(ref List<string> strSysList, SystemType sysType)
      {
         // A null list asks for a count of systems of the chosen type. A non-null list is appended
         // with system names, and the result is 1 when at least one such system exists and 0
         // otherwise. For example, CONVENTIONAL with three ConvSystemModel entries returns 3 for a
         // null list, or appends three names and returns 1 for an empty list.
         int opResult;
         switch (sysType)
         {
            // SystemType.TRUNKED reads EDACSSystemModel entries, while SystemType.Trunked further
            // down reads P25TrunkSystemModel entries; the two members differ only by letter case.
            case SystemType.TRUNKED:
               if (strSysList == null)
               {
                  opResult = this.GetEdacsSystemsCount();
               }
               else
               {
                  opResult = this.GetEdacsSystemDetails(ref strSysList) == true ? 1 : 0;
               }

               break;
            case SystemType.CONVENTIONAL:
               if (strSysList == null)
               {
                  opResult = this.GetConventionalSystemsCount();
               }
               else
               {
                  opResult = this.GetConventionalSystemDetails(ref strSysList) == true ? 1 : 0;
               }

               break;
            // P25TRKSYS and P25Group have no branch of their own and fall into a throw, so callers
            // must use SystemType.Trunked to reach the P25TrunkSystemModel entries.
            case SystemType.P25TRKSYS:
            case SystemType.P25Group:
               throw new Exception("System not Supported Passed to get the System Details.");
            case SystemType.P25CONVSYS:
               if (strSysList == null)
               {
                  opResult = this.GetP25ConventionalSystemsCount();
               }
               else
               {
                  opResult = this.GetP25ConventionalSystemDetails(ref strSysList) == true ? 1 : 0;
               }

               break;
            // EASYS maps to the EDACSIPSystemModel count and name helpers.
            case SystemType.EASYS:
               if (strSysList == null)
               {
                  opResult = this.GetEdacsIpSystemsCount();
               }
               else
               {
                  opResult = this.GetEdacsIpSystemDetails(ref strSysList) == true ? 1 : 0;
               }

               break;
            case SystemType.Trunked:
               if (strSysList == null)
               {
                  opResult = this.GetTrunkSystemsCount();
               }
               else
               {
                  opResult = this.GetTrunkSystemDetails(ref strSysList) == true ? 1 : 0;
               }

               break;
            // BEONSYS maps to the BeOnSystemModel count and name helpers.
            case SystemType.BEONSYS:
               if (strSysList == null)
               {
                  opResult = this.GetBeOnSystemsCount();
               }
               else
               {
                  opResult = this.GetBeOnSystemDetails(ref strSysList) == true ? 1 : 0;
               }

               break;
            // Every enum value not listed above ends in an exception, so there is no silent zero
            // result.
            default:
               throw new Exception("Invalid Parameter passed to get the System Details.");
         }

         return opResult;
      }

      /// <summary>
      /// Get Personality Name in File
      /// </summary>
      /// <param name="persName">Personality Name</param>
      /// <returns>result</returns>
      public bool GetPersNameInFile(ref string persName)
      {
         // The name returned is the one OpenPersonality set from the file name without its
         // extension, unless later code changed it.
         PersonalityViewModel viewModel = this._personalityViewModel;
         if (viewModel == null)
         {
            throw new Exception("Personality is not Loaded Properly. No P25 networks available.");
         }

         persName = viewModel.Name;
         return true;
      }

      /// <summary>
      /// get the PersonalityViewModel
      /// </summary>
      /// <returns>PersonalityViewModel</returns>
      public PersonalityViewModel GetPersonalityViewModel()
      {
         // Throws rather than returning null, so callers can use the result without a null check.
         PersonalityViewModel viewModel = this._personalityViewModel;
         if (viewModel == null)
         {
            throw new Exception("Personality is not Loaded Properly.");
         }

         return viewModel;
      }

      /// <summary>
      /// get the personality model
      /// </summary>
      /// <returns>personality model object</returns>
      public PersonalityModel GetPersonalityModel()
      {
         // Same guard as GetPersonalityViewModel, but it reads the model field, which
         // DeSerializePersonality replaces with the deserialized object.
         PersonalityModel model = this._personalityModel;
         if (model == null)
         {
            // The missing model is written to the log first, so the failure is recorded even if
            // the caller swallows the exception.
            Logger.Log(RPMLogType.Error, "PMHelper::GetPersonalityModel()", "Personality Model Not Loaded!");
            throw new Exception("Personality Model is not Loaded Properly.");
         }

         return model;
      }

      /// <summary>
      /// Update the Personality Name with the new name
      /// </summary>
      /// <param name="path">file path</param>
      /// <param name="newName">new file name</param>
      /// <returns>True if save success.</returns>
      public bool UpdatePersNameInFile(string path, string newName)
      {
         // Load throws instead of returning false, so a bad path or a failed open ends in the
         // catch block below, not in a false result.
         bool result = false;
         try
         {
            // Load replaces the current model and view model with the contents of the given file,
            // discarding any personality loaded before.
            if (this.Load(path))
            {
               PersonalityModel persModel = this._personalityModel;
               if (persModel != null)
               {
                  // The new name is stored in the model that gets serialized.
                  // SaveCurrentPersonality builds the file name from the view model's Name, which
                  // still holds the old file name. For example, path C:\p\Fleet.prsx with newName
                  // North is written back to C:\p\Fleet.prsx, with North as the name inside the
                  // file.
                  persModel.Name = newName;
                  // Only the directory is passed on, because SaveCurrentPersonality appends the
                  // file name and the .prsx extension itself.
                  string savePath = Path.GetDirectoryName(path);

                  result = this.SaveCurrentPersonality(savePath);
               }
            }
         }
         catch (Exception ex)
         {
            this.GetErrorMessage(ex, "UpdatePersNameInFile Method");
            throw ex;
         }

         return result;
      }

      /// <summary>
      /// Checks to test the License of the Machine. Only Conventional
      /// </summary>
      /// <returns>Returns true if Only Conventional License exists</returns>
      public bool IsConventionalOnly()
      {
         // Delegates directly to the AACUtility singleton; any exception reaches the caller
         // unchanged.
         return AACUtility.Instance.IsConventionalOnly();
      }

      /// <summary>
      /// Check the License only for Conventional Support
      /// </summary>
      /// <param name="licenceID">Licence ID</param>
      /// <returns>True - Only Conventional License</returns>
      public bool IsLicenseConventionalOnly(string licenceID)
      {
         try
         {
            // Any exception from the license client is logged and turned into false, so a license
            // lookup failure looks the same as a license that is not conventional-only.
            return AacClientComponent.Instance.IsLicenseConventionalOnly(licenceID);
         }
         catch (Exception ex)
         {
            RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, Resources.ExceptionLicense);
            return false;
         }
      }

      /// <summary>
      /// Check the License only for Write Access Support
      /// </summary>
      /// <param name="license">License to check</param>
      /// <param name="licType">Type of the license</param>
      /// <returns>True - License exists</returns>
      public unsafe bool IsWriteOnlyLicenseExists(char* license, int licType)
      {
         // The raw char pointer is passed through unchanged; the caller must keep the memory it
         // points to valid for the whole call.
         return AACUtility.Instance.IsWriteOnlyLicenseExists(license, licType);
      }

      /// <summary>
      /// Check Start Up License for the radio
      /// </summary>
      /// <returns>returns true/false</returns>
      public bool CheckForStartUpLicense()
      {
         // The conditional returns the same boolean it tests.
         return AACUtility.Instance.CheckForStartUpLicense() ? true : false;
      }

      /// <summary>
      /// Check for the License
      /// </summary>
      /// <param name="strLicenseID">LicenseID</param>
      /// <returns>true if license exists</returns>
      public bool DecrementWritePersonality(string strLicenseID)
      {
         // Any exception is logged and mapped to false, so a false result can mean no licenses, a
         // refused decrement, or a failure.
         try
         {
            bool res = false;
            AacClientComponent clientIns = AacClientComponent.Instance;
            // The decrement is attempted only when the client reports licenses are available;
            // otherwise false is returned without calling it.
            if (clientIns.IsLicensesAvailable())
            {
               res = clientIns.DecrementWritePersonality(strLicenseID);
            }

            return res;
         }
         catch (Exception ex)
         {
            this.GetErrorMessage(ex, "DecrementWritePersonality Method");
            RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, Resources.ExceptionLicense);
            return false;
         }
      }

      /// <summary>
      /// Load the given File as the current Personality. This method is to support BSP Tools.
      /// </summary>
      /// <param name="strPersFullPath">Personality File Name with Full Physical Path</param>
      /// <returns>True if Load Success</returns>
      public bool Load(string strPersFullPath)
      {
         // The field is set before validation because ValidatePath and the later steps read it. A
         // failed Load still leaves this new path in place.
         this._persFilePath = strPersFullPath;

         // Three checks run in order: path shape, then extension, then the actual open. Each
         // failure throws its own message, so Load never returns false.
         if (!this.ValidatePath())
         {
            throw new Exception("Personality Path Validation Failed.");
         }

         // Only a .prsx extension is accepted, compared without regard to letter case.
         if (!this.ValidatePersonalityFile())
         {
            throw new Exception("Personality File Validation Failed. Invalid Personality File");
         }

         // OpenPersonality returns false when deserialization fails or the error panel reports any
         // system, set, option, zone or list error; both cases become this exception.
         if (!this.OpenPersonality())
         {
            throw new Exception("Personality File Open Failed. Invalid Personality File");
         }

         return true;
      }

      /// <summary>
      /// Set the Overrides
      /// </summary>
      /// <param name="strConvList">Conventional System List</param>
      /// <param name="strP25ConvList">P25 Conventional System List</param>
      /// <param name="strP25TrunkList">P25 Trunk System List</param>
      /// <param name="strEdacsList">Edacs System List</param>
      /// <param name="strEdacsIpList">Edacs IP System List</param>
      /// <param name="strMiscIndvRSI">RSI (Radio Serial Number - 14 Digits)</param>
      /// <param name="strMiscRadioIpAddr">Radio IP Address (x.x.x.x)</param>
      /// <param name="strGStarID">GStar ID</param>
      /// <param name="bIsExtendedGStar">Is Extended GStar</param>
      /// <param name="strBeonList">List of BeOn override values</param>
      /// <returns>true/false</returns>
      public bool SetOverrides(List<string> strConvList, List<string> strP25ConvList, List<string> strP25TrunkList, List<string> strEdacsList, List<string> strEdacsIpList, string strMiscIndvRSI, string strMiscRadioIpAddr, string strGStarID, bool bIsExtendedGStar, List<string> strBeonList)
      {
         try
         {
            // The BeOn list is kept in a field because only the five-argument overload at the end
            // of the chain applies it. It stays set afterwards, so later calls through narrower
            // overloads reuse it.
            this._strBeonList = strBeonList;
            return this.SetOverrides(strConvList, strP25ConvList, strP25TrunkList, strEdacsList, strEdacsIpList, strMiscIndvRSI, strMiscRadioIpAddr, strGStarID, bIsExtendedGStar);
         }
         catch (Exception ex)
         {
            this.GetErrorMessage(ex, "SetOverrides(OverRides) Method");
            throw ex;
         }
      }

      /// <summary>
      /// Set the Overrides
      /// </summary>
      /// <param name="strConvList">Conventional System List</param>
      /// <param name="strP25ConvList">P25 Conventional System List</param>
      /// <param name="strP25TrunkList">P25 Trunk System List</param>
      /// <param name="strEdacsList">Edacs System List</param>
      /// <param name="strEdacsIpList">Edacs IP System List</param>
      /// <param name="strMiscIndvRSI">RSI (Radio Serial Number - 14 Digits)</param>
      /// <param name="strMiscRadioIpAddr">Radio IP Address (x.x.x.x)</param>
      /// <param name="strGStarID">GStar ID</param>
      /// <param name="bIsExtendedGStar">Is Extended GStar</param>
      /// <returns>true/false</returns>
      public bool SetOverrides(List<string> strConvList, List<string> strP25ConvList, List<string> strP25TrunkList, List<string> strEdacsList, List<string> strEdacsIpList, string strMiscIndvRSI, string strMiscRadioIpAddr, string strGStarID, bool bIsExtendedGStar)
      {
         try
         {
            // The GStar values are stored for the five-argument overload, which writes them only
            // when the override model already has standard or extended GStar enabled.
            this._isGStarExtended = bIsExtendedGStar;
            this._gStarId = strGStarID;
            this._strEdacsList = strEdacsList;
            this._strEdacsIpList = strEdacsIpList;
            return this.SetOverrides(strConvList, strP25ConvList, strP25TrunkList, strMiscIndvRSI, strMiscRadioIpAddr);
         }
         catch (Exception ex)
         {
            this.GetErrorMessage(ex, "SetOverrides(OverRides) Method");
            throw ex;
         }
      }

      /// <summary>
      /// Set the Overrides
      /// </summary>
      /// <param name="ovr">instance of Override Model</param>
      /// <returns>true/false</returns>
      public bool SetOverrides(OverRides ovr)
      {
         try
         {
            // A null override object returns false instead of throwing.
            if (ovr == null)
            {
               return false;
            }

            // The argument types (list, five strings, list, two strings) bind to the overload that
            // writes one value per type and applies it to all systems, not to the per-system list
            // overloads.
            return this.SetOverrides(ovr.BeOnHomeUnitIDList, ovr.ConvMDCID, ovr.EdacsLID, ovr.EdacsIpLID, ovr.P25ConvMDCID, ovr.P25ConvUnitID, ovr.P25TrunkUnitIDList, ovr.MiscIndvRSI, ovr.MiscRadioIpAddr);
         }
         catch (Exception ex)
         {
            this.GetErrorMessage(ex, "SetOverrides(OverRides) Method");
            throw ex;
         }
      }

      /// <summary>
      /// Set the Overrides
      /// </summary>
      /// <param name="strConvList">Conventional System List</param>
      /// <param name="strP25ConvList">P25 Conventional System List</param>
      /// <param name="strP25TrunkList">P25 Trunk System List</param>
      /// <param name="strEdacsList">Edacs System List</param>
      /// <param name="strEdacsIpList">Edacs IP System List</param>
      /// <param name="strMiscIndvRSI">RSI (Radio Serial Number - 14 Digits)</param>
      /// <param name="strMiscRadioIpAddr">Radio IP Address (x.x.x.x)</param>
      /// <returns>true/false</returns>
      public bool SetOverrides(List<string> strConvList, List<string> strP25ConvList, List<string> strP25TrunkList, List<string> strEdacsList, List<string> strEdacsIpList, string strMiscIndvRSI, string strMiscRadioIpAddr)
      {
         // This overload replaces the two EDACS lists but leaves _gStarId, _isGStarExtended and
         // _strBeonList as earlier calls or Init left them.
         try
         {
            this._strEdacsList = strEdacsList;
            this._strEdacsIpList = strEdacsIpList;
            return this.SetOverrides(strConvList, strP25ConvList, strP25TrunkList, strMiscIndvRSI, strMiscRadioIpAddr);
         }
         catch (Exception ex)
         {
            this.GetErrorMessage(ex, "SetOverrides(OverRides) Method");
            throw ex;
         }
      }

      /// <summary>
      /// Set the Overrides
      /// </summary>
      /// <param name="strConvList">Conventional System List</param>
      /// <param name="strP25ConvList">P25 Conventional System List</param>
      /// <param name="strP25TrunkList">P25 Trunk System List</param>
      /// <param name="strMiscIndvRSI">RSI (Radio Serial Number - 14 Digits)</param>
      /// <param name="strMiscRadioIpAddr">Radio IP Address (x.x.x.x)</param>
      /// <returns>true/false</returns>
      public bool SetOverrides(List<string> strConvList, List<string> strP25ConvList, List<string> strP25TrunkList, string strMiscIndvRSI, string strMiscRadioIpAddr)
      {
         try
         {
            // Without a loaded model this returns false instead of throwing, unlike most queries
            // in this class.
            if (this._personalityModel == null)
            {
               return false;
            }

            string[] arrRadioIP = strMiscRadioIpAddr.Split(Convert.ToChar("."));
            if (arrRadioIP.Length != 4)
            {
               throw new Exception("Radio IP address is in invalid Format. Valid Value Ex: 192.168.1.1");
            }

            // The override model is created and filled on first use, so systems can be looked up
            // by name below.
            if (this._personalityModel.OverridePersonality == null)
            {
               this._personalityModel.OverridePersonality = new OverrideViewModel();
               (this._personalityModel.OverridePersonality as OverrideViewModel).FillSystemsData();
            }

            OverrideViewModel overRidePers = this._personalityModel.OverridePersonality as OverrideViewModel;
            // An existing override model with an empty SystemListDictionary is filled again before
            // the per-system loops read it.
            if (overRidePers.SystemListDictionary.Count <= 0)
            {
               overRidePers.FillSystemsData();
            }

            // Each conventional entry is comma-separated with at least three fields, and extra
            // fields are ignored. For example, Main,1,1A2B targets system Main and carries MDCID
            // 1A2B.
            if (strConvList != null && strConvList.Count > 0)
            {
               foreach (string systemOver in strConvList)
               {
                  string[] arrConvOver = systemOver.Split(Convert.ToChar(","));
                  if (arrConvOver.Length < 3)
                  {
                     throw new Exception("Conventional System Override is not in proper format.");
                  }

                  string systemName = arrConvOver[0];
                  string onlyMDCID = arrConvOver[1];
                  string convMDCID = arrConvOver[2];
                  // An empty MDCID skips the hex check. IsHexaDecimalString also accepts an empty
                  // string, so empty values would pass either way.
                  if (!string.IsNullOrEmpty(convMDCID))
                  {
                     if (!this.IsHexaDecimalString(convMDCID))
                     {
                        throw new Exception("Invalid Hexa-Decimal value provided for Conventional MDCID");
                     }
                  }

                  // System names match without regard to letter case. After the first match that
                  // gets a value, the loop stops searching.
                  foreach (OverrideLID systemData in overRidePers.ConvSystemsData)
                  {
                     if (systemData.SystemName.Equals(systemName, StringComparison.OrdinalIgnoreCase))
                     {
                        //--++ Valid Checks and No Exception
                        if (!overRidePers.ValidateConvMDCID(overRidePers))
                        {
                           // The MDCID is written only when ValidateConvMDCID returns false for
                           // the whole override model. A true result leaves this system unchanged,
                           // and the search continues through the remaining systems.
                           systemData.MDCID = convMDCID;
                           break;
                        }
                     }
                  }
               }
            }

            // P25 conventional entries need five fields: name, two fields that are parsed but not
            // applied, the MDCID at index 3 and the unit ID at index 4. For example,
            // Site,a,b,0A,123 gives MDCID 0A and unit ID 123.
            if (strP25ConvList != null && strP25ConvList.Count > 0)
            {
               foreach (string systemOver in strP25ConvList)
               {
                  string[] arrP25ConvOver = systemOver.Split(Convert.ToChar(","));
                  if (arrP25ConvOver.Length < 5)
                  {
                     throw new Exception("P25Conventional System Override is not in proper format.");
                  }

                  string systemName = arrP25ConvOver[0];
                  string onlyTg = arrP25ConvOver[1];
                  string onlyDt = arrP25ConvOver[2];
                  string mdcID = arrP25ConvOver[3];
                  string unitID = arrP25ConvOver[4];
                  if (!string.IsNullOrEmpty(mdcID))
                  {
                     if (!this.IsHexaDecimalString(mdcID))
                     {
                        throw new Exception("Invalid Hexa-Decimal value provided for P25 Conventional MDCID");
                     }
                  }

                  foreach (OverrideLID systemData in overRidePers.P25ConvSystemsData)
                  {
                     if (systemData.SystemName.Equals(systemName, StringComparison.OrdinalIgnoreCase))
                     {
                        // The unit ID is validated and written before the MDCID is validated. If
                        // the MDCID check then throws, the new unit ID is already stored on the
                        // system.
                        if (!overRidePers.ValidateP25ConvUnitID(overRidePers))
                        {
                           systemData.UnitID = unitID;

                           if (!overRidePers.ValidateP25ConvMDCID(overRidePers))
                           {
                              systemData.MDCID = mdcID;
                              break;
                           }
                           else
                           {
                              throw new Exception("P25Conventional System Override MDCID is Invalid.");
                           }
                        }
                        else
                        {
                           throw new Exception("P25Conventional System Override UnitID is Invalid.");
                        }
                     }
                  }
               }
            }

            // P25 trunk entries need six fields, each trimmed of spaces; only the name and index 3
            // are applied. For example, " North , a, b, 1001, c, d" sets unit ID 1001 on North.
            if (strP25TrunkList != null && strP25TrunkList.Count > 0)
            {
               foreach (string systemOver in strP25TrunkList)
               {
                  string[] arrP25TrunkOver = systemOver.Split(Convert.ToChar(","));
                  if (arrP25TrunkOver.Length < 6)
                  {
                     throw new Exception("P25Trunked System Override is not in proper format.");
                  }

                  string systemName = arrP25TrunkOver[0].Trim();
                  string onlyTgFrag = arrP25TrunkOver[1].Trim();
                  string onlyDtFrag = arrP25TrunkOver[2].Trim();
                  string strP25TrunkUnitID = arrP25TrunkOver[3].Trim();
                  string onlyDgid = arrP25TrunkOver[4].Trim();
                  string onlySim = arrP25TrunkOver[5].Trim();

                  foreach (OverrideLID systemData in overRidePers.P25TrunkSystemsData)
                  {
                     if (systemData.SystemName.Equals(systemName, StringComparison.OrdinalIgnoreCase))
                     {
                        // When the validator reports a problem, the matching system keeps its old
                        // unit ID. Either way the search ends at the first name match.
                        if (overRidePers.ValidateP25TrunkUnitID(overRidePers))
                        {
                           break;
                        }

                        systemData.P25TrunkUnitID = strP25TrunkUnitID;
                        break;
                     }
                  }
               }
            }

            // EDACS entries need three fields: name, a field that is parsed but not applied, and
            // the LID at index 2, which is written when ValidateEdacsLID returns false.
            if (this._strEdacsList != null && this._strEdacsList.Count > 0)
            {
               foreach (string systemOver in this._strEdacsList)
               {
                  string[] arrEdacsOver = systemOver.Split(Convert.ToChar(","));
                  if (arrEdacsOver.Length < 3)
                  {
                     throw new Exception("EDACS Override is not in proper format.");
                  }

                  string systemName = arrEdacsOver[0];
                  string esn = arrEdacsOver[1];
                  string edacsLid = arrEdacsOver[2];

                  foreach (OverrideLID systemData in overRidePers.EdacsSystemsData)
                  {
                     if (systemData.SystemName.Equals(systemName, StringComparison.OrdinalIgnoreCase))
                     {
                        //--++ Valid Checks and No Exception
                        if (overRidePers.ValidateEdacsLID(overRidePers))
                        {
                           break;
                        }

                        systemData.EdacsLID = edacsLid;
                        break;
                     }
                  }
               }
            }

            // EDACS IP entries use the same three-field layout, with the LID at index 2 checked by
            // ValidateEdacsIpLID.
            if (this._strEdacsIpList != null && this._strEdacsIpList.Count > 0)
            {
               foreach (string systemOver in this._strEdacsIpList)
               {
                  string[] arrEdacsIpOver = systemOver.Split(Convert.ToChar(","));
                  if (arrEdacsIpOver.Length < 3)
                  {
                     throw new Exception("EDACS IP Override is not in proper format.");
                  }

                  string systemName = arrEdacsIpOver[0];
                  string esn = arrEdacsIpOver[1];
                  string edacsIpLid = arrEdacsIpOver[2];

                  foreach (OverrideLID systemData in overRidePers.EdacsIpSystemsData)
                  {
                     if (systemData.SystemName.Equals(systemName, StringComparison.OrdinalIgnoreCase))
                     {
                        //--++ Valid Checks and No Exception
                        if (overRidePers.ValidateEdacsIpLID(overRidePers))
                        {
                           break;
                        }

                        systemData.EdacsIpLID = edacsIpLid;
                        break;
                     }
                  }
               }
            }

            if (this._strEdacsList != null && this._strEdacsList.Count > 0)
            {
               foreach (string systemOver in this._strEdacsList)
               {
                  string[] arrEdacsOver = systemOver.Split(Convert.ToChar(","));
                  if (arrEdacsOver.Length < 3)
                  {
                     throw new Exception("EDACS Override is not in proper format.");
                  }

                  string systemName = arrEdacsOver[0];
                  string esn = arrEdacsOver[1];
                  string edacsLid = arrEdacsOver[2];

                  foreach (OverrideLID systemData in overRidePers.EdacsSystemsData)
                  {
                     if (systemData.SystemName.Equals(systemName, StringComparison.OrdinalIgnoreCase))
                     {
                        //--++ Valid Checks and No Exception
                        if (overRidePers.ValidateEdacsLID(overRidePers))
                        {
                           break;
                        }

                        systemData.EdacsLID = edacsLid;
                        break;
                     }
                  }
               }
            }

            if (this._strEdacsIpList != null && this._strEdacsIpList.Count > 0)
            {
               foreach (string systemOver in this._strEdacsIpList)
               {
                  string[] arrEdacsIpOver = systemOver.Split(Convert.ToChar(","));
                  if (arrEdacsIpOver.Length < 3)
                  {
                     throw new Exception("EDACS IP Override is not in proper format.");
                  }

                  string systemName = arrEdacsIpOver[0];
                  string esn = arrEdacsIpOver[1];
                  string edacsIpLid = arrEdacsIpOver[2];

                  foreach (OverrideLID systemData in overRidePers.EdacsIpSystemsData)
                  {
                     if (systemData.SystemName.Equals(systemName, StringComparison.OrdinalIgnoreCase))
                     {
                        //--++ Valid Checks and No Exception
                        if (overRidePers.ValidateEdacsIpLID(overRidePers))
                        {
                           break;
                        }

                        systemData.EdacsIpLID = edacsIpLid;
                        break;
                     }
                  }
               }
            }

            // BeOn entries need three fields, and only index 2 is stored, as BeOnHomeUnitID. For
            // example, Alpha,x,500 sets 500 on Alpha.
            if (this._strBeonList != null && this._strBeonList.Count > 0)
            {
               foreach (string systemOver in this._strBeonList)
               {
                  string[] arrBeOnOver = systemOver.Split(Convert.ToChar(","));
                  if (arrBeOnOver.Length < 3)
                  {
                     throw new Exception("BEON Override is not in proper format.");
                  }

                  string systemName = arrBeOnOver[0];
                  string mdcid = arrBeOnOver[1];
                  string unitid = arrBeOnOver[2];

                  foreach (OverrideLID systemData in overRidePers.BeOnSystemsData)
                  {
                     if (systemData.SystemName.Equals(systemName, StringComparison.OrdinalIgnoreCase))
                     {
                        //--++ Valid Checks and No Exception
                        if (overRidePers.ValidateBeOnHomeUnitID(overRidePers))
                        {
                           break;
                        }

                        systemData.BeOnHomeUnitID = unitid;
                        break;
                     }
                  }
               }
            }

            // The individual RSI is applied only when the override model enables it and a value is
            // supplied; IndivRSIApplyToAll then copies it out.
            if (overRidePers.IsEnableIndividualRSI && !string.IsNullOrEmpty(strMiscIndvRSI))
            {
               overRidePers.IndividualRSI = strMiscIndvRSI;
               overRidePers.IndivRSIApplyToAll(overRidePers);
            }

            if (arrRadioIP != null && arrRadioIP.Length == 4)
            {
               overRidePers.IPAddr0 = arrRadioIP[0];
               overRidePers.IPAddr1 = arrRadioIP[1];
               overRidePers.IPAddr2 = arrRadioIP[2];
               overRidePers.IPAddr3 = arrRadioIP[3];
            }

            // The stored GStar ID and extended flag are written only when the override model
            // already has standard or extended GStar set; otherwise _gStarId is not used.
            if (overRidePers.IsStandardGStar || overRidePers.IsExtendedGStar)
            {
               overRidePers.GStarID = this._gStarId;
               overRidePers.IsExtendedGStar = this._isGStarExtended;
            }

            // If any of the RSI, IP address or GStar validators returns true, the whole override
            // model is set to null before throwing. This discards the per-system values written
            // above, and the next call builds a fresh override model.
            bool overValid = overRidePers.ValidateMiscRSI(overRidePers) || overRidePers.ValidateMiscIpAddr(overRidePers) || overRidePers.ValidateGstarid(overRidePers) ? true : false;
            if (overValid)
            {
               this._personalityModel.OverridePersonality = null;
               throw new Exception("Invalid Override Data Supplied");
            }

            return true;
         }
         catch (Exception ex)
         {
            this.GetErrorMessage(ex, "SetOverrides Method");
            throw ex;
         }
      }

      /// <summary>
      /// Set the Overrides
      /// </summary>
      /// <param name="strBeOnHomeUnitID">BeOn Home Unit ID</param>
      /// <param name="strConvMDCID">Conventional MDC ID</param>
      /// <param name="strEdacsID">EDACS ID</param>
      /// <param name="strEdacsIPID">EDACS IP ID</param>
      /// <param name="strP25ConvMDCID">P25 Conventional MDC ID</param>
      /// <param name="strP25ConvUnitID">P25 Conventional Unit ID</param>
      /// <param name="strP25TrunkUnitID">P25 Trunk Unit ID</param>
      /// <param name="strMiscIndvRSI">Individual RSI</param>
      /// <param name="strMiscRadioIpAddr">Radio X.X.X.X IP Address</param>
      /// <returns>true/false</returns>
      public bool SetOverrides(List<string> strBeOnHomeUnitID, string strConvMDCID, string strEdacsID, string strEdacsIPID, string strP25ConvMDCID, string strP25ConvUnitID, List<string> strP25TrunkUnitID, string strMiscIndvRSI, string strMiscRadioIpAddr)
      {
         try
         {
            // This overload reports bad input by writing to the console and returning false.
            // Exceptions come only from unexpected failures, which the catch block passes back up.
            if (this._personalityModel == null)
            {
               return false;
            }

            // Each of the four hex IDs is checked only when it is non-empty. The first failure
            // returns false before the override model is created or touched.
            if (!string.IsNullOrEmpty(strConvMDCID))
            {
               if (!this.IsHexaDecimalString(strConvMDCID))
               {
                  Console.WriteLine("Invalid Hexa-Decimal value provided for Conventional MDCID");
                  return false;
               }
            }

            if (!string.IsNullOrEmpty(strEdacsID))
            {
               if (!this.IsHexaDecimalString(strEdacsID))
               {
                  Console.WriteLine("Invalid Hexa-Decimal value provided for EDACS ID");
                  return false;
               }
            }

            if (!string.IsNullOrEmpty(strEdacsIPID))
            {
               if (!this.IsHexaDecimalString(strEdacsIPID))
               {
                  Console.WriteLine("Invalid Hexa-Decimal value provided for EDACSIP ID");
                  return false;
               }
            }

            if (!string.IsNullOrEmpty(strP25ConvMDCID))
            {
               if (!this.IsHexaDecimalString(strP25ConvMDCID))
               {
                  Console.WriteLine("Invalid Hexa-Decimal value provided for P25 Conventional MDCID");
                  return false;
               }
            }

            // Same four-part rule for the radio IP as in the list-based overload, but a wrong part
            // count returns false here instead of throwing.
            string[] arrRadioIP = strMiscRadioIpAddr.Split(Convert.ToChar("."));
            if (arrRadioIP.Length != 4)
            {
               Console.WriteLine("Radio IP address is in invalid Format. Valid Value Ex: 192.168.1.1");
               return false;
            }

            if (this._personalityModel.OverridePersonality == null)
            {
               this._personalityModel.OverridePersonality = new OverrideViewModel();
               (this._personalityModel.OverridePersonality as OverrideViewModel).FillSystemsData();
            }

            OverrideViewModel overRidePers = this._personalityModel.OverridePersonality as OverrideViewModel;
            if (overRidePers.SystemListDictionary.Count <= 0)
            {
               overRidePers.FillSystemsData();
            }

            // Single values are stored on the override model, and the ApplyToAll calls below then
            // copy each one to every system of the matching type.
            overRidePers.ConvMDCID = strConvMDCID;
            overRidePers.EdacsLID = strEdacsID;
            overRidePers.EdacsIpLID = strEdacsIPID;
            overRidePers.P25ConvMDCID = strP25ConvMDCID;
            overRidePers.P25ConvUnitID = strP25ConvUnitID;

            if (overRidePers.IsEnableIndividualRSI && !string.IsNullOrEmpty(strMiscIndvRSI))
            {
               overRidePers.IndividualRSI = strMiscIndvRSI;
               overRidePers.IndivRSIApplyToAll(overRidePers);
            }

            overRidePers.ConvMDCIDApplyToAll(overRidePers);
            overRidePers.EdacsLIDApplyToAll(overRidePers);
            overRidePers.EdacsIpLIDApplyToAll(overRidePers);
            overRidePers.P25ConvMDCIDApplyToAll(overRidePers);
            overRidePers.P25ConvUnitIdApplyToAll(overRidePers);
            // Only the first element of each list is used. An empty list throws
            // ArgumentOutOfRangeException and a null list throws NullReferenceException, and both
            // reach the catch block.
            overRidePers.P25TrunkUnitID = strP25TrunkUnitID[0];
            overRidePers.P25TrunkUnitIdApplyToAll(overRidePers);

            overRidePers.BeOnHomeUnitID = strBeOnHomeUnitID[0];

            overRidePers.BeOnHomeUnitIdApplyToAll(overRidePers);

            if (arrRadioIP != null && arrRadioIP.Length == 4)
            {
               overRidePers.IPAddr0 = arrRadioIP[0];
               overRidePers.IPAddr1 = arrRadioIP[1];
               overRidePers.IPAddr2 = arrRadioIP[2];
               overRidePers.IPAddr3 = arrRadioIP[3];
            }

            // If any of the nine validators returns true, the override model is set to null and
            // the method returns false, so none of the values written above survive.
            bool overValid = overRidePers.ValidateConvMDCID(overRidePers) || overRidePers.ValidateEdacsIpLID(overRidePers) || overRidePers.ValidateEdacsLID(overRidePers) || overRidePers.ValidateP25ConvMDCID(overRidePers) || overRidePers.ValidateP25ConvUnitID(overRidePers) || overRidePers.ValidateP25TrunkUnitID(overRidePers) || overRidePers.ValidateBeOnHomeUnitID(overRidePers) || overRidePers.ValidateMiscRSI(overRidePers) || overRidePers.ValidateMiscIpAddr(overRidePers) ? true : false;
            if (overValid)
            {
               this._personalityModel.OverridePersonality = null;
               Console.WriteLine("Invalid Override Data Supplied");
               return false;
            }
         }
         catch (Exception ex)
         {
            this.GetErrorMessage(ex, "SetOverrides Method");
            throw ex;
         }

         // Reached only when every validator passed or when no model was loaded, which already
         // returned false earlier.
         return true;
      }

      /// <summary>
      /// Get Error Message for an Exception
      /// </summary>
      /// <param name="e">Exception object</param>
      /// <param name="message">message to be prefixed</param>
      /// <returns>error message</returns>
      public string GetErrorMessage(Exception e, string message)
      {
         // Builds a multi-line text from the caller's label, the message, the inner exception and
         // the stack trace. A null InnerException concatenates as an empty string.
         return "Error in " + message + "\n" + e.Message + "\n" + "Inner Exception :" + "\n" + e.InnerException + "\n" + "Stack Trace : " + "\n" + e.StackTrace;
      }

      /// <summary>
      /// Display the Error Message for an Exception
      /// </summary>
      /// <param name="e">Exception object</param>
      /// <param name="message">message to be prefixed</param>
      public void DisplayErrorMessage(Exception e, string message)
      {
         // Shows the same text in a modal message box with a single OK button.
         RPMMessageBox.Show(this.GetErrorMessage(e, message), "Exception in Conversion", System.Windows.MessageBoxButton.OK);
      }

      /// <summary>
      /// Convert a PRS File to PRSX
      /// </summary>
      /// <param name="prsFilePath">PRS File Path</param>
      /// <returns>Success (True) or Failure (False)</returns>
      public bool ConvertPRStoPRSX(string prsFilePath)
      {
         // Forwards with the flag set to true.
         return this.ConvertPRStoPRSX(prsFilePath, true);
      }

      /// <summary>
      /// Get Personality Model from the XML Content
      /// </summary>
      /// <param name="xmlContent">XML Content</param>
      /// <param name="persPath">Path to prsx to be saved</param>
      /// <param name="errMsg">error message</param>
      /// <param name="xlRadioId">radio ID</param>
      /// <returns>success or failure</returns>
      public bool GetPersFromMissionPlanXML(string xmlContent, string persPath, ref string errMsg, int xlRadioId)
      {
         // The flag and radioId are set before the nested read so that read can see them. There is
         // no try/finally, so if the read throws, the flag stays true and errMsg is not assigned.
         this._isPMReadInitiated = true;
         this.radioId = xlRadioId;
         bool xmlRes = this.GetPersFromMissionPlanXML(xmlContent, persPath);
         this._isPMReadInitiated = false;
         // errMsg receives whatever readErrorMsg holds after the nested read. Init empties it, but
         // later calls do not, so it can carry text from an earlier read.
         errMsg = this.readErrorMsg;
         return xmlRes;
      }

      /// <summary>
      /// Get Personality Model from the XML Content
      /// </summary>
      /// <param name="xmlContent">XML Content</param>
      /// <param name="persPath">Path to prsx to be saved</param>
      /// <param name="errMsg">error message</param>
      /// <returns>success or failure</returns>
      public bool GetPersFromMissionPlanXML(string xmlContent, string persPath, ref string errMsg)
      {
         // Same as the overload above, except radioId keeps its previous value.
         this._isPMReadInitiated = true;
         bool xmlRes = this.GetPersFromMissionPlanXML(xmlContent, persPath);
         this._isPMReadInitiated = false;
         errMsg = this.readErrorMsg;
         return xmlRes;
      }

      /// <summary>
      /// Get personality from EEFL
      /// </summary>
      /// <param name="persFile">Personality File Path</param>
      /// <param name="radio">Radio Number</param>
      /// <param name="persPath">Path to the session Directory</param>
      /// <param name="errMsg">error result</param>
      /// <returns>Operation Result - Success/Failure</returns>
      public bool GetPersFromEEFL(string persFile, int radio, string persPath, ref string errMsg)
      {
         // Wraps the three-argument read the same way: the flag is raised for the call, and
         // readErrorMsg is copied to errMsg afterwards.
         this._isPMReadInitiated = true;
         bool eeflResult = this.GetPersFromEEFL(persFile, radio, persPath);
         this._isPMReadInitiated = false;
         errMsg = this.readErrorMsg;
         return eeflResult;
      }

      /// <summary>
      /// Get Personality from the Radio EEFL file for C Models
      /// </summary>
      /// <param name="persPath">Personality Path</param>
      /// <param name="eeflFilePath">EEFL File Path</param>
      /// <param name="com">COM Port</param>
      /// <param name="radioName">Radio Type to be Filtered for</param>
      /// <param name="esn">ESN of the radio to selectively filter</param>
      /// <returns>Success/Failure</returns>
      unsafe public bool GetCPersonalityFromEEFL(string persPath, string eeflFilePath, string com, Radios radioName, string esn)
      {
         bool result = false;
         try
         {
            CPersonality* persSave = null;
            RadioOpertations radioOperations = new RadioOpertations();
            // The COM argument must be a plain number such as 3; a value like COM3 makes int.Parse
            // throw, and the catch block passes the exception back up.
            int portNumber = int.Parse(com);

            // An empty customer ID is passed in both customer positions of Params.
            string customerId = string.Empty;
            Params param = new Params(eeflFilePath, portNumber, customerId, false, radioName, true, customerId, esn);
            // The handler is attached before ReadPVMfromFLEE, so any personality the read extracts
            // is delivered to Extractedpersonality during that call.
            radioOperations.PersonalityAdded += new RadioExtractedDelegate(this.Extractedpersonality);

            radioOperations.ReadPVMfromFLEE(param);
            // Whatever model is in _personalityModel after the read is saved. Nothing is written
            // when it is null, and the method then returns false.
            if (this._personalityModel != null)
            {
               //// Set the prsx path to save the prsx file..and not of the prs path used to read the personality
               result = this.SaveCurrentPersonality(persPath);
            }
         }
         catch (Exception ex)
         {
            this.GetErrorMessage(ex, "OpenPersonality Method");
            throw ex;
         }

         return result;
      }

      /// <summary>
      /// Get Personality from the Radio EEFL file for C Models
      /// </summary>
      /// <param name="persPath">Personality Path</param>
      /// <param name="eeflFilePath">EEFL File Path</param>
      /// <param name="com">COM Port</param>
      /// <param name="radioName">Radio Type to be Filtered for</param>
      /// <returns>Success/Failure</returns>
      unsafe public bool GetCPersonalityFromEEFL(string persPath, string eeflFilePath, string com, Radios radioName)
      {
         // An empty ESN is passed to the five-argument overload.
         return this.GetCPersonalityFromEEFL(persPath, eeflFilePath, com, radioName, "");
      }

      /// <summary>
      /// Gets a value indicating whether this instance is secure key.
      /// </summary>
      /// <value>
      /// 	<c>true</c> if this instance is secure key; otherwise, <c>false</c>.
      /// </value>
      public bool IsSecKey
      {
         get
         {
            // Returns true as soon as one system has a SelectedEsk that is not null and not none
            // in any letter case. For example, None is skipped and Key1 returns true. With no
            // model or no system list the result is false.
            if (this._personalityModel != null && this._personalityModel.SystemsList != null)
            {
               foreach (SystemModel system in this._personalityModel.SystemsList)
               {
                  if (system.SelectedEsk != null && system.SelectedEsk.ToLower() != "none")
                  {
                     return true;
                  }
               }

               return false;
            }

            return false;
         }
      }

      /// <summary>
      /// gets the current active Radio Id for the personality
      /// </summary>
      /// <returns>ID for the active radio</returns>
      public int GetPersActiveRadioId()
      {
         int activeRadioId = 0;
         // The result is 0 when no model or synopsis is loaded; otherwise it is the RadioID of the
         // synopsis's active band split.
         if (_personalityModel != null && _personalityModel.PersonalitySynopsisModel != null)
         {
            activeRadioId = _personalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
         }

         // The value is logged on every call, including the 0 case.
         Logger.Log(RPMLogType.Info, "PMHelper::GetPersActiveRadioId()", "Returning " + activeRadioId);
         return activeRadioId;
      }

      /// <summary>
      /// Get the count of Trunk Systems
      /// </summary>
      /// <returns>Trunk System Count</returns>
      public int GetTrunkSystemsCount()
      {
         // Throws without a loaded model. A null system list counts as 0, so a loaded personality
         // with no P25 trunk systems returns 0, not an exception.
         PersonalityModel model = this._personalityModel;
         if (model == null)
         {
            throw new Exception("Personality is not Loaded Properly. No Trunk Systems available.");
         }

         if (true)
         {
            int rCtr = 0;
            if (model.GetSystems<P25TrunkSystemModel>() != null)
            {
               rCtr = this._personalityModel.GetSystems<P25TrunkSystemModel>().Count;
            }

            return rCtr;
         }
      }

      /// <summary>
      /// Get the count of BeOn Systems
      /// </summary>
      /// <returns>BeOn System Count</returns>
      public int GetBeOnSystemsCount()
      {
         // Same pattern for BeOnSystemModel: throws without a model, and a null list counts as 0.
         PersonalityModel model = this._personalityModel;
         if (model == null)
         {
            throw new Exception("Personality is not Loaded Properly. No BeOn Systems available.");
         }

         if (true)
         {
            int rCtr = 0;
            if (model.GetSystems<BeOnSystemModel>() != null)
            {
               rCtr = this._personalityModel.GetSystems<BeOnSystemModel>().Count;
            }

            return rCtr;
         }
      }

      /// <summary>
      /// Get the count of Conventional Systems
      /// </summary>
      /// <returns>Conventional System Count</returns>
      private int GetConventionalSystemsCount()
      {
         // Same pattern for ConvSystemModel, and reachable only through GetSystemDetails.
         PersonalityModel model = this._personalityModel;
         if (model == null)
         {
            throw new Exception("Personality is not Loaded Properly. No Conventional Systems available.");
         }

         if (true)
         {
            int rCtr = 0;
            if (model.GetSystems<ConvSystemModel>() != null)
            {
               rCtr = this._personalityModel.GetSystems<ConvSystemModel>().Count;
            }

            return rCtr;
         }
      }

      /// <summary>
      /// Get the count of P25 Conventional Systems
      /// </summary>
      /// <returns>P25 Conventional System Count</returns>
      private int GetP25ConventionalSystemsCount()
      {
         // Same pattern for P25ConvSystemModel.
         PersonalityModel model = this._personalityModel;
         if (model == null)
         {
            throw new Exception("Personality is not Loaded Properly. No P25Conventional Systems available.");
         }

         if (true)
         {
            int rCtr = 0;
            if (model.GetSystems<P25ConvSystemModel>() != null)
            {
               rCtr = this._personalityModel.GetSystems<P25ConvSystemModel>().Count;
            }

            return rCtr;
         }
      }

      /// <summary>
      /// Get the count of EDACS Systems
      /// </summary>
      /// <returns>EDACS System Count</returns>
      private int GetEdacsSystemsCount()
      {
         PersonalityModel model = this._personalityModel;
         if (model == null)
         {
            throw new Exception("Personality is not Loaded Properly. No EDACS Systems available.");
         }

         if (true)
         {
            int rCtr = 0;
            // The extra Count greater than zero test gives the same result as reading the count
            // directly, since an empty list also yields 0.
            if (model.GetSystems<EDACSSystemModel>() != null && this._personalityModel.GetSystems<EDACSSystemModel>().Count > 0)
            {
               rCtr = this._personalityModel.GetSystems<EDACSSystemModel>().Count;
            }

            return rCtr;
         }
      }

      /// <summary>
      /// Get the count of EDACS IP Systems
      /// </summary>
      /// <returns>EDACS IP System Count</returns>
      private int GetEdacsIpSystemsCount()
      {
         PersonalityModel model = this._personalityModel;
         if (model == null)
         {
            throw new Exception("Personality is not Loaded Properly. No EDACS IP Systems available.");
         }

         if (true)
         {
            int rCtr = 0;
            // Same counting rule for EDACSIPSystemModel.
            if (model.GetSystems<EDACSIPSystemModel>() != null && this._personalityModel.GetSystems<EDACSIPSystemModel>().Count > 0)
            {
               rCtr = this._personalityModel.GetSystems<EDACSIPSystemModel>().Count;
            }

            return rCtr;
         }
      }

      /// <summary>
      /// Adds the names of the loaded personality's systems of type T to strSysList
      /// </summary>
      /// <returns>true when the personality has such systems</returns>
      private bool GetSystemNames<T>(ref List<string> strSysList) where T : SystemModel
      {
         // Throws when no personality is loaded, in the same way the count methods do.
         if (this._personalityModel == null)
         {
            throw new Exception("Personality is not Loaded Properly. No Systems available.");
         }

         List<T> systems = this._personalityModel.GetSystems<T>();
         // Names are appended without clearing the list first, so repeated calls with the same
         // list collect duplicates.
         foreach (T system in systems)
         {
            strSysList.Add(system.Name);
         }

         // Returns true only when at least one system of type T exists. For example, two P25 trunk
         // systems append two names and return true.
         return systems.Count > 0;
      }

      /// <summary>
      /// Each of these one-line helpers forwards to GetSystemNames with the model type that
      /// GetSystemDetails expects for its SystemType case.
      /// </summary>
      private bool GetEdacsSystemDetails(ref List<string> strSysList) => this.GetSystemNames<EDACSSystemModel>(ref strSysList);

      private bool GetConventionalSystemDetails(ref List<string> strSysList) => this.GetSystemNames<ConvSystemModel>(ref strSysList);

      private bool GetP25ConventionalSystemDetails(ref List<string> strSysList) => this.GetSystemNames<P25ConvSystemModel>(ref strSysList);

      private bool GetEdacsIpSystemDetails(ref List<string> strSysList) => this.GetSystemNames<EDACSIPSystemModel>(ref strSysList);

      private bool GetTrunkSystemDetails(ref List<string> strSysList) => this.GetSystemNames<P25TrunkSystemModel>(ref strSysList);

      private bool GetBeOnSystemDetails(ref List<string> strSysList) => this.GetSystemNames<BeOnSystemModel>(ref strSysList);

      /// <summary>
      /// Validate the Personality Path given
      /// </summary>
      /// <returns>True - If validation success, False - otherwise</returns>
      private bool ValidatePath()
      {
         // A null or empty path fails immediately, and so does a path whose file does not exist.
         if (string.IsNullOrEmpty(this._persFilePath))
         {
            return false;
         }

         var aFI = new FileInfo(this._persFilePath);
         if (!aFI.Exists)
         {
            return false;
         }

         try
         {
            // The root, directory and file name are kept in _persInfo, and GetMissionPlan reads
            // them later.
            this._persInfo.RootDir = Path.GetPathRoot(this._persFilePath);
            this._persInfo.FilePath = Path.GetDirectoryName(this._persFilePath);
            this._persInfo.FileName = Path.GetFileName(this._persFilePath);
         }
         catch (System.ArgumentException)
         {
            return false;
         }
         catch (Exception)
         {
            return false;
         }

         // All three parts must be non-empty. A bare name such as a.prsx has an empty root and an
         // empty directory, so it fails here even if the file exists in the working directory.
         if (string.IsNullOrEmpty(this._persInfo.RootDir))
         {
            return false;
         }

         if (string.IsNullOrEmpty(this._persInfo.FilePath))
         {
            return false;
         }

         if (string.IsNullOrEmpty(this._persInfo.FileName))
         {
            return false;
         }

         // The file name must contain no character that Path.GetInvalidFileNameChars lists.
         return this._persInfo.FileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 ? true : false;
      }

      /// <summary>
      /// Validate the Personality File
      /// </summary>
      /// <returns>True - If validation success, False - otherwise</returns>
      private bool ValidatePersonalityFile()
      {
         // The extension is taken from the last dot in the whole path and compared in lower case,
         // so X.PRSX passes. A path with no dot makes Substring(-1) throw
         // ArgumentOutOfRangeException, and a dot only in a folder name, such as C:\v1.2\file,
         // fails.
         return !(this._persFilePath.Substring(this._persFilePath.LastIndexOf(".")).ToLower() != ".prsx") ? true : false;
      }

      /// <summary>
      /// Open and Load the Personality
      /// </summary>
      /// <returns>True - If Personality Load success, False - otherwise</returns>
      private bool OpenPersonality()
      {
         AddedRadioBandSplitDefinitionsViewModel addeRadioCol = null;
         Exception ex = null;
         try
         {
            // A fresh error panel and error list are built on every open, so errors from a
            // previously loaded personality are not carried over.
            ErrorsPanelViewModel currErrPanViewM = new ErrorsPanelViewModel();

            HandleErrorsPanelList handleErrorPanelList = new HandleErrorsPanelList();
            currErrPanViewM.SetHandleErrorsPanelList(handleErrorPanelList);
            //needed until ErrorsPanelView is created to update the view
            currErrPanViewM.NotifyOfPropertyChange("RadioTypes");
            currErrPanViewM.NotifyOfPropertyChange("ListOfErrors");
            currErrPanViewM.NotifyOfPropertyChange("SelectedRadioType");

            var errCount = currErrPanViewM.ErrorCount;
            // The panel title has the form Errors (n) with two trailing spaces, translated through
            // the Translator set up in Init.
            string errPanelDisplayName = Translator.Translate.Translate("Errors") + " (" + errCount + ")  ";
            currErrPanViewM.DisplayName = errPanelDisplayName;
            // One aggregator is shared by the model, the synopsis, the view model and the error
            // list. This helper subscribes to it, and the save methods unsubscribe through the
            // view model's _eventAggregator.
            var agg = new RPMEventAggregator();
            var pm = new PersonalityModel(agg);
            // The model is stored before the synopsis is built because the synopsis constructor
            // takes it. DeSerializePersonality may later replace this reference.
            this._personalityModel = pm;
            var personalitySynopsisViewModel = new PersonalitySynopsisViewModel(pm, null, agg, handleErrorPanelList, currErrPanViewM);
            this._personalityModel.PersonalitySynopsisModel = personalitySynopsisViewModel;

            this._personalityViewModel = new PersonalityViewModel(personalitySynopsisViewModel, currErrPanViewM, handleErrorPanelList, agg);
            agg.Subscribe(this);

            handleErrorPanelList._eventAggregator = agg;

            if (true)
            {
               PropVsRadioCollection radioCollection = new PropVsRadioCollection();

               // The personality name is the file name without extension; for example,
               // C:\p\Fleet.prsx gives Fleet, which is later used again as the file name on save.
               string persName = Path.GetFileNameWithoutExtension(this._persFilePath);
               this._personalityViewModel.Name = persName;
               PersonalityPanelViewModel currPersPanVM = new PersonalityPanelViewModel(this._personalityViewModel, null, agg, null, handleErrorPanelList, persName, radioCollection, currErrPanViewM);
               this._personalityModel.Name = persName;

               // An empty override model is attached before deserialization, and
               // DeSerializePersonality links whatever override model the loaded data holds back
               // to the model.
               this._personalityModel.OverridePersonality = new OverrideViewModel();
               // The error handler is attached only for the load and its checks and is removed
               // again after the checks; the early return after a failed deserialization leaves it
               // attached.
               this._personalityModel.AddErrorToList += currPersPanVM.AddErrorToList;
               this._personalityModel.isErrorUIUpdateNeeded = false;

               // All is added to the synopsis's selected radios before the file is read.
               this._personalityViewModel.perSynop.SelectedRadios.Add("All");

               // A false result from deserialization becomes false here, and Load then throws.
               if (!this.DeSerializePersonality())
               {
                  return false;
               }

               // After deserialization _personalityModel can be a different object, so the panel
               // is pointed at the current one.
               currPersPanVM.CurrentPersonalityModel = this._personalityModel;

               // Audio files are loaded into the first toggling event only when voice annunciation
               // is enabled, the VAC file exists, and its CRC check passes. A missing file clears
               // VoiceAnnunciationUtility.FilePath; a failed CRC leaves the path set without
               // loading audio.
               VoiceAnnunciationModel voiceAnn = currPersPanVM.CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciatorOptions);
               if (voiceAnn != null && voiceAnn.EnableVoiceAnnunciation)
               {
                  VoiceAnnunciationUtility.FilePath = voiceAnn.VACFilePath;
                  if (File.Exists(voiceAnn.VACFilePath))
                  {
                     if (VoiceAnnunciationUtility.ValidateCRCValueFromAudioConfig(voiceAnn.VACFilePath))
                     {
                        VoiceAnnunciationUtility.LoadAudioFiles();
                        (voiceAnn.VATogglingEventsList[0] as VATogglingEventModel).AudioDataList = VoiceAnnunciationUtility.AudioFiles;
                        currPersPanVM.CurrentPersonalityModel.UpdateVAFilesInPersonalityModel();
                     }
                  }
                  else
                  {
                     VoiceAnnunciationUtility.FilePath = "";
                  }
               }

               // Rail errors are checked again so the error flags read below reflect the loaded
               // data.
               handleErrorPanelList.RevalidateRailError();
               addeRadioCol = this._personalityViewModel.perSynop.AddedRadioBandSplitDefinition;
               addeRadioCol.CollectionMode = AddedRadioCollectionType.Personality;
               // The band-split collection is published on the shared aggregator in Personality
               // mode.
               agg.Publish(addeRadioCol);
               this._personalityViewModel.Name = persName;
               this._personalityViewModel._errPanelVM1 = currErrPanViewM;
               this._personalityViewModel._errHandle = handleErrorPanelList;

               this._personalityModel.AddErrorToList -= currPersPanVM.AddErrorToList;

               // If any of the five error groups is flagged, the flags are logged and the open
               // fails. Otherwise the panel title is refreshed with the final count and the panel
               // is given the personality name.
               if (!(handleErrorPanelList.HasSystemsErrors || handleErrorPanelList.HasSetsErrors || handleErrorPanelList.HasOptionsErrors || handleErrorPanelList.HasZonesErrors || handleErrorPanelList.HasListsErrors))
               {
                  errPanelDisplayName = Translator.Translate.Translate("Errors") + " (" + currErrPanViewM.ErrorCount + ")  ";
                  currErrPanViewM.DisplayName = errPanelDisplayName;

                  currErrPanViewM._personalityName = this._personalityViewModel.Name;
                  return true;
               }

               Logger.Log(RPMLogType.Info, "PMHelper.OpenPersonality()", string.Format("Errors -- {0}, {1}, {2}, {3}, {4}", handleErrorPanelList.HasSystemsErrors, handleErrorPanelList.HasSetsErrors, handleErrorPanelList.HasOptionsErrors, handleErrorPanelList.HasZonesErrors, handleErrorPanelList.HasListsErrors));

               return false;
            }
         }
         catch (Exception ex1)
         {
            ex = ex1;
            Logger.Log(RPMLogType.Error, "PMHelper.OpenPersonality()", this.GetErrorMessage(ex, "OpenPersonality Method"));
            throw ex;
         }
         finally
         {
            // The personality file is unlocked on every exit: success, false return or exception.
            if (!string.IsNullOrEmpty(this._persFilePath))
            {
               FileAccessRights.UnlockFile(this._persFilePath);
            }
         }
      }

      /// <summary>
      /// Check if Personality has Errors
      /// </summary>
      /// <returns>True - Errors, False - No Defect in File</returns>
      private bool PersonalityHassErrors()
      {
         // For an existing file whose extension is not .prs, the third line is read and the text
         // after its first colon is parsed as a boolean. For example, a third line of state:true
         // gives true. A .prs file or a missing file gives false.
         bool bReadOnly = false;
         FileInfo fileinfo = new FileInfo(this._persFilePath);
         if (fileinfo.Extension.ToLower() != ".prs" && fileinfo.Exists)
         {
            FileStream fstrm = fileinfo.Open(FileMode.Open);
            StreamReader myReader = new StreamReader(fstrm);

            string readData = string.Empty;
            uint count = 3;
            // Exactly three lines are read, and the last one read is kept; a file with fewer lines
            // leaves readData null, and the Substring call then throws.
            do
            {
               readData = myReader.ReadLine();
               count--;
            }
            while (count > 0);
            myReader.Close();

            readData = readData.Substring(readData.IndexOf(":") + 1);
            bReadOnly = Convert.ToBoolean(readData);

            fstrm.Close();
         }

         return bReadOnly;
      }

      /// <summary>
      /// DeSerialize Personality XML to Personality Model
      /// </summary>
      /// <returns>Result - Sucess/Failure</returns>
      private bool DeSerializePersonality()
      {
         Exception deSerializeException = null;
         PersonalityModel deSerializedPersonalityModel = null;
         List<P25ConvSetModel> listP25ConvSets = null;
         P25ConvSetModel currSetModel = null;
         P25ConvChannelModel convChannel = null;
         IEnumerator<ChildDataElementModel> childEnumerator = null;
         try
         {
            // A new serializer is created for each open and kept in the field.
            this._yserializer = new YAMLPersSerializer();

            // The static _currentPersViewModel exposes the current view model while
            // deserialization runs. It and OpenInProgress are reset only on the success path, so a
            // false result or an exception leaves them set.
            YAMLPersSerializer._currentPersViewModel = this._personalityViewModel;
            YAMLPersSerializer._currentPersViewModel.OpenInProgress = true;
            // The existing model is passed in, but the returned object replaces the field
            // whichever instance it is.
            deSerializedPersonalityModel = this._yserializer.YAMLDeSerialization(this._persFilePath, this._personalityModel);

            this._personalityModel = deSerializedPersonalityModel;

            // Deserialization counts as successful only when both the view model and the returned
            // model are non-null.
            if (this._personalityViewModel != null && deSerializedPersonalityModel != null)
            {
               // The name in the file is overwritten with the view model's name, which is the file
               // name without extension.
               this._personalityModel.Name = this._personalityViewModel.Name;

               // An override model that came from the file is linked back to the model that now
               // owns it.
               if (this._personalityModel.OverridePersonality != null)
               {
                  PersonalityModel persModel = this._personalityModel;
                  (this._personalityModel.OverridePersonality as OverrideViewModel).CurrentPersonalityModel = persModel;
               }

               // Global sets and, when a site list exists, global site lists are loaded from the
               // deserialized data.
               YAMLPersSerializer._currentPersViewModel.baseSetViewModel.LoadPersonalityGlobalSets();

               var siteListViewModel = YAMLPersSerializer._currentPersViewModel.siteList;
               if (siteListViewModel != null)
               {
                  siteListViewModel.LoadPersonalityGlobalSiteLists();
               }

               if (this._personalityModel.SetList != null)
               {
                  // In each P25 conventional set, only the first P25ConvChannelModel has its
                  // TalkGroup assigned to itself; the loop breaks right after that channel.
                  listP25ConvSets = this._personalityModel.GetSets<P25ConvSetModel>();
                  foreach (P25ConvSetModel setModel in listP25ConvSets)
                  {
                     if (setModel != null)
                     {
                        childEnumerator = setModel.ListOfChannelOrGroup.GetEnumerator();
                        try
                        {
                           while (childEnumerator.MoveNext())
                           {
                              convChannel = childEnumerator.Current as P25ConvChannelModel;
                              if (convChannel != null)
                              {
                                 convChannel.TalkGroup = convChannel.TalkGroup; // No Change
                                 break;
                              }
                           }
                        }
                        finally
                        {
                           // Each set's enumerator is disposed in its own finally block, even when
                           // the loop breaks early.
                           if (childEnumerator != null)
                           {
                              childEnumerator.Dispose();
                           }
                        }
                     }
                  }
               }

               YAMLPersSerializer._currentPersViewModel.OpenInProgress = false;
               YAMLPersSerializer._currentPersViewModel = null;
               return true;
            }

            return false;
         }
         catch (Exception e1)
         {
            deSerializeException = e1;
            Logger.Log(RPMLogType.Error, "DeSerializePersonality()", this.GetErrorMessage(deSerializeException, "DeSerializePersonality Method"));
            throw deSerializeException;
         }
      }

      /// <summary>
      /// Prepare Mission Plan Program Information
      /// </summary>
      /// <returns>Mission Plan Program Info Object</returns>
      private MissionPlanProgramInfo GetMissionPlan()
      {
         // The mission plan uses the directory stored by ValidatePath, so a path must have been
         // validated first.
         MissionPlanProgramInfo missionPlan = new MissionPlanProgramInfo(this._persInfo.FilePath);
         string persName = this._persInfo.FileName;
         // The name keeps at most 16 characters, including the extension that FileName carries.
         // For example, VeryLongPersonalityName.prsx becomes VeryLongPersonal.
         if (persName.Length > 16)
         {
            persName = persName.Substring(0, 16);
         }

         missionPlan.Name = persName;
         return missionPlan;
      }

      /// <summary>
      /// Save the Current Personality
      /// </summary>
      /// <param name="savePath">Save File Path</param>
      /// <returns>True if Save Success</returns>
      private bool SaveCurrentPersonality(string savePath)
      {
         try
         {
            // The helper stops listening on the aggregator before saving. This requires a loaded
            // view model; with none, the call throws and ends in the catch block.
            this._personalityViewModel._eventAggregator.Unsubscribe(this);

            string persFileName = this._personalityViewModel.Name;
            // Everything from the last space-asterisk pair onward is removed, so Fleet * becomes
            // Fleet before it is used as the file name.
            if (persFileName.Contains(" *"))
            {
               persFileName = persFileName.Remove(persFileName.LastIndexOf(" *"));
            }

            // The file name is appended with a backslash and .prsx. For example, C:\p and Fleet
            // give C:\p\Fleet.prsx.
            savePath = savePath + "\\" + persFileName + ".prsx";

            if (savePath != "")
            {
               string name = Path.GetFileNameWithoutExtension(this._personalityModel.Name);
               // The error flag from the error panel's list is handed to the serializer together
               // with the model.
               bool isErrorsOccured = this._personalityViewModel._errPanelVM1.GetHandleErrorsPanelList().HasPersonalityErrors;
               var serializer = new YAMLPersSerializer();
               serializer.YAMLSerialization(this._personalityModel, savePath, isErrorsOccured);
            }

            return true;
         }
         catch (Exception e)
         {
            Logger.Log(RPMLogType.Error, "SaveCurrentPersonality()", this.GetErrorMessage(e, "SaveCurrentPersonality Method"));
            throw e;
         }
         finally
         {
            // The written file is unlocked in every case, including when serialization throws.
            if (!string.IsNullOrEmpty(savePath))
            {
               FileAccessRights.UnlockFile(savePath);
            }
         }
      }

      /// <summary>
      /// Init Method to initialize the private members.
      /// </summary>
      private void Init()
      {
         // Resets the path, view model, serializer, GStar values, EDACS lists, error text, read
         // flag, keys and radio ID. _personalityModel and _strBeonList keep their field values.
         this._persFilePath = string.Empty;
         this._personalityViewModel = null;
         this._yserializer = null;
         this._persInfo = new PersFileInfo();
         this._gStarId = string.Empty;
         this._isGStarExtended = false;
         // Both EDACS lists start empty, not null, so the override loops that read them skip
         // cleanly until a SetOverrides call fills them.
         this._strEdacsList = new List<string>();
         this._strEdacsIpList = new List<string>();
         this.readErrorMsg = string.Empty;
         this._isPMReadInitiated = false;
         this._secKeys = new System.Collections.Generic.Dictionary<string, int>();
         this.radioId = 0;
         // Each construction replaces the global translator, so creating a helper changes
         // translation for any other code using Translator.Translate.
         this.SetResourceManager();
         // The static flag is set to true by every construction, and nothing in this class sets it
         // back.
         PersonalityDistributor.IsFromPM = true;
      }

      /// <summary>
      /// Set Resource Manager
      /// </summary>
      private void SetResourceManager()
      {
         var resProvider = new ResxTranslationProvider();
         this._resxTranslationProvider = resProvider;
         // The provider is kept in a field and also installed as the global Translator.Translate.
         Translator.Translate = resProvider;
      }

      /// <summary>
      /// Get Decimal Number from Hexa Decimal Number
      /// </summary>
      /// <param name="hex">Hex Number</param>
      /// <returns>Decimal Number</returns>
      private string GetDecFromHex(string hex)
      {
         try
         {
            // Parses the input as an unsigned 32-bit hex number and returns its decimal text. For
            // example, 1A gives 26 and FFFFFFFF gives 4294967295. Invalid hex, more than 32 bits
            // such as 100000000, null, or empty all give an empty string.
            string number = "";
            if (!string.IsNullOrEmpty(hex))
            {
               var check = 0u;
               if (uint.TryParse(hex, System.Globalization.NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out check))
               {
                  var no = check;
                  number = no.ToString(CultureInfo.CurrentUICulture);
               }

               return number;
            }

            return number;
         }
         catch (Exception ex)
         {
            this.GetErrorMessage(ex, "GetDecFromHex Method");
            return "";
         }
      }

      /// <summary>
      /// Check the Given string is numeric string
      /// </summary>
      /// <param name="str">String</param>
      /// <returns>true/false</returns>
      private bool IsNumericString(string str)
      {
         // The star allows zero digits, so an empty string counts as numeric; 0123 passes and 12a
         // fails.
         Regex regex = new Regex("^[0-9]*$");
         return regex.IsMatch(str) ? true : false;
      }

      /// <summary>
      /// Check the Given string is Hexa Decimal string
      /// </summary>
      /// <param name="str">String</param>
      /// <returns>true/false</returns>
      private bool IsHexaDecimalString(string str)
      {
         // Accepts only the characters 0-9, a-f and A-F, with the second caret anchoring the same
         // start position. For example, 1A2b passes, 0x1A fails, and an empty string passes, which
         // is why callers test for empty first.
         Regex regex = new Regex("^^[a-fA-F0-9]*$");
         return regex.IsMatch(str) ? true : false;
      }

      /// <summary>
      /// Save Personality to profiler file system
      /// </summary>
      /// <param name="savePath">Save File Path</param>
      /// <returns>True if Save Success</returns>
      private bool SaveProfilePersonality(string savePath)
      {
         try
         {
            // The helper is unsubscribed from the aggregator first, as in SaveCurrentPersonality.
            this._personalityViewModel._eventAggregator.Unsubscribe(this);

            // A path whose extension is .prsx, in any letter case, is used as the full file name.
            // Any other path is treated as a directory. For example, C:\p\Out.prsx is written as
            // given, and C:\p becomes C:\p\Fleet.prsx.
            if (!string.IsNullOrEmpty(savePath) && !Path.GetExtension(savePath).ToLower().Contains(".prsx"))
            {
               string persFileName = this._personalityViewModel.Name;
               if (persFileName.Contains(" *"))
               {
                  persFileName = persFileName.Remove(persFileName.LastIndexOf(" *"));
               }

               savePath = savePath + "\\" + persFileName + ".prsx";
            }

            bool isErrorsOccured = this._personalityViewModel._errPanelVM1.GetHandleErrorsPanelList().HasPersonalityErrors;
            // The same error flag and YAML serializer as in SaveCurrentPersonality are used, but
            // the target path may be a file chosen by the caller.
            new YAMLPersSerializer().YAMLSerialization(this._personalityModel, savePath, isErrorsOccured);

            return true;
         }
         catch (Exception e)
         {
            this.GetErrorMessage(e, "SaveCurrentPersonality Method");
            throw e;
         }
         finally
         {
            if (!string.IsNullOrEmpty(savePath))
            {
               // The target file is unlocked whether or not the write succeeded.
               FileAccessRights.UnlockFile(savePath);
            }
         }
      }

      /// <summary>
      /// There is nothing to release yet; Dispose(true) calls it.
      /// </summary>
      private void ReleaseManagedResources()
      {
      }

      #region iDisposable

      /// <summary>
      /// Managed cleanup runs only when disposing is true, so a call with false does nothing.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         if (disposing)
         {
            ReleaseManagedResources();
         }
      }

      /// <summary>
      /// Dispose Method
      /// </summary>
      public void Dispose()
      {
         // Runs the managed cleanup path, then tells the garbage collector to skip finalization
         // for this instance.
         this.Dispose(true);
         GC.SuppressFinalize(this);
      }
      #endregion
   }
}
