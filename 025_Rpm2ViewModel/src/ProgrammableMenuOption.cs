/*
 * Edits one programmable menu entry: a ProgrammableMenuOptionModel holding an index plus a trunked
 * and a conventional menu choice. At construction it builds two lists of allowed enum values in
 * ascending order; they feed the view's selectors and also limit what TrunkedMenu and ConvMenu
 * accept. The model is either handed in by the caller or, in normal mode, taken from a
 * programmable menu collection created on the current personality. ValidateSiteAlias and
 * IsSupportedRadioType read the active radio ID from that personality to decide whether choosing
 * the site alias reports an error.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Data.Odbc;
using System.Xml.Serialization;
using System.Yaml.Serialization;
using static RPM2_Utilities.Translator;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using RPM2_Utilities;
using System.Reflection;
using RPM2_Model;

namespace RPM2_ViewModel
{
    /// <summary>
    /// ViewModel deserves to hold options to manage information flow between models and views
    /// </summary>
    /// 
    [global::System.Reflection.DefaultMemberAttribute("Item")]
    public class ProgrammableMenuOption : ErrorModelBase
    {

        #region Private Variables
        /// <summary>
        /// Receives each value written through Index; the Index getter returns the model's value
        /// instead of this copy.
        /// </summary>
        private string _index;
        private ObservableCollection<ProgrammableMenusTrunkedList> _trunkedMenusList;
        private ObservableCollection<ProgrammableMenusConvList> _convMenusList;
        /// <summary>
        /// Set by the Index setter's switch and by the TrunkedMenu and ConvMenu setters, while the
        /// public getters read the model rather than these fields.
        /// </summary>
        private ProgrammableMenusTrunkedList _trunkedMenu;
        private ProgrammableMenusConvList _convMenu;
        #endregion

        #region Private Variables

        /// <summary>
        /// The entry being edited. It is null if the normal-mode constructor gets no programmable
        /// menu option, and then every model-backed property throws NullReferenceException.
        /// </summary>
        private ProgrammableMenuOptionModel _currentProgrammableMenuModel;

        #endregion

        #region Constructor

        /// <summary>
        /// Active Constructor
        /// </summary>
        /// <param name="model"></param>
        /// 
        public ProgrammableMenuOption(ProgrammableMenuOptionModel model)
            :base(model)
        {
            try
            {
                // The model is stored before the lists are built, so it is already set if list
                // building fails and Dispose runs.
                _currentProgrammableMenuModel = model;
                // Each list is a new ObservableCollection filled from
                // ToneEncodeOption.EnumToListSortAscending for that enum; the TrunkedMenu and
                // ConvMenu setters later accept only values found here.
                _trunkedMenusList = new ObservableCollection<ProgrammableMenusTrunkedList>(ToneEncodeOption.EnumToListSortAscending<ProgrammableMenusTrunkedList>());
                _convMenusList = new ObservableCollection<ProgrammableMenusConvList>(ToneEncodeOption.EnumToListSortAscending<ProgrammableMenusConvList>());
             }
            catch
            {
                // Any exception leaves the instance disposed but still returned to the caller,
                // with nothing logged.
                this.Dispose();
            }
        }

        /// <summary>
        /// Constructor - Used for Normal mode
        /// </summary>
        public ProgrammableMenuOption()
        {
            try
            {
                //Subscribe for Event
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                // Subscribes on the aggregator taken from
                // PersonalityDistributor._currentPersViewModel on the line above. If that view
                // model is null, the assignment already throws, and the catch disposes an instance
                // that has no lists and no model.
                _eventAggregator.Subscribe(this);

                _trunkedMenusList = new ObservableCollection<ProgrammableMenusTrunkedList>(ToneEncodeOption.EnumToListSortAscending<ProgrammableMenusTrunkedList>());
                _convMenusList = new ObservableCollection<ProgrammableMenusConvList>(ToneEncodeOption.EnumToListSortAscending<ProgrammableMenusConvList>());
                // Creates the programmable menu option on the current personality. When it is
                // null, the model and CurrentElement stay unset and no exception is raised.
                ProgrammableMenusOptionsModel programmableMenu = CurrentPersonalityModel.CreateOption<ProgrammableMenusOptionsModel>(ViewModelEnum.ProgrammableMenu);
                if (programmableMenu != null)
                {
                    // AddCollections receives the option and its ProgrammableMenuList, and its
                    // result is cast with as. The cast yields null for any other type, so the next
                    // line would throw and the catch would dispose the instance.
                    ProgrammableMenuOptionModel model = CurrentPersonalityModel.AddCollections<ProgrammableMenuOptionModel>(programmableMenu, programmableMenu.ProgrammableMenuList) as ProgrammableMenuOptionModel;
                    _currentProgrammableMenuModel = model;
                    // Clears the entry's link to its personality before it becomes CurrentElement,
                    // in the same order the keypad view model uses for its option.
                    _currentProgrammableMenuModel.CurrentPersonalityModel = null;
                    CurrentElement = _currentProgrammableMenuModel;
                }
            }
            catch
            {
                // Failures in normal mode are not logged or shown; the instance is only disposed.
                this.Dispose(); 
            }

        }
        #endregion

        /// <summary>
        /// Fills the error panel with a fixed element and display name, this object's Guid, and
        /// empty child details. Neither constructor calls it.
        /// </summary>
        public void SetDefaultErrorFields()
        {
            this._errorPanelFields.Element = "Programmable Menu Options";
            this._errorPanelFields.Name = "Programmable Menu Options";
            this._errorPanelFields.Guid = Guid;
            this._errorPanelFields.ChildGuid = string.Empty;
            this._errorPanelFields.ErrChildObject = null;
        }
        /// <summary>
        /// Description :This function used to validate Site Alias
        /// </summary>
        /// <param name="isTrunk"></param>
        /// <param name="value"></param>
        /// <param name="errorName"></param>
        /// <param name="errorField"></param>
        /// <param name="hasError"></param>
        public  unsafe void ValidateSiteAlias(bool isTrunk, int value, string errorName, string errorField,bool* hasError)
        {
            // hasError must point at a bool owned by the caller; it is dereferenced and passed
            // with ref, so the caller's own variable is the one passed to SetDataErrorForRadios.
            // For trunked menus the compared value is the integer of
            // ProgrammableMenusTrunkedList.Site; otherwise it stays 0.
            int radio;
             int siteAliasInt=0;
            // Add validation check fiel=d
            if(isTrunk)
            {
                siteAliasInt = Convert.ToInt32(ProgrammableMenusTrunkedList.Site);
            }
            // Example: isTrunk is true and value equals the Site number, on a radio that is
            // neither ID_XG100M_CH721_Radio nor ID_XL200M_VCH; this reports the translated
            // SiteAliasErrMsg under errorName and errorField. Either of those two radios, or a
            // null personality or synopsis, reports nothing.
            if (value == siteAliasInt && CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel!= null)
            {
                radio = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                // Allow only  XGi and Mobile to show error message for changing site Alias to RSSI
                if (radio != Convert.ToInt32(Radios.ID_XG100M_CH721_Radio) && radio != Convert.ToInt32(Radios.ID_XL200M_VCH))
                {
                    // IsSupportedRadioType is evaluated at this point and its current result
                    // passed along with the translated message and both names.
                    SetDataErrorForRadios(errorName, string.Format(Translate.Translate("SiteAliasErrMsg").ToString()),errorField,errorName, IsSupportedRadioType, ref *hasError);
                }
            }
        }

        #region Exposed Properties
        public string Index
        {

            // Index holds a numeric string. The setter stores it in _index and in the model, then
            // maps it to a trunked and conventional menu pair.
            get { return CurrentProgrammableMenuModel.Index; }
            set
            {
                {
                    _index = value;
                    _currentProgrammableMenuModel.Index = value;

                    //Assign Trunked Menu and Conventional Menus in Userroutable options
                    switch (Convert.ToInt16(value))
                    {
                        case (Int16)ShownUserRoutableOptionsNo.Image:
                            _trunkedMenu = ProgrammableMenusTrunkedList.Image;
                            _convMenu = ProgrammableMenusConvList.Image;
                            break;
                        case (Int16)ShownUserRoutableOptionsNo.PatchScanList:
                            _trunkedMenu = ProgrammableMenusTrunkedList.PatchScanList;
                            _convMenu = ProgrammableMenusConvList.ScanList1;
                            break;
                        case (Int16)ShownUserRoutableOptionsNo.Radio:
                            _trunkedMenu = ProgrammableMenusTrunkedList.Radio;
                            _convMenu = ProgrammableMenusConvList.Radio;
                            break;
                        case (Int16)ShownUserRoutableOptionsNo.SiteList:
                            _trunkedMenu = ProgrammableMenusTrunkedList.SiteList;
                            _convMenu = ProgrammableMenusConvList.SiteList;
                            break;
                        case (Int16)ShownUserRoutableOptionsNo.AbbreviatedGSSID:
                            _trunkedMenu = ProgrammableMenusTrunkedList.AbbreviatedGSSID;
                            _convMenu = ProgrammableMenusConvList.AbbreviatedGSSID;
                            break;
                        case (Int16)ShownUserRoutableOptionsNo.ZoneCAlias:
                            _trunkedMenu = ProgrammableMenusTrunkedList.ZoneCAlias;
                            _convMenu = ProgrammableMenusConvList.ZoneCAlias;
                            break;
                        case (Int16)ShownUserRoutableOptionsNo.ZoneList:
                            _trunkedMenu = ProgrammableMenusTrunkedList.ZoneList;
                            _convMenu = ProgrammableMenusConvList.ZoneList;
                            break;
                        case (Int16)ShownUserRoutableOptionsNo.Unit:
                            _trunkedMenu = ProgrammableMenusTrunkedList.Unit;
                            _convMenu = ProgrammableMenusConvList.Unit;
                            break;
                        case (Int16)ShownUserRoutableOptionsNo.ChannelSelectOption:
                            _trunkedMenu = ProgrammableMenusTrunkedList.ChannelSelectOption;
                            _convMenu = ProgrammableMenusConvList.GroupOrChannelSelect;
                            break;
                        case (Int16)ShownUserRoutableOptionsNo.TGroup:
                            _trunkedMenu = ProgrammableMenusTrunkedList.TGroup;
                            _convMenu = ProgrammableMenusConvList.GroupOrChannel;
                            break;
                        case (Int16)ShownUserRoutableOptionsNo.WhoCalledFleet:
                            _trunkedMenu = ProgrammableMenusTrunkedList.WhoCalledFleet;
                            _convMenu = ProgrammableMenusConvList.FleetNameAlias;
                            break;
                        case (Int16)ShownUserRoutableOptionsNo.Site:
                            _trunkedMenu = ProgrammableMenusTrunkedList.Site;
                            _convMenu = ProgrammableMenusConvList.ConventionalSite;
                            break;
                        case (Int16)ShownUserRoutableOptionsNo.ScanStatus:
                            _trunkedMenu = ProgrammableMenusTrunkedList.ScanStatus;
                            _convMenu = ProgrammableMenusConvList.ScanMode;
                            break;
                        case (Int16)ShownUserRoutableOptionsNo.NeighbourChannelSelect:
                            _trunkedMenu = ProgrammableMenusTrunkedList.NeighbourChannelSelect;
                            _convMenu = ProgrammableMenusConvList.NeighbourChannelSelect;
                            break;
                        case (Int16)ShownUserRoutableOptionsNo.TalkgroupList:
                            _trunkedMenu = ProgrammableMenusTrunkedList.TalkgroupList;
                            _convMenu = ProgrammableMenusConvList.NetIDList;
                            break;
                        //UUID feature
                        case (Int16)ShownUserRoutableOptionsNo.UUID:
                            _trunkedMenu = ProgrammableMenusTrunkedList.UUID;
                            _convMenu = ProgrammableMenusConvList.UUIDList;
                            break;
                        default:
                            _trunkedMenu = ProgrammableMenusTrunkedList.None;
                            _convMenu = ProgrammableMenusConvList.None;
                            break;
                    }
                }
            }
        }
                /// <summary>
        /// Conventional and Trunked Menu Options
        /// </summary>
        public ObservableCollection<ProgrammableMenusTrunkedList> TrunkedMenusList
        {
            get { return _trunkedMenusList; }
            // Replacing a whole collection raises no PropertyChanged, and it also changes which
            // values the TrunkedMenu and ConvMenu setters accept.
            set { _trunkedMenusList = value; }
        }

        public ObservableCollection<ProgrammableMenusConvList> ConvMenusList
        {
            get { return _convMenusList; }
            set { _convMenusList = value; }
        }

        public ProgrammableMenusTrunkedList TrunkedMenu
        {

            get { return CurrentProgrammableMenuModel.TrunkedMenu; }
            set
            {
                
                {
                    // A value missing from TrunkedMenusList becomes None before it reaches the
                    // model, so this setter never stores a value outside the current list.
                    // PropertyChanged is raised by the string name "TrunkedMenu" on every
                    // assignment.
                    value = TrunkedMenusList.Contains(value) ? value : ProgrammableMenusTrunkedList.None;

                    _trunkedMenu = value;
                    CurrentProgrammableMenuModel.TrunkedMenu = value;
                    
                    RaisePropertyChanged("TrunkedMenu");
                }
            }
        }

        public ProgrammableMenusConvList ConvMenu
        {

            get { return CurrentProgrammableMenuModel.ConvMenu; }
            set
            {
                {
                    // The same rule applies on the conventional side: values not in ConvMenusList
                    // become ProgrammableMenusConvList.None before the model is written.
                    value = ConvMenusList.Contains(value) ? value : ProgrammableMenusConvList.None;

                    _convMenu = value;
                    CurrentProgrammableMenuModel.ConvMenu = value;
                    RaisePropertyChanged("ConvMenu");
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                 // Returns true only when the current personality view model and its perSynop
                 // exist and the active radio ID, read again for each comparison, matches one of
                 // the twelve listed radios. The inner else returns false for any other radio, and
                 // the final return covers a missing view model or perSynop.
                 if(PersonalityDistributor._currentPersViewModel !=null && PersonalityDistributor._currentPersViewModel.perSynop !=null)
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100M_CH100_Radio) || 
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL200M_VCH) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG_15PE) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.NXR_600A) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.NXR_B61L) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.D_500i) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.D_500_i_PTP_SLAVE) ||       
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL200_Radio) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XL185P_Radio) ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio)||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.DVP_XG_25M_VCH)||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.NXR_700I))
                return true;
              else 
              return false;   
                 return false;
            }
        }
        public ProgrammableMenuOptionModel CurrentProgrammableMenuModel
        {

            // No setter exists, and only the constructors assign the backing field.
            get { return _currentProgrammableMenuModel; }
        }
        #endregion

        /// <summary>
        /// Remove the CurrentViewModel Object
        /// </summary>
        public override void ViewModelDeactivate()
        {
            // Remove Current View Model
            base.ViewModelDeactivate();           
        }
    }
}
