using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq.Expressions;
using System.Windows;

namespace RPM2_ViewModel
{
    #region UI Driven Classes

    /// <summary>
    /// POCO class to store load code info such as file name, path, check box, loadcode value, label and
    /// equipment it should be flashed to.
    /// </summary>
    public class LoadCodeInfo : ViewModelBase
    {
        private string _path;
        private string _fileName;
        private bool _isChecked;
        private RPM2_Utilities.LoadCodeType _loadCodeValue;
        private string _loadCodeText;
        private RPM2_Utilities.Radios _radioType;

        /// <summary>
        /// Parameterised constructor
        /// </summary>
        /// <param name="loadCodeType">Load code type</param>
        /// <param name="path">File path of the load code</param>
        public LoadCodeInfo(RPM2_Utilities.LoadCodeType loadCodeType, string path)
        {
            // Path is stored unchanged. FileName is derived from it only here, so later setting
            // Path does not update FileName.
            _path = path;
            // Keeps only the text after the last backslash, so "C:\Loads\app.bin" gives "app.bin".
            // With no backslash, LastIndexOf returns -1 and the +1 makes it 0, so the whole path
            // is kept. Forward slashes are not treated as separators, and a null path throws here.
            _fileName = path.Substring(path.LastIndexOf("\\") + 1);
            // Maps each load code type to its translated label and stored value. Only RdSoftware
            // (Hp) and the Encryption, LTE and LTE CCM types (Cs38) set a radio type. Every other
            // listed type leaves RadioType at the enum's default value. A type not listed here
            // leaves the label null and the value and radio type at their defaults.
            switch (loadCodeType)
            {
                case RPM2_Utilities.LoadCodeType.RdSoftware:
                    _loadCodeText = RPM2_Utilities.Translator.Translate.Translate("LoadCodeRdFirmware").ToString();
                    _loadCodeValue = RPM2_Utilities.LoadCodeType.RdSoftware;
                    _radioType = RPM2_Utilities.Radios.Hp;
                    break;
                case RPM2_Utilities.LoadCodeType.Encryption:
                    _loadCodeText = RPM2_Utilities.Translator.Translate.Translate("LoadCodeEncryption").ToString();
                    _loadCodeValue = RPM2_Utilities.LoadCodeType.Encryption;
                    _radioType = RPM2_Utilities.Radios.Cs38;
                    break;
                case RPM2_Utilities.LoadCodeType.LteSoftware:
                    _loadCodeText = RPM2_Utilities.Translator.Translate.Translate("LoadCodeLTEPEMSoftware").ToString();
                    _loadCodeValue = RPM2_Utilities.LoadCodeType.LteSoftware;
                    _radioType = RPM2_Utilities.Radios.Cs38;
                    break;
                case RPM2_Utilities.LoadCodeType.BurnApp:
                   _loadCodeText = RPM2_Utilities.Translator.Translate.Translate("LoadCodeBurnApp").ToString();
                    _loadCodeValue = RPM2_Utilities.LoadCodeType.BurnApp;
                    break;
                case RPM2_Utilities.LoadCodeType.BootApp:
                   _loadCodeText = RPM2_Utilities.Translator.Translate.Translate("LoadCodeBootApp").ToString();
                    _loadCodeValue = RPM2_Utilities.LoadCodeType.BootApp;
                    break;
                case RPM2_Utilities.LoadCodeType.ECPXGP:
                   _loadCodeText = RPM2_Utilities.Translator.Translate.Translate("LoadCodeECPXGP").ToString();
                    _loadCodeValue = RPM2_Utilities.LoadCodeType.ECPXGP;
                    break;
                case RPM2_Utilities.LoadCodeType.Ch25Firmware:
                   _loadCodeText = RPM2_Utilities.Translator.Translate.Translate("LoadCodeCH25MainApp").ToString();
                    _loadCodeValue = RPM2_Utilities.LoadCodeType.Ch25Firmware;
                    break;
                case RPM2_Utilities.LoadCodeType.Ch721Firmware:
                    _loadCodeText = RPM2_Utilities.Translator.Translate.Translate("LoadCodeCH721MainApp").ToString();
                    _loadCodeValue = RPM2_Utilities.LoadCodeType.Ch721Firmware;
                    break;
                case RPM2_Utilities.LoadCodeType.XGEncryption:
                    _loadCodeText = RPM2_Utilities.Translator.Translate.Translate("LoadCodeXGEncryption").ToString();
                    _loadCodeValue = RPM2_Utilities.LoadCodeType.XGEncryption;
                    break;
                case RPM2_Utilities.LoadCodeType.CH100Firmware:
                    _loadCodeText = RPM2_Utilities.Translator.Translate.Translate("LoadCodeCH100Firmware").ToString();
                    _loadCodeValue = RPM2_Utilities.LoadCodeType.CH100Firmware;
                    break;
                case RPM2_Utilities.LoadCodeType.MCU:
                    _loadCodeText = RPM2_Utilities.Translator.Translate.Translate("LoadCodeMCU").ToString();
                    _loadCodeValue = RPM2_Utilities.LoadCodeType.MCU;
                    break;
                case RPM2_Utilities.LoadCodeType.Hhc731Firmware:
                    _loadCodeText = RPM2_Utilities.Translator.Translate.Translate("LoadCodeHHC731MainApp").ToString();
                    _loadCodeValue = RPM2_Utilities.LoadCodeType.Hhc731Firmware;
                    break;
                case RPM2_Utilities.LoadCodeType.OTP:
                    _loadCodeText = RPM2_Utilities.Translator.Translate.Translate("LoadCodeOTP").ToString();
                    _loadCodeValue = RPM2_Utilities.LoadCodeType.OTP;
                    break;
                case RPM2_Utilities.LoadCodeType.LTECCMSoftware:
                    _loadCodeText = RPM2_Utilities.Translator.Translate.Translate("LoadCodeLTECCMSoftware").ToString();
                    _loadCodeValue = RPM2_Utilities.LoadCodeType.LTECCMSoftware;
                    _radioType = RPM2_Utilities.Radios.Cs38;
                    break;
                case RPM2_Utilities.LoadCodeType.LTECCMApp:
                    _loadCodeText = RPM2_Utilities.Translator.Translate.Translate("LoadCodeLTECCMApplication").ToString();
                    _loadCodeValue = RPM2_Utilities.LoadCodeType.LTECCMApp;
                    _radioType = RPM2_Utilities.Radios.Cs38;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public LoadCodeInfo()
        {
        }

        /// <summary>
        /// Property used to get or set the file name of the selected load code
        /// </summary>
        public string FileName
        {
            // FileName, like the other setters below, raises change notification by string name.
            // The string must match the property name exactly, or bindings miss the update.
            get { return this._fileName; }
            set
            {
                this._fileName = value;
                this.NotifyOfPropertyChange("FileName");
            }
        }

        /// <summary>
        /// Property used to get or set the radio of the selected load code
        /// </summary>
        public RPM2_Utilities.Radios RadioType
        {
            get { return this._radioType; }
            set
            {
                this._radioType = value;
                this.NotifyOfPropertyChange("RadioType");
            }
        }

        /// <summary>
        /// Property used to get or set the path of the selected load code
        /// </summary>
        public string Path
        {
            get { return this._path; }
            set
            {
                this._path = value;
                this.NotifyOfPropertyChange("Path");
            }
        }

        /// <summary>
        /// Property used to get or set the check box value of the selected load code
        /// </summary>
        public bool IsChecked
        {
            get { return this._isChecked; }
            set
            {
                this._isChecked = value;
                this.NotifyOfPropertyChange("IsChecked");
            }
        }

        /// <summary>
        /// Property used to get or set the load code type of the selected load code
        /// </summary>
        public RPM2_Utilities.LoadCodeType LoadCodeValue
        {
            get { return this._loadCodeValue; }
            set
            {
                this._loadCodeValue = value;
                this.NotifyOfPropertyChange("LoadCodeValue");
            }
        }

        /// <summary>
        /// Property used to get or set the load code label of the selected load code
        /// </summary>
        public string LoadCodeText
        {
            get { return this._loadCodeText; }
            set
            {
                this._loadCodeText = value;
                this.NotifyOfPropertyChange("LoadCodeText");
            }
        }
    }

    /// <summary>
    /// POCO class to store text value pair of combo box such as id and name
    /// </summary>
    public class TextValuePair : ViewModelBase
    {
        private int _id;
        private string _name;

        /// <summary>
        /// Parameterised constructor
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="name">Name</param>
        public TextValuePair(int id, string name)
        {
            // The name is stored as given, null included.
            this._id = id;
            this._name = name;
        }

        /// <summary>
        /// Constructor
        /// </summary>        
        public TextValuePair()
        {
            // Defaults to id 0 and an empty name, so a new pair never shows a null name.
            this._id = 0;
            this._name = "";
        }

        /// <summary>
        /// Property to get or set the id of combo box
        /// </summary>
        public int Id
        {
            get { return this._id; }
            set
            {
                this._id = value;
                this.NotifyOfPropertyChange("Id");
            }
        }

        /// <summary>
        /// Property to get or set the name of combo box
        /// </summary>
        public string Name
        {
            get { return this._name; }
            set
            {
                this._name = value;
                this.NotifyOfPropertyChange("Name");
            }
        }
    }

    /// <summary>
    /// POCO class to store properties of Friendly name pop up dialog such as FriendlyName and Connection name
    /// </summary>
    public class FriendlyNameViewModel : ViewModelBase
    {
        private string _connectionName;
        private string _friendlyName;

        /// <summary>
        /// Constructor
        /// </summary>
        public FriendlyNameViewModel()
        {
        }

        /// <summary>
        /// Event to be raised when the friendly name is set
        /// </summary>
        [System.Yaml.Serialization.YamlSerializeAttribute(System.Yaml.Serialization.YamlSerializeMethod.Never)]
        public event EventHandler publish1;

        /// <summary>
        /// Property to get or set the connection name
        /// </summary>
        public string ConnectionName
        {
            get { return this._connectionName; }
            set
            {
                // No change notification is raised. The value is used as the lookup key into
                // FriendlyNameWithESN, so changing it after display changes which stored name is
                // compared.
                this._connectionName = value;
            }
        }

        /// <summary>
        /// Property to get or set the friendly name
        /// </summary>
        public string FriendlyName
        {
            get { return this._friendlyName; }
            set
            {
                this._friendlyName = value;
                // Raised on every assignment, even when the value is unchanged. No property change
                // notification is sent for FriendlyName itself, only this event.
                publish1?.Invoke(this, null);
            }
        }
    }

    /// <summary>
    /// The friendly name pop up dialog view model.
    /// </summary>
    public class FriendlyNamePopUpViewModel : ViewModelBase
    {
        #region Members
        /// <summary>
        /// Items are added or replaced through the setter without notification. The list should be
        /// set before the view binds to it.
        /// </summary>
        private ObservableCollection<FriendlyNameViewModel> _friendlyNameViewModel;
        private string _TooltipWriteToRadio;
        private MessageBoxResult _result;
        /// <summary>
        /// Holds the current friendly name for each connection, keyed by ConnectionName.
        /// IsAllNullOrEmpty compares the edited names against it, so it must hold an entry for
        /// every listed connection.
        /// </summary>
        public Dictionary<string, string> FriendlyNameWithESN;
        #endregion

        #region Constructor
        /// <summary>
        /// Only the title is set here. FriendlyNameWithESN and FriendlyNameViewModelList start null
        /// and must be filled by the caller.
        /// </summary>
        public FriendlyNamePopUpViewModel()
        {
            DisplayName = "Update Friendly Name";
        }
        #endregion


        /// <summary>
        /// The signature matches EventHandler, so this can be subscribed to each entry's publish1.
        /// Every friendly name edit then makes the view re-read IsAllNullOrEmpty.
        /// </summary>
        public void NotifyMe(Object selectedMenu, EventArgs e)
        {
            NotifyOfPropertyChange(() => IsAllNullOrEmpty);
        }

        #region Properties

        public ObservableCollection<FriendlyNameViewModel> FriendlyNameViewModelList
        {
            get { return this._friendlyNameViewModel; }
            set { this._friendlyNameViewModel = value; }
        }
        /// <summary>
        /// Stored without notification, for the caller to read after the dialog closes.
        /// </summary>
        public MessageBoxResult Result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        public bool IsAllNullOrEmpty
        {
            get
            {
                bool returnValue = false;
                // The tooltip is cleared first. It is then always set to the same translated
                // message, whatever the result.
                _TooltipWriteToRadio = string.Empty;
                // FriendlyNameViewModelList must be assigned before this getter runs, or the Count
                // access throws.
                for (int i = 0; i < this.FriendlyNameViewModelList.Count; i++)
                {
                    // Returns true as soon as one entry has a name that is not blank and differs
                    // from the name stored for its connection. So saving is enabled only after a
                    // real change. An entry whose ConnectionName is not a key in
                    // FriendlyNameWithESN makes the indexer throw KeyNotFoundException. An empty
                    // list gives false.
                    if ((!string.IsNullOrEmpty(this.FriendlyNameViewModelList[i].FriendlyName) && !string.IsNullOrWhiteSpace(this.FriendlyNameViewModelList[i].FriendlyName)) &&
                        FriendlyNameWithESN[FriendlyNameViewModelList[i].ConnectionName] != FriendlyNameViewModelList[i].FriendlyName)
                    {
                        returnValue = true;
                        break;
                    }
                }

                // Reading this property has side effects: it sets the tooltip and raises its
                // change notification. Each binding refresh therefore repeats this work.
                this.ToolTipWriteToRadio = RPM2_Utilities.Translator.Translate.Translate("FriendlyNameValueCheck").ToString();
                this.NotifyOfPropertyChange("ToolTipWriteToRadio");
                return returnValue;
            }

        }
        public string ToolTipWriteToRadio
        {
            get { return this._TooltipWriteToRadio; }
            set { this._TooltipWriteToRadio = value; }
        }
        #endregion
    } //End of class
    #endregion

    #region Loadless flash entities

    /// <summary>
    /// POCO class to store two parameters
    /// </summary>
    public class FormatFlashParams
    {
        /// <summary>
        /// Public fields rather than properties, so change notification and data binding do not
        /// apply to them.
        /// </summary>
        public string _userMessage;
        public bool _response;

        /// <summary>
        /// Parameterised constructor
        /// </summary>
        /// <param name="username">First parameter</param>
        /// <param name="response">Second parameter</param>
        public FormatFlashParams(string username, bool response)
        {
            // The first constructor argument is stored as the message field.
            this._userMessage = username;
            this._response = response;
        }
    }

    /// <summary>
    /// Class to store the audio file information and check box information
    /// </summary>
    public class RadioAudioInfomation : ViewModelBase
    {
        private string _audioFileName;
        private bool _existsInConfig;
        private bool _isChecked;

        /// <summary>
        /// The file name starts empty and the flag false. IsChecked keeps its default of false.
        /// </summary>
        public RadioAudioInfomation()
        {
            this._audioFileName = string.Empty;
            this._existsInConfig = false;
        }
        public string AudioFileName
        {
            get { return this._audioFileName; }
            set
            {
                this._audioFileName = value;
                this.NotifyOfPropertyChange("AudioFileName");
            }
        }

        /// <summary>
        /// Property used to get or set whether the audio file exists in the configuration
        /// </summary>
        public bool ExistsInConfig
        {
            get { return this._existsInConfig; }
            set
            {
                // Raises a change notification on every set, even when the value is unchanged.
                this._existsInConfig = value;
                this.NotifyOfPropertyChange("ExistsInConfig");
            }
        }

        /// <summary>
        /// Property used to get or set the check box value of the selected audio file
        /// </summary>
        public bool IsChecked
        {
            get { return this._isChecked; }
            set
            {
                this._isChecked = value;
                this.NotifyOfPropertyChange("IsChecked");
            }
        }

    }
    #endregion

    #region ManageUser profile 
    /// <summary>
    /// Class to pass the User Profile information and check box information to the manage user profile view
    /// </summary>
    public class RadioUserProfileInformation : ViewModelBase
    {
        private string _userProfileName;
        private bool _isChecked;
        private bool _isActiveUP;
        /// <summary>
        /// IsChecked starts false. Only the name and the active flag come from the caller.
        /// </summary>
        public RadioUserProfileInformation(string name,bool isActive)
        {
            this._userProfileName = name;
            this._isActiveUP = isActive;
        }
        public string UserProfileName
        {
            get { return this._userProfileName; }
            set
            {
                this._userProfileName = value;
                this.NotifyOfPropertyChange("UserProfileName");
            }
        }
        /// <summary>
        /// Property used to get or set the check box value of the selected user profile
        /// </summary>
        public bool IsChecked
        {
            get { return this._isChecked; }
            set
            {
                this._isChecked = value;
                this.NotifyOfPropertyChange("IsChecked");
            }
        }

        /// <summary>
        /// Whether this profile is the active one. It is set from the constructor and can be
        /// changed later with notification.
        /// </summary>
        public bool IsActiveUP
        {
            get { return this._isActiveUP; }
            set
            {
                this._isActiveUP = value;
                this.NotifyOfPropertyChange("IsActiveUP");
            }
        }
    }
    #endregion

}
