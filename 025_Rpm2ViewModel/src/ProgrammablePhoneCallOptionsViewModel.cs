/*
 * Keeps a personality model's programmable phone call options in step with an editable grid: each
 * ProgrammablePhoneCallModel is wrapped in a ProgrammablePhoneCallOption and held in an observable
 * row list. The chosen call count ("1" to "10") decides how many rows are shown; raising it adds
 * rows through CreateCall and lowering it hides the rows past the count. Add, delete, duplicate
 * and move operations change the row list, then ResetOrderPCall rebuilds the model's list from it
 * in row order with two-digit Order values. _validationflag is shared state that decides which
 * change notification the selection and count properties raise, and it is pushed onto the rows
 * while orders are rewritten. On deactivation, Closing moves numbered rows into visible slots,
 * removes hidden rows and renumbers what is left.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Yaml.Serialization;
using System.Security.Policy;
using System.Windows.Documents;
using RPM2_Model;
using RPM2_Utilities;
using System.Runtime.ExceptionServices;
using System.Windows;

namespace RPM2_ViewModel
{
    /// <summary>
    /// This class holds all logic related to Programmable phone call options section
    ///</summary>
    [DefaultMember("Item")]
    public class ProgrammablePhoneCallOptionsViewModel : ErrorModelBase, IHandle<ProgrammablePhoneCallOption>
    {
        #region "Variables"
        /// <summary>
        /// While updation we should have overriden method
        ///</summary>
        public bool _validationflag;

        /// <summary>
        /// Rows picked in the grid, possibly several at once; delete and duplicate act on these.
        /// </summary>
        private ObservableCollection<object> _selectedProgrammablePhoneCallOptions;
        /// <summary>
        /// The single current row, set last to whichever row was just loaded or created.
        /// </summary>
        private ProgrammablePhoneCallOption _selectedProgrammablePhoneCallOption;
        /// <summary>
        /// Row list shown in the grid; ResetOrderPCall treats its order as the saved order of the
        /// model's calls.
        /// </summary>
        private ObservableCollection<object> _ipProgrammablePhoneCallOption = null;
        /// <summary>
        /// Choices offered for the call count, filled by SetDefaultValues.
        /// </summary>
        private List<string> _callNumberList;
        private String _selectedProgramCallNumber;
        /// <summary>
        /// Row count kept as text for binding, refreshed from the row list's Count.
        /// </summary>
        private string _itemsCount;

        /// <summary>
        /// Cache written every time ProgrammablePhoneCallOptionCount is read.
        /// </summary>
        private Int32 _programmablephoneCallCount = 0;

        private bool _isEditable;
        private bool _isHidden;
        /// <summary>
        /// False when the call count is 1, true for any other count; read through MoveUpDownEnable.
        /// </summary>
        private bool _bMoveUpDownEnable;
        #endregion
        #region "Get and Set"

        /// <summary>
        /// Options model whose IprogrammablePhoneCallOptions list is rebuilt from the rows by
        /// ResetOrderPCall.
        /// </summary>
        private ProgrammablePhoneCallOptionsModel _currentProgrammablePhoneCallOptionsModel;              //AEET-1
        #endregion

        #region "Constructor"
        /// <summary>
        /// Constructor for Programmable Phone Call Options
        /// </summary>
        public ProgrammablePhoneCallOptionsViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers _windowManager)
            : base(model, option, _windowManager)                                                                           //AEET-3
        {
            // If any step fails, the base class is disposed before the exception is rethrown, so
            // its cleanup runs even though the caller never gets the object.
            try
            {
                // The options model must be fetched first, because SetDefaultValues and the call
                // count property read and write through it.
                this._currentProgrammablePhoneCallOptionsModel = model.GetOption<ProgrammablePhoneCallOptionsModel>(ViewModelEnum.ProgrammablePhoneCallOptions);   //AEET-3

                this._ipProgrammablePhoneCallOption = new ObservableCollection<object>();

                // Held true while loading, so the selection and count setters use
                // NotifyOfPropertyChange and ResetOrderPCall passes the flag on to each row.
                this._validationflag = true;

                // Wraps every stored call model in a row in the stored order, so row positions
                // match the model list from the start.
                foreach (ProgrammablePhoneCallModel commsNetworkPhoneCall in this._currentProgrammablePhoneCallOptionsModel.IprogrammablePhoneCallOptions)
                {
                    ProgrammablePhoneCallOption objCommsNetworkCall = new ProgrammablePhoneCallOption(commsNetworkPhoneCall);
                    this._ipProgrammablePhoneCallOption.Add(objCommsNetworkCall);
                    // Selecting each row as it is added leaves the last loaded row selected.
                    this.SelectedProgrammablePhoneCallOption = objCommsNetworkCall;
                }

                this._isEditable = true;

                this._itemsCount = "0";
                this._bMoveUpDownEnable = false;
                this._selectedProgrammablePhoneCallOptions = new ObservableCollection<object>();

                // Runs after the rows are loaded: if the model has no call count yet, the count is
                // set to "10", which shows the loaded rows and creates more until there are ten.
                SetDefaultValues();

                // With seven stored calls and the default count of ten, three rows are created
                // above, so this sets ItemsCount to "10".
                this.ItemsCount = Convert.ToString(this._ipProgrammablePhoneCallOption.Count);
                // Later edits leave the flag false, so the selection and count setters fall back
                // to RaisePropertyChanged.
                this._validationflag = false;
            }
            catch (Exception)
            {
                // Releases the base class's resources before the failure is passed on.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Default ProgrammablePhoneCallOptions Constructor to be used to create Yaml at runtime
        /// </summary>
        public ProgrammablePhoneCallOptionsViewModel()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel", new object[] { "ProgrammablePhoneCallOptionsViewModel()" });

                // Creates a new, empty options model through the personality instead of loading
                // stored calls.
                this._currentProgrammablePhoneCallOptionsModel = CurrentPersonalityModel.CreateOption<ProgrammablePhoneCallOptionsModel>(ViewModelEnum.ProgrammablePhoneCallOptions);
                // Detaches the new model from the personality, so only this view model holds it.
                this._currentProgrammablePhoneCallOptionsModel.CurrentPersonalityModel = null;
                this.CurrentElement = this._currentProgrammablePhoneCallOptionsModel;

                _isEditable = true;
                // Only when a current personality view model exists is its event aggregator shared
                // and the Closing handler attached to deactivation.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                    AttemptingDeactivation += this.Closing;
                }
                this._bMoveUpDownEnable = false;
                // Both lists start empty; SetDefaultValues may then fill the row list by choosing
                // a count of ten.
                this._ipProgrammablePhoneCallOption = new ObservableCollection<object>();
                this._selectedProgrammablePhoneCallOptions = new ObservableCollection<object>();
                SetDefaultValues();

                Logger.TraceExitMethod(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel", new object[] { "ProgrammablePhoneCallOptionsViewModel()" });
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel", new object[] { "RunBusinessRule()", "throw Exception" });
                Logger.TraceExitMethod(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel",new object[] {"RunBusinessRule()"});
                // Disposes the base class before the failure reaches the caller, as the other
                // constructor does.
                base.Dispose(true);
                throw;
            }
        }

        #endregion

        #region "Cleanup method"

        /// <summary>
        /// Detaches SetsCollection_Changed from the row list; Dispose calls this when disposing is
        /// true.
        /// </summary>
        private void Cleanup()
        {
            UnSubscribeEvents();
        }

        #endregion
        /// <summary>
        /// Handles the aggregator message type by doing nothing; a derived class may override it.
        /// </summary>
        public virtual void Handle(ProgrammablePhoneCallOption message)
        {

        }

        #region "Helper methods"
        /// <summary>
        /// Set DefaultValues of the Controls
        /// </summary>
        public void SetDefaultValues()
        {
            // Builds a new list on every call, holding the text values "1" to "10" in ascending
            // order.
            this._callNumberList = new List<string>();
            this._callNumberList.Add("1");
            this._callNumberList.Add("2");
            this._callNumberList.Add("3");
            this._callNumberList.Add("4");
            this._callNumberList.Add("5");
            this._callNumberList.Add("6");
            this._callNumberList.Add("7");
            this._callNumberList.Add("8");
            this._callNumberList.Add("9");
            this._callNumberList.Add("10");

            // The getter reads the options model, so this is null only when the model holds no
            // call count yet.
            if (this.SelectedProgramPhoneCallNumber == null)
            {
                // Index 9 holds "10", the largest count, and going through the setter applies that
                // count to the rows.
                this.SelectedProgramPhoneCallNumber = this._callNumberList[9];
            }
        }

        /// <summary>
        /// Set custom values to the fields in Error panel
        /// </summary>
        public void SetDefaultErrorFields()
        {
            // Fills the shared error panel fields so errors raised here name this section and
            // point back to this view model, with no child row.
            _errorPanelFields.Element = "Programmable Phone Call Options";
            _errorPanelFields.Name = "Programmable Phone Call Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = string.Empty;
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.RadioType = String.Empty;
        }


        /// <summary>
        /// This will reset values of PhoneCall options  to default
        /// </summary>
        /// <param name="PPCoption"></param>
        public void ResetProgrammablePhoneCallOptionValues(ProgrammablePhoneCallOption PPCoption)
        {
            // Clears the row in place instead of removing it, so the row keeps its slot in the
            // grid and its model stays in the model list.
            PPCoption.Order = string.Empty;
            PPCoption.CallName = string.Empty;
            // LongName is cleared only when the row has it enabled.
            if (PPCoption.IsLongNameEnable)
            {
                PPCoption.LongName = string.Empty;
            }
            PPCoption.CallDigital = false;
            // Display setting goes back to "0", and the number becomes an empty string, which
            // RenumCallList counts as an empty row.
            PPCoption.CallDisplay = "0";
            PPCoption.Number = "";
            PPCoption.IsCallEncrypted = false;
        }

        /// <summary>
        /// This method will check wheather record is filled or not
        /// </summary>
        /// <param name="SelectedProgrammablePhoneCallOption"></param>
        /// <returns></returns>
        public bool IsRecordNotFilled(ProgrammablePhoneCallOption SelectedProgrammablePhoneCallOption)
        {
            // Returns true only when the row has both a call name and a number; a null or empty
            // value in either gives false.
            if ((!string.IsNullOrEmpty(SelectedProgrammablePhoneCallOption.CallName)) && (!string.IsNullOrEmpty(SelectedProgrammablePhoneCallOption.Number)))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Validation handler: the result is invalid when any other row holds, as its Number, the
        /// unit id in args written as text.
        /// </summary>
        public void IsNumberPresent(object sender, ValidateSubGroupOfMGEventArgs args)
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel", new object[] { "IsNumberPresent(Object^ sender, ValidateSubGroupOfMGEventArgs^ args)" });
                // Starts valid and can only be switched to invalid by the loop below.
                args.Valid = true; 
                int uindex = args.UnitId;
                // The row being checked comes in as sender and is skipped in the comparison.
                ProgrammablePhoneCallOption sourceObj = sender as ProgrammablePhoneCallOption;
                ProgrammablePhoneCallOption matchObj = null;
                if (_ipProgrammablePhoneCallOption != null && _ipProgrammablePhoneCallOption.Count > 0)
                {
                    int count = 0; //traking ProgrammablePhoneCallOption count out of _ipProgrammablePhoneCallOption.
                    foreach (ProgrammablePhoneCallOption obj in _ipProgrammablePhoneCallOption)
                    {
                        // Rows whose number is "0" never count as a clash.
                        if (obj != sourceObj && obj.Number != "0")
                        {
                            // With UnitId 5, another row whose Number is "5" makes args.Valid
                            // false.
                            if (obj.Number == Convert.ToString(uindex))
                            {
                                args.Valid = false; //IndexArray2 Phone Number match with any Number attribute of ProgrammablePhoneCallOption
                            }
                            else if (obj.Number == sourceObj.Number)
                            {
                                //increasing count when Number attribute of ProgrammablePhoneCallOption is match with other
                                matchObj = obj;
                                count++;
                            }
                        }
                    }
                }
                Logger.TraceExitMethod(Logger.ScreenType.VM_Screen, "ProgrammableIndividualCallOptionsViewModel", new object[] { "IsNumberPresent(Object^ sender, ValidateSubGroupOfMGEventArgs^ args)" });
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel", new object[] { "IsNumberPresent()", "throw Exception" });
                Logger.TraceExitMethod(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel", new object[] { "IsNumberPresent()" });
                throw;
            }
        }

        #endregion

        #region "Methods"
        /// <summary>
        /// This will add  PhoneCall Option to Programmable phone Call options list 
        /// </summary>

        public void CreateCall()
        {
            // Adds one visible empty row at the end of the list and selects it.
            AddPPOptionCall();
        }

        /// <summary>
        /// This is used to delete the Programmable PhoneCall Options
        /// </summary>
        public void DeleteCalls()
        {
            // Errors are logged and then rethrown to the caller.
            try
            {
                this.RemovePPOptionCall();
            }
            catch (Exception objException)
            {
                Logger.Error(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel", new object[] { "DeleteCalls()", "throw Exception" });
                Logger.TraceExitMethod(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel",new object[] {"DeleteCalls()"});
                throw;
            }
        }

        /// <summary>
        /// This is used to duplicate the existing Programmable PhoneCall option
        /// </summary>
        public void DuplicateCalls()
        {
            // Errors are logged and then rethrown to the caller.
            try
            {
                this.DuplicatePPOptionCall();
            }
            catch (Exception objException)
            {
                Logger.Error(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel", new object[] { "DuplicateCalls()", "throw Exception" });
                Logger.TraceExitMethod(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel",new object[] {"DuplicateCalls()"});
                throw;
            }
        }

        /// <summary>
        /// This is used to reset the order of the Programmable PhoneCall Options
        /// </summary>
        public void ResetOrderPCall()
        {
            try
            {
                // Empties the model's list and refills it from the rows below, so the model ends
                // up in the grid's order, hidden rows included.
                this._currentProgrammablePhoneCallOptionsModel.IprogrammablePhoneCallOptions.Clear();
                foreach (object bObject in this._ipProgrammablePhoneCallOption)
                {
                    ProgrammablePhoneCallOption pProgrammablePhoneCallOption = (ProgrammablePhoneCallOption)bObject;

                    // When the view model is validating, the row's own flag is raised before its
                    // Order is written and lowered right after.
                    if (this._validationflag == true)
                    {
                        pProgrammablePhoneCallOption._validationflag = true;
                    }

                    // Order is the row's 1-based position as two digits, so the third row gets
                    // "03".
                    pProgrammablePhoneCallOption.Order = (this._ipProgrammablePhoneCallOption.IndexOf(bObject) + 1).ToString("00");
                    pProgrammablePhoneCallOption._validationflag = false;
                    // Adds each row's own model, so after this the model list holds exactly the
                    // models behind the current rows.
                    this._currentProgrammablePhoneCallOptionsModel.IprogrammablePhoneCallOptions.Add(pProgrammablePhoneCallOption.CurrentProgrammablePhoneCallModel);

                }
            }
            catch (Exception objException)
            {
                throw;
            }
        }

        /// <summary>
        /// To move up the row
        /// </summary>
        public void MoveUpGroup()
        {
            try
            {
                // Does nothing when no row is selected.
                if (this.SelectedProgrammablePhoneCallOption != null)
                {
                    int selectedIndex = this._ipProgrammablePhoneCallOption.IndexOf(this.SelectedProgrammablePhoneCallOption);

                    // A row already at the top (index 0) is left where it is; after a move,
                    // ResetOrder rewrites both the orders and the model list.
                    if (selectedIndex > 0)
                    {
                        this._ipProgrammablePhoneCallOption.Move(selectedIndex, (selectedIndex - 1));
                        ResetOrder();

                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel", new object[] { "MoveUpGroup()", "throw Exception" });
                Logger.TraceExitMethod(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel",new object[] {"MoveUpGroup()"});
                throw;
            }
        }
        /// <summary>
        /// To move down the row
        /// </summary>
        public void MoveDownGroup()
        {
            try
            {
                if (this.SelectedProgrammablePhoneCallOption != null)
                {
                    int selectedIndex = this._ipProgrammablePhoneCallOption.IndexOf(this.SelectedProgrammablePhoneCallOption);

                    // A row at the last index is not moved down.
                    if (selectedIndex < this._ipProgrammablePhoneCallOption.Count - 1)
                    {
                        this._ipProgrammablePhoneCallOption.Move(selectedIndex, (selectedIndex + 1));
                        // Rewrites the two-digit orders and the model list to match the new
                        // positions.
                        ResetOrder();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel", new object[] { "MoveDownGroup()", "throw Exception" });
                Logger.TraceExitMethod(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel",new object[] {"MoveDownGroup()"});
                throw;
            }
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// To Get the ProgrammablePhoneCall Options
        /// </summary>
        public ObservableCollection<object> iProgrammablePhoneCallOptions
        {
            // Returns the row list itself, so changes made through it are seen here.
            get { return _ipProgrammablePhoneCallOption; }
            set
            {
                // Replacing the list also rebuilds the model's list from the new rows.
                _ipProgrammablePhoneCallOption = value;
                ResetOrder();
            }
        }
        /// <summary>
        /// To Get the PhoneCall numbers
        /// </summary>

        public List<string> PhoneCallNumberList
        {
            // The choices for the call count, "1" to "10" once SetDefaultValues has run.
            get { return this._callNumberList; }
            set
            {
                _callNumberList = value;
                NotifyOfPropertyChange("PhoneCallNumberList");
            }
        }

        /// <summary>
        /// To Get selected CallNumber
        ///  </summary>
        public string SelectedProgramPhoneCallNumber
        {
            // The call count is kept on the options model, not on this view model.
            get { return CurrentProgrammablePhoneCallOptionsModel.SelectedProgramPhoneCallNumber; }
            set
            {
                // The old count is read before the new value is stored; a null value converts to
                // 0, and text that is not a number throws a FormatException.
                int index = Convert.ToInt32(CurrentProgrammablePhoneCallOptionsModel.SelectedProgramPhoneCallNumber);
                CurrentProgrammablePhoneCallOptionsModel.SelectedProgramPhoneCallNumber = value;
                int index1;
                index1 = Convert.ToInt32(CurrentProgrammablePhoneCallOptionsModel.SelectedProgramPhoneCallNumber);
                // Row count taken before any row is added, so the loops compare against the list
                // as it was when the setter began.
                int objectCount = (this._ipProgrammablePhoneCallOption?.Count ?? 0);
                // A count of ten shows the first ten rows and creates any that are missing; it
                // hides nothing and does not run RenumCallList.
                if (index1 == 10)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        if (objectCount > i)
                        {
                            ((ProgrammablePhoneCallOption)this._ipProgrammablePhoneCallOption[i]).IsHidden = false;
                        }
                        else
                        {
                            // Each missing position adds one row, so with seven rows, choosing ten
                            // adds three.
                            CreateCall();
                        }
                    }
                }
                else if (index > index1)
                {
                    for (int i = 0; i < index1; i++)
                    {
                        ((ProgrammablePhoneCallOption)this._ipProgrammablePhoneCallOption[i]).IsHidden = false;
                    }
                    for (int j = index1; j < this._ipProgrammablePhoneCallOption.Count; j++)
                    {
                        ((ProgrammablePhoneCallOption)this._ipProgrammablePhoneCallOption[j]).IsHidden = true;
                    }
                    // Moves numbered rows ahead of empty ones and clears the multi-selection,
                    // which may hold rows that are now hidden.
                    RenumCallList();
                    this.SelectedProgrammablePhoneCallOptions.Clear();
                }
                else if (index < index1)
                {
                    for (int i = 0; i < index1; i++)
                    {
                        if (objectCount > i)
                        {
                            ((ProgrammablePhoneCallOption)this._ipProgrammablePhoneCallOption[i]).IsHidden = false;
                        }
                        else
                        {
                            CreateCall();
                        }
                    }

                    for (int j = index1; j < this._ipProgrammablePhoneCallOption.Count; j++)
                    {
                        ((ProgrammablePhoneCallOption)this._ipProgrammablePhoneCallOption[j]).IsHidden = true;
                    }
                    RenumCallList();
                }
                // Move up and move down are enabled for every count except 1.
                if (Convert.ToInt32(CurrentProgrammablePhoneCallOptionsModel.SelectedProgramPhoneCallNumber) == 1)
                {
                    this._bMoveUpDownEnable = false;
                }
                else
                {
                    this._bMoveUpDownEnable = true;
                }
                // Publishes this view model on the event aggregator, so any handler subscribed for
                // it sees the new count.
                _eventAggregator.Publish(this);

                // Rewrites orders and the model list after rows were created, hidden or moved,
                // then tells the view the count, CheckRowCount and MoveUpDownEnable may have
                // changed.
                ResetOrder();
                NotifyOfPropertyChange("SelectedProgramPhoneCallNumber");
                NotifyOfPropertyChange("CheckRowCount");
                NotifyOfPropertyChange("MoveUpDownEnable");
            }
        }
        /// <summary>
        /// To get whether editable or not
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEditable
        {
            // Set true by both constructors.
            get { return _isEditable; }
            set { _isEditable = value; NotifyOfPropertyChange("IsEditable"); }

        }
        /// <summary>
        /// To Get the  pCall Option count
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int ProgrammablePhoneCallOptionCount
        {
            // Reads the live row count on every access and stores it in the cached field.
            get {
                this._programmablephoneCallCount = this._ipProgrammablePhoneCallOption.Count;
                return _programmablephoneCallCount;
            }
        }
        /// <summary>
        /// To Set the ProgrammablePhoneCall Options
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ProgrammablePhoneCallOption SelectedProgrammablePhoneCallOption
        {
            // The setter picks NotifyOfPropertyChange or RaisePropertyChanged according to
            // _validationflag.
            get { return _selectedProgrammablePhoneCallOption; }
            //To communicate if the validation flag is true then only we need to send notify change
            set
            {
                _selectedProgrammablePhoneCallOption = value;

                if (this._validationflag)
                {


                    NotifyOfPropertyChange("SelectedProgrammablePhoneCallOption");
                }
                else
                {
                    //RaisePropertyChanged will not update the vaidation
                    RaisePropertyChanged("SelectedProgrammablePhoneCallOption");
                }

            }
        }
        /// <summary>
        /// To get or set the selected Option objects
        /// </summary>
        public ObservableCollection<object> SelectedProgrammablePhoneCallOptions
        {
            // The setter swaps the whole collection and raises RaisePropertyChanged for it.
            get { return _selectedProgrammablePhoneCallOptions; }
            set
            {
                _selectedProgrammablePhoneCallOptions = value;
                RaisePropertyChanged("SelectedProgrammablePhoneCallOptions");
            }
        }

        /// <summary>
        /// To Get and sets the no of ProgrammablePhoneCall Options present 
        /// </summary>
        public string ItemsCount
        {
            // The setter stores text such as "10"; the notification it raises depends on
            // _validationflag.
            get { return _itemsCount; }
            set
            {
                _itemsCount = value;
                //To Communicate if the validation flag is true then only needed to send notify change
                if (this._validationflag)
                {
                    NotifyOfPropertyChange("ItemsCount");
                }
                else
                {
                    //RaisePropertyChanged will not update the validation
                    RaisePropertyChanged("ItemsCount");
                }
            }
        }

        /// <summary>
        /// The result depends only on the first selected row: false when that row has both a call
        /// name and a number, true when it does not, and false when nothing is selected.
        /// </summary>
        public bool IsProgPhoneCallRecordFilled
        {
            get
            {
                //push that selected ProgrammablePhoneCallOption object in to loop and pass it into IsRecordNotFilled  method to check whether record is filled or not.
                //if any one of the selected ProgrammablePhoneCallOption object record filled then return false that mean stop operation. 
                foreach (ProgrammablePhoneCallOption optionsIndividualCall in this.SelectedProgrammablePhoneCallOptions)
                {
                    if (IsRecordNotFilled(optionsIndividualCall))
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
        }


        /// <summary>
        /// True for any call count other than "0", including when no count is set.
        /// </summary>
        public bool CheckRowCount
        {
            get { return ((SelectedProgramPhoneCallNumber != "0")); }
        }

        /// <summary>
        /// Reflects the field written by the call count setter; it raises no change event itself,
        /// as the setter notifies for it.
        /// </summary>
        public bool MoveUpDownEnable
        {
            get
            {
                return this._bMoveUpDownEnable;
            }
        }

        /// <summary>
        /// Deactivates every row; the row subscriptions on the aggregator are removed in bulk only
        /// when there was at least one row.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            var AtleastOneChanged = false;
            // Each item is cast to ProgrammablePhoneCallOption by the foreach, so any other type
            // in the list throws.
            foreach (ProgrammablePhoneCallOption _programmablephonecalloption in iProgrammablePhoneCallOptions)
            {
                _programmablephonecalloption.ViewModelDeactivate(true);
                AtleastOneChanged = true;
            }
            if (AtleastOneChanged)
            {
                _eventAggregator.BulkUnSubscribe("ProgrammablePhoneCallOption");
            }
            // Base deactivation runs last, after the rows have been handled.
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// AEET-1 This modal will get/set the data from ProgrammablePhoneCallOptionsModel
        /// </summary>
        public ProgrammablePhoneCallOptionsModel CurrentProgrammablePhoneCallOptionsModel
        {
            // Read-only; both constructors set it before anything else uses it.
            get { return _currentProgrammablePhoneCallOptionsModel; }
        }
        #endregion

        #region "Event Methods"

        /// <summary>
        /// Runs on each change to the row list once SubscribeEvents has attached it, keeping
        /// ItemsCount equal to the row count as text.
        /// </summary>
        public void SetsCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
        {
            ItemsCount = Convert.ToString(this._ipProgrammablePhoneCallOption.Count);
        }

        #endregion

        #region "PrivateMethods"

        /// <summary>
        /// AEET-3 This will add  ProgrammablePhoneCall Option to Options list and also add it to recoed
        /// </summary>

        public void AddPPOptionCall()
        {
            // The personality creates the new call model and adds it to the options model's list;
            // the new row wraps that model.
            ProgrammablePhoneCallOption ProgrammablePhoneCallOption = new ProgrammablePhoneCallOption(CurrentPersonalityModel.AddCollections<ProgrammablePhoneCallModel>(this._currentProgrammablePhoneCallOptionsModel, this._currentProgrammablePhoneCallOptionsModel.IprogrammablePhoneCallOptions) as ProgrammablePhoneCallModel);                                      
            this._ipProgrammablePhoneCallOption.Add(ProgrammablePhoneCallOption);
            // Order is the new row count as two digits, so the seventh row gets "07".
            ProgrammablePhoneCallOption.Order = (this._ipProgrammablePhoneCallOption.Count).ToString("00");
            ProgrammablePhoneCallOption.Number = "";
            ProgrammablePhoneCallOption.IsHidden = false;
            // Selects the new row, so a run of CreateCall calls leaves the last created row
            // selected.
            SelectedProgrammablePhoneCallOption = ProgrammablePhoneCallOption;
        }

        /// <summary>
        /// Empties the selected rows instead of removing them, then adds rows only while the list
        /// is shorter than the call count.
        /// </summary>
        public void RemovePPOptionCall()
        {
            try
            {
                //while clearing of preset list, if control goes to clear list, selected list will not get clear so need to check selected list count
                if ((this.SelectedProgrammablePhoneCallOptions != null) && (this.SelectedProgrammablePhoneCallOptions.Count > 0))
                {
                    // The progress bar text is looked up through the translator and the bar is
                    // stopped once the selected rows are cleared.
                    ProgressBar.ShowProgressBar(Translator.Translate.Translate("DeletingSelectedCall").ToString());
                    //going deep copy so that will not get any issue with reference, this issue coming while testing first it will be deleting, if again try to delete will 
                    //get error because we have return to empty string so reference code line will be change and index will be update to first
                    foreach (ProgrammablePhoneCallOption modelPhoneCallOption in this.SelectedProgrammablePhoneCallOptions)
                    {
                        // Each selected row is cleared in place, so the rows keep their positions
                        // and the selection keeps its members.
                        ResetProgrammablePhoneCallOptionValues(modelPhoneCallOption);
                    }
                    ProgressBar.StopProgressbar();
                    // Tells the view to read IsCallsCountReached again after rows were cleared.
                    NotifyOfPropertyChange("IsCallsCountReached");
                    //User can select with ctrl key also and we have not added any one specific way about selection, so take it in one loop for deletion
                    // The cleared rows stay in place, so a row is added only while the list holds
                    // fewer rows than the chosen count.
                    foreach (ProgrammablePhoneCallOption modelPhoneCallOption in this.SelectedProgrammablePhoneCallOptions)
                    {
                        // With a count of ten and ten rows nothing is added; with eight rows and
                        // two rows selected, two rows are added.
                        if (this._ipProgrammablePhoneCallOption.Count < Convert.ToInt32(SelectedProgramPhoneCallNumber))
                            CreateCall();
                    }
                    // Rewrites orders and rebuilds the model list from the rows.
                    ResetOrder();
                }
            }
            catch (Exception objException)
            {
                throw;
            }
        }
        /// <summary>
        /// Copies each selected editable row into the slot after it, or into its own slot when it
        /// sits at or past the end of the call count.
        /// </summary>
        public void DuplicatePPOptionCall()
        {
            if ((null != this.SelectedProgrammablePhoneCallOptions) && (0 < this.SelectedProgrammablePhoneCallOptions.Count))
            {
                try
                {
                    StringBuilder otherTags = null;
                    // The progress bar shows a fixed English text, unlike RemovePPOptionCall,
                    // which translates its text.
                    ProgressBar.ShowProgressBar("Duplicating Selected Call(s)");
                    foreach (ProgrammablePhoneCallOption sourceOption in this.SelectedProgrammablePhoneCallOptions)
                    {
                        // Rows that are not editable are not copied; their order is added to
                        // otherTags instead.
                        if (sourceOption.IsEditable)
                        {
                            // The copy is built on a copy of the source's model made by the
                            // personality, so the two are saved as separate calls.
                            ProgrammablePhoneCallOption addItem = new ProgrammablePhoneCallOption(CurrentPersonalityModel.DuplicateOptionChildElement<ProgrammablePhoneCallModel>(this._currentProgrammablePhoneCallOptionsModel, sourceOption.CurrentProgrammablePhoneCallModel, this._currentProgrammablePhoneCallOptionsModel.IprogrammablePhoneCallOptions, ImportViewModel.ImportInitiated) as ProgrammablePhoneCallModel);
                            // With a count of ten, a source at index 3 has its next row (index 4)
                            // replaced by the copy; a source at index 9 is itself replaced at
                            // index 9.
                            if (_ipProgrammablePhoneCallOption.IndexOf(sourceOption) + 1 < Convert.ToInt32(SelectedProgramPhoneCallNumber))
                            {
                                // The row that was in the next slot is dropped from the list; its
                                // model leaves the model list when ResetOrderPCall rebuilds it.
                                _ipProgrammablePhoneCallOption.RemoveAt(_ipProgrammablePhoneCallOption.IndexOf(sourceOption) + 1);  //remove empty object
                                _ipProgrammablePhoneCallOption.Insert(_ipProgrammablePhoneCallOption.IndexOf(sourceOption) + 1, addItem); //add new object plce of removed empty object
                            }
                            else
                            {
                                // Here the source row itself gives way to its copy, keeping the
                                // list length unchanged.
                                int sourceIndex = _ipProgrammablePhoneCallOption.IndexOf(sourceOption);
                                _ipProgrammablePhoneCallOption.RemoveAt(sourceIndex);
                                _ipProgrammablePhoneCallOption.Insert(sourceIndex, addItem);
                            }
                            // A temporary order; ResetOrderPCall below rewrites it from the row's
                            // position.
                            addItem.Order = (_ipProgrammablePhoneCallOption.Count).ToString("00");
                            // Assigns the number to itself so that the Number setter runs again on
                            // the new row.
                            addItem.Number = addItem.Number;
                            NotifyOfPropertyChange("IsCallsCountReached");
                        }
                        else
                        {
                            if (null == otherTags)
                                otherTags = new StringBuilder();

                            otherTags.AppendLine(String.Format("\nChannel # - {0}", sourceOption.Order));
                        }
                    }
                    // Rebuilds the model list from the rows after all copies are in place, then
                    // stops the progress bar.
                    ResetOrderPCall();
                    ProgressBar.StopProgressbar();
                }
                catch (Exception e)
                {
                    throw;
                }
            }

        }
        #endregion
        #region ResetOrder

        /// <summary>
        /// To set the properties of other options when reset order is called in main options section
        /// </summary>
        public void ResetOrder()
        {
            try
            {
                // Callers elsewhere use this name; it only runs ResetOrderPCall and passes any
                // exception on.
                this.ResetOrderPCall();
            }
            catch (Exception e)
            {
                throw;
            }
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Move the row depend upon the objects has value or not
        /// </summary>
        public void RenumCallList()
        {
            try
            {
                // Compared with each row's IsHidden; a hidden row matches it.
                bool TempCheck = true;
                // Non hidden objects with "" should be moved at the end
                for (int i = 0; i < ProgrammablePhoneCallOptionCount; i++)
                {
                    // A null Number is treated as an empty string in both passes.
                    String bindIndex = ((ProgrammablePhoneCallOption)this._ipProgrammablePhoneCallOption[i]).Number;
                    bool IsHidden = ((ProgrammablePhoneCallOption)this._ipProgrammablePhoneCallOption[i]).IsHidden;
                    if (bindIndex == null)
                    {
                        bindIndex = "";
                    }
                    // First pass: a visible row with no number is filled by moving the first later
                    // row that has a number into its place.
                    if (bindIndex != null && bindIndex.Length == 0 && !IsHidden)
                    {                       
                        for (int j = i; j < ProgrammablePhoneCallOptionCount; j++)
                        {
                            bool k = ((ProgrammablePhoneCallOption)this._ipProgrammablePhoneCallOption[j]).IsHidden;
                            String compareIndex = ((ProgrammablePhoneCallOption)this._ipProgrammablePhoneCallOption[j]).Number;
                            if (compareIndex == null)
                            {
                                compareIndex = "";
                            }
                            if (compareIndex.Length > 0)
                            {
                                // This condition holds whether k is true or false, so any later
                                // row with a number is moved.
                                if (k == TempCheck || !k)
                                {                                   
                                    // Moving row j to index i pushes the empty row down by one;
                                    // with rows ["", "5"], "5" ends up at index 0.
                                    _ipProgrammablePhoneCallOption.Move(j, i);
                                    break;
                                }
                            }
                        }
                    }
                }
                // Second pass: each hidden row that has a number is moved into the first visible
                // empty slot found from the top of the list.
                for (int i = 0; i < ProgrammablePhoneCallOptionCount; i++)
                {

                    String bindIndex = ((ProgrammablePhoneCallOption)this._ipProgrammablePhoneCallOption[i]).Number;
                    bool IsHidden = ((ProgrammablePhoneCallOption)this._ipProgrammablePhoneCallOption[i]).IsHidden;
                    if (bindIndex == null)
                    {
                        bindIndex = "";
                    }
                    // Hidden object non "" should be moved up which object is visible and "" 
                    if (bindIndex != null && bindIndex.Length > 0 && IsHidden == TempCheck)
                    {
                        
                        for (int j = 0; j < ProgrammablePhoneCallOptionCount; j++)
                        {
                            bool l = ((ProgrammablePhoneCallOption)this._ipProgrammablePhoneCallOption[j]).IsHidden;
                            String compareIndex = ((ProgrammablePhoneCallOption)this._ipProgrammablePhoneCallOption[j]).Number;
                            if (compareIndex == null)
                            {
                                compareIndex = "";
                            }
                            // Only a visible row with an empty number can receive the moved row.
                            if (!l && compareIndex.Length == 0)
                            {
                                // After the move the row at j (the numbered one) is shown and the
                                // row now at i is hidden, so the number of visible rows stays the
                                // same; orders are rewritten at once.
                                _ipProgrammablePhoneCallOption.Move(i, j);
                                ((ProgrammablePhoneCallOption)this._ipProgrammablePhoneCallOption[j]).IsHidden = false;
                                ((ProgrammablePhoneCallOption)this._ipProgrammablePhoneCallOption[i]).IsHidden = true;
                                ResetOrder();
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// This method will ignore hiden attribute of ProgrammablePhoneCallOption(Index) 
        /// set by  SelectedProgramPhoneCallNumber method.
        /// </summary>
        /// <param name="Check"></param>
        public void DeleteRows(bool Check)
        {
            // Hidden rows match this value and are removed.
            bool TempCheck = true;
            //Not using foreach loop because for loop will make fixed call number to close, else call number visiblity will be
            //change, because PhoneCall Option closing event is there.

            for (int i = this._ipProgrammablePhoneCallOption.Count - 1; i >= 0; i--)
            {
                // Runs from the last index down, so removing a row does not shift the rows not yet
                // checked.
                bool hidden = ((ProgrammablePhoneCallOption)this._ipProgrammablePhoneCallOption[i]).IsHidden;
                if (hidden == TempCheck)
                {
                    IDisposable disposable = this._ipProgrammablePhoneCallOption[i] as IDisposable;
                    // A removed row is disposed first when it implements IDisposable.
                    if (disposable != null) disposable.Dispose();
                    this._ipProgrammablePhoneCallOption.RemoveAt(i);
                }
            }
        }

        #endregion

        #region "Events Handling"
        /// <summary>
        /// To Subscribe to the Methods
        /// </summary>
        private void SubscribeEvents()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel", new object[] {"SubscribeEvents()"});

            // Each call adds one more handler, so calling it twice makes SetsCollection_Changed
            // run twice per change.
            this._ipProgrammablePhoneCallOption.CollectionChanged += new NotifyCollectionChangedEventHandler(SetsCollection_Changed);
        }
        /// <summary>
		/// To Unsubscribe
		/// </summary>
        private void UnSubscribeEvents()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel", new object[] {"UnSubscribeEvents()"});

            // A new delegate for the same method on the same object compares equal, so this
            // removes a handler added by SubscribeEvents.
            this._ipProgrammablePhoneCallOption.CollectionChanged -= new NotifyCollectionChangedEventHandler(SetsCollection_Changed);

            Logger.TraceExitMethod(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel",new object[] {"UnSubscribeEvents()"});
        }

        #endregion

        #region "Private Method"

        /// <summary>
        /// To RunBusiness Rule
        ///</summary>
        private void RunBusinessRule()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel", new object[] { "RunBusinessRule()" });

                ProgrammablePhoneCallOption ppcOption = null;
                // Runs each row's checks in list order, hidden rows included.
                for (int index = 0; index < this._ipProgrammablePhoneCallOption.Count; index++)
                {
                    ppcOption = null;
                    ppcOption = (ProgrammablePhoneCallOption)this._ipProgrammablePhoneCallOption[index];
                    // Each row fills its own error panel fields before its values are checked.
                    ppcOption.SetDefaultErrorFields();
                    // Assigning Number, IsCallEncrypted and Order to themselves runs their setters
                    // again on the current values.
                    ppcOption.Number = ppcOption.Number;
                    ppcOption.IsCallEncrypted = ppcOption.IsCallEncrypted;
                    // The row's own event subscriptions are attached before CheckInComplete runs.
                    ppcOption.SubscribeEvents();
                    ppcOption.Order = ppcOption.Order;
                    ppcOption.CheckInComplete();
                }
                // From here on, list changes keep ItemsCount up to date.
                SubscribeEvents();
                // Assigns the count to itself only to raise its change notification.
                ItemsCount = ItemsCount;
                // Tells bindings to read InComplete again after every row was checked.
                this.RaisePropertyChanged("InComplete");

                Logger.TraceExitMethod(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel", new object[] { "RunBusinessRule()" });
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel", new object[] { "RunBusinessRule()", "throw Exception" });
                Logger.TraceExitMethod(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel", new object[] { "RunBusinessRule()" });
                throw;
            }
        }
        ///<summary>
        ///To Perform the Action When The Window Closing is called
        ///</summary>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                // Raised while closing, so ResetOrder passes the flag to each row and property
                // changes use NotifyOfPropertyChange.
                this._validationflag = true;
                // Numbered rows must be moved into visible slots before DeleteRows removes every
                // hidden row.
                RenumCallList();
                DeleteRows(true);
                // Renumbers the remaining rows and rebuilds the model list without the removed
                // rows.
                ResetOrder();
                this._validationflag = false;
            }
            catch (Exception e)
            {
                Logger.Error(Logger.ScreenType.VM_Screen, "ProgrammablePhoneCallOptionsViewModel", new object[] { "Closing()", e.Message, e.StackTrace });
                throw;
            }
            finally
            {
                // Detached in finally, so the handler runs at most once even when a step above
                // throws.
                AttemptingDeactivation -= this.Closing;
            }
        }
        #endregion

        #region Dispose
        ///<summary>
        ///To Dispose 
        ///</summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {

            // When disposing, the row list handler is detached first; base.Dispose(true) runs in
            // finally so it happens even if that fails.
            if (disposing)
            {
                try
                {
                    Cleanup();
                }
                finally { base.Dispose(true); }

            }
            else
            {
                // When not disposing, only the base class cleanup runs.
                base.Dispose(false);
            }
        }
        #endregion


    }
}
