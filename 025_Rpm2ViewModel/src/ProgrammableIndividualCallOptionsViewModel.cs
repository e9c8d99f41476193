/*
 * Presents the programmable individual calls of a personality option as a list for a grid, keeping
 * an observable collection of ProgrammableIndividualCall wrappers in step with the option model's
 * IndividualCalls list. The chosen call count, one of "1" to "10", drives that list. Setting it
 * pads the collection with new calls and re-checks each call up to that count, AddCall stops at
 * it, and the Closing handler removes blank calls and blanks the rows past it. Add, duplicate and
 * remove act on the grid's multi-selection and end with ResetOrderICall, which rebuilds the
 * model's list in grid order. A shared _validationflag is raised during the model-based
 * construction and during Closing; it picks how property changes are announced and is mirrored
 * onto calls while they are set up.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    /// <summary>
    /// View model for the individual call option, registered for ProgrammableIndividualCall
    /// messages through IHandle; the error panel fields, event aggregator and disposal it uses are
    /// inherited from ErrorModelBase.
    /// </summary>
    [DefaultMember("Item")]
    public class ProgrammableIndividualCallOptionsViewModel : ErrorModelBase, IHandle<ProgrammableIndividualCall>
    {
        #region Fields
         /// <summary>
         /// Grid rows; every member casts the items to ProgrammableIndividualCall, so only that
         /// type may be added.
         /// </summary>
         ObservableCollection<object> _individualCalls;
         ProgrammableIndividualCall _selectedIndividualCall;
         /// <summary>
         /// Grid multi-selection, the input to DuplicateCall, RemoveCalls and
         /// IsProgIndividualCallRecordFilled.
         /// </summary>
         ObservableCollection<object> _selectedIndividualCalls;
         /// <summary>
         /// Choices "1" to "10" for the call count, rebuilt by SetDefaultValues.
         /// </summary>
         List<string> _callNumberList;
         string _itemsCount;
         bool _isProgIndividualCallRecordFilled;
         /// <summary>
         /// False until the model-based constructor sets it; the parameterless constructor leaves
         /// it false.
         /// </summary>
         bool _isEditable = false;
         /// <summary>
         /// Written only by the IndividualCallCount getter, as a copy of the collection size.
         /// </summary>
         int _individualCallCount;
         bool _isWHCGCallback;
         string _selectedCallNumber;
         /// <summary>
         /// True while the model-based constructor fills the list and while Closing runs; when
         /// true, setters use NotifyOfPropertyChange instead of RaisePropertyChanged, and calls
         /// created or re-checked meanwhile get their own flag raised.
         /// </summary>
         bool _validationflag;
         /// <summary>
         /// Option model that owns the ProgrammableIndividualCallModel list mirrored by
         /// _individualCalls.
         /// </summary>
         ProgrammableIndividualCallOptionsModel _currentProgrammableIndividualCallOptionsModel;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// ProgrammableIndividualCallOptionsViewModel
        /// </summary>
        /// <param name="model">PersonalityModel</param>
        /// <param name="option">OptionsBase</param>
        /// <param name="_windowManager">IDockAwareWindowManagers</param>
        public ProgrammableIndividualCallOptionsViewModel(PersonalityModel model, OptionsBase option,
                                            IDockAwareWindowManagers _windowManager)
            : base(model, option, _windowManager)
        {
            // Set only at the end of the try; if anything before it throws, the finally disposes
            // the base and the exception still propagates.
            bool constructorSucceeded = false;
            try
            {
                // The option is fetched from the personality rather than created, so calls already
                // stored are loaded.
                _currentProgrammableIndividualCallOptionsModel = model.GetOption<ProgrammableIndividualCallOptionsModel>(ViewModelEnum.ProgrammableIndividualCallOptions);
                _isEditable = true;
                _individualCalls = new ObservableCollection<object>();
                _selectedIndividualCalls= new ObservableCollection<object>();
                // Raised for the whole fill, so padding calls added through SetDefaultValues get
                // their flag set and changes use NotifyOfPropertyChange.
                _validationflag = true;


                // Each stored model gets one wrapper in stored order; the selection ends on the
                // last one, or stays null when the list is empty.
                foreach (ProgrammableIndividualCallModel childModel in _currentProgrammableIndividualCallOptionsModel.IndividualCalls)
                {
                    ProgrammableIndividualCall individualCall = new ProgrammableIndividualCall(childModel);
                    _individualCalls.Add(individualCall);
                    SelectedIndividualCall = individualCall;
                }

                _itemsCount = "0";
                // With no stored call number this sets "10", whose setter pads the list; e.g. 3
                // stored calls get 7 new ones with Order "4" to "10", while a stored number of "5"
                // with 3 calls adds 2.
                SetDefaultValues();
                // Counted after padding; the flag is then lowered, so later edits use
                // RaisePropertyChanged.
                ItemsCount = Convert.ToString(_individualCalls.Count);
                _validationflag = false;

                constructorSucceeded = true;
            }
            finally
            {
                if (!constructorSucceeded)
                {
                    base.Dispose(true);
                }
            }
           
        }

        /// <summary>
        /// ProgrammableIndividualCallOptionsViewModel
        /// </summary>
        public ProgrammableIndividualCallOptionsViewModel()
        {
            bool constructorSucceeded = false;
            try
            {
                // Creates a fresh option instead of reading a stored one, then clears the option's
                // back reference to the personality model.
                _currentProgrammableIndividualCallOptionsModel = CurrentPersonalityModel.CreateOption<ProgrammableIndividualCallOptionsModel>(ViewModelEnum.ProgrammableIndividualCallOptions);
                _currentProgrammableIndividualCallOptionsModel.CurrentPersonalityModel = null;
                CurrentElement = _currentProgrammableIndividualCallOptionsModel;
                _individualCalls = new ObservableCollection<object>();
                _selectedIndividualCalls = new ObservableCollection<object>();
               
                // The event aggregator and the Closing hook come only from the current personality
                // view model; with none, _eventAggregator is left as it was.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                    AttemptingDeactivation += Closing;
                }

                // _validationflag is false here, so padding calls added through
                // SelectedIndividualCallNumber do not get their flag raised.
                SetDefaultValues();
                ItemsCount = Convert.ToString(_individualCalls.Count);
                // Subscribing registers Handle for ProgrammableIndividualCall messages published
                // on the aggregator.
                _eventAggregator.Subscribe(this);
                constructorSucceeded = true;
            }
            finally
            {
                if (!constructorSucceeded)
                {
                    base.Dispose(true);
                }
            }

        }
        #endregion
        #region RunBusinessRules

        /// <summary>
        /// RunBusinessRule.
        /// To make sure all the business rule are met for Programmable_Individual_call_Model Option.
        /// </summary>
        private void RunBusinessRule()
        {            
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.UIValidation, "ProgrammableIndividualCallOptionsViewModel", "RunBusinessRule()");
                // For each call the error fields are reset first, then UnitId, SelectedP25Wan and
                // Order are written back onto themselves so their setters run again, with
                // SubscribeEvents between them, and CheckInComplete runs last.
                for (int ictr = 0; ictr < _individualCalls.Count; ictr++)
                {
                    ProgrammableIndividualCall OtherIndividualCall = null;
                    OtherIndividualCall = (ProgrammableIndividualCall)_individualCalls[ictr];

                    //Set error fields at the object level. 
                    OtherIndividualCall.SetDefaultErrorFields();

                    OtherIndividualCall.UnitId = OtherIndividualCall.UnitId;
                    OtherIndividualCall.SelectedP25Wan = OtherIndividualCall.SelectedP25Wan;
                    //subscribe events
                    OtherIndividualCall.SubscribeEvents();
                    OtherIndividualCall.Order = OtherIndividualCall.Order;

                    OtherIndividualCall.CheckInComplete();
                }
                // Adds the handler that keeps ItemsCount equal to the row count; each call adds
                // one more handler, and UnSubscribeEvents removes one.
                SubscribeEvents();
                // The self-assignment re-raises the ItemsCount notification through its setter.
                ItemsCount = ItemsCount;

                // Raised once, after every row has been re-checked.
                RaisePropertyChanged("InComplete");
                Logger.TraceExitMethod(Logger.ScreenType.UIValidation, "ProgrammableIndividualCallOptionsViewModel", "RunBusinessRule()");
            }

            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.CoreFramework, "ProgrammableIndividualCallOptionsViewModel", "RunBusinessRule()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        private void SubscribeEvents()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.UIValidation, "ProgrammableIndividualCallOptionsViewModel", "SubscribeEvents()");
            // Wired only by RunBusinessRule in this class; Dispose removes it through
            // UnSubscribeEvents.
            _individualCalls.CollectionChanged += SetsCollection_Changed;
            Logger.TraceExitMethod(Logger.ScreenType.UIValidation, "ProgrammableIndividualCallOptionsViewModel", "SubscribeEvents()");
        }

        private void UnSubscribeEvents()
        {
            Logger.TraceEnterMethod(Logger.ScreenType.UIValidation, "ProgrammableIndividualCallOptionsViewModel", "UnSubscribeEvents()");
            // Removing a handler that was never added does nothing, so Dispose can call this
            // without checking.
            _individualCalls.CollectionChanged -= SetsCollection_Changed;
            Logger.TraceExitMethod(Logger.ScreenType.UIValidation, "ProgrammableIndividualCallOptionsViewModel", "UnSubscribeEvents()");
        }
        #endregion
        #region Events
        /// <summary>
        /// Runs when the view attempts deactivation; it is hooked only by the parameterless
        /// constructor and unhooks itself in the finally, so it runs once per hook.
        /// </summary>
        void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                _validationflag = true;
                // int.Parse throws on a null or non-numeric count; the exception is logged and
                // rethrown after the handler is unhooked.
                int selectedInt = int.Parse(SelectedIndividualCallNumber);
                int totalcallcount = _individualCalls.Count;
                // Each pass removes every call whose CallName, UnitId and Allcall equal those of a
                // new blank call; on a match k1 steps back and the total shrinks, so the row that
                // moves into the same index is still checked. The pass repeats once per allowed
                // call.
                for (int l1 = 0; l1 < selectedInt; l1++)
                {
                    SelectedIndividualCalls.Clear();
                    for (int k1 = 0; k1 < totalcallcount; k1++)
                    {
                        ProgrammableIndividualCall existingCall = (ProgrammableIndividualCall)_individualCalls[k1];
                        // The blank's flag is raised while it gets its Order and UnitId 0 and is
                        // lowered after the comparison, the same pattern used for every call built
                        // in this handler.
                        ProgrammableIndividualCall emptyCall = new ProgrammableIndividualCall();
                        emptyCall._validationflag = true;
                        emptyCall.Order = (k1 + 1).ToString();
                        emptyCall.UnitId = 0;
                        if (emptyCall.CallName == existingCall.CallName && emptyCall.UnitId == existingCall.UnitId && emptyCall.Allcall == existingCall.Allcall)
                        {
                            _individualCalls.RemoveAt(k1);
                            totalcallcount--;
                            k1--;
                        }
                        emptyCall._validationflag = false;
                    }
                }

                // Pads with blank calls until the list holds exactly the chosen count; e.g. a
                // count of 5 with 3 calls left adds calls with Order "4" and "5".
                while (totalcallcount < selectedInt)
                {
                    ProgrammableIndividualCall newCall = new ProgrammableIndividualCall();
                    newCall._validationflag = true;
                    newCall.Order = (totalcallcount + 1).ToString();
                    newCall.UnitId = 0;
                    _individualCalls.Add(newCall);
                    newCall._validationflag = false;
                    totalcallcount = totalcallcount + 1;
                }
                // Rows past the chosen count keep their positions but are replaced by blank calls;
                // e.g. a count of 4 with 6 filled calls turns the rows with Order "5" and "6" into
                // blanks.
                for (int i1 = selectedInt; i1 < _individualCalls.Count; i1++)
                {
                    ProgrammableIndividualCall selectedCall = new ProgrammableIndividualCall();
                    selectedCall._validationflag = true;
                    selectedCall.Order = (i1 + 1).ToString();
                    selectedCall.UnitId = 0;
                    _individualCalls[i1] = selectedCall;
                    SelectedIndividualCalls.Clear();
                    selectedCall._validationflag = false;
                }
                // Rebuilds the model's list from the trimmed and padded grid, so removed calls
                // drop out of the model and the new blanks' models are added.
                ResetOrder();
                _validationflag = false;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.CoreFramework, "ProgrammableIndividualCallOptionsViewModel", "Closing()", ex.Message, ex.StackTrace);
                throw;

            }
            finally
            {
                // Unhooks even when the handler fails, so a later deactivation attempt does not
                // run it again.
                this.AttemptingDeactivation -= Closing;
            }
        }
        #endregion

        #region IHandle members
        /// <summary>
        /// Required by IHandle so Subscribe can register this instance; messages are ignored here,
        /// and the method is virtual so a subclass can act on them.
        /// </summary>
        public virtual void Handle(ProgrammableIndividualCall message)
        {
           
        }
        #endregion

        #region Functions

       

        /// <summary>
        /// Blanks a call in place: empty Order, names, WAN and Display "0", with Digital set true;
        /// the empty CallName and UnitId 0 make IsRecordNotFilled report it as not filled.
        /// </summary>
        public void ResetProgrammableIndividualCallValues(ProgrammableIndividualCall selectedProgrammableIndividualCall)
        {
            selectedProgrammableIndividualCall.Order = string.Empty;
            selectedProgrammableIndividualCall.CallName = string.Empty;
            selectedProgrammableIndividualCall.LongName = string.Empty;
            selectedProgrammableIndividualCall.Digital = true;
            selectedProgrammableIndividualCall.Display = "0";
            selectedProgrammableIndividualCall.UnitId = 0;
            selectedProgrammableIndividualCall.Allcall = false;
            selectedProgrammableIndividualCall.SelectedP25Wan = null;
            selectedProgrammableIndividualCall.P25Encrypted = false;
        }

        /// <summary>
        /// Returns true when the call lacks a required value, and the long-name case takes
        /// precedence; e.g. with long names on, CallName "A", an empty LongName and UnitId 5 give
        /// true, while with long names and P25 WAN off, CallName "A" and UnitId 5 give false.
        /// </summary>
        public bool IsRecordNotFilled(ProgrammableIndividualCall selectedProgrammableIndividualCall)
        {
            if (selectedProgrammableIndividualCall.IsLongNameEnabled)
                return !(!String.IsNullOrEmpty(selectedProgrammableIndividualCall.CallName) &&
                         !String.IsNullOrEmpty(selectedProgrammableIndividualCall.LongName) &&
                         selectedProgrammableIndividualCall.UnitId != 0);
            // Checked only when long names are off: a P25 WAN must be selected in addition to a
            // call name and a non-zero unit id.
            if (selectedProgrammableIndividualCall.IsP25WANEnabled)
                return !(!String.IsNullOrEmpty(selectedProgrammableIndividualCall.CallName) &&
                          selectedProgrammableIndividualCall.SelectedP25Wan != null &&
                         selectedProgrammableIndividualCall.UnitId != 0);
            // In the plain case a call name and a non-zero unit id are enough.
            return !(!String.IsNullOrEmpty(selectedProgrammableIndividualCall.CallName) && selectedProgrammableIndividualCall.UnitId != 0);
        }

        /// <summary>
        /// Rebuilds the list on each call; the count is set to the last entry, "10", only when the
        /// option has none, and that setter pads the grid.
        /// </summary>
        public void SetDefaultValues()
        {
            _callNumberList = new List<string>();
            _callNumberList.Add("1");
            _callNumberList.Add("2");
            _callNumberList.Add("3");
            _callNumberList.Add("4");
            _callNumberList.Add("5");
            _callNumberList.Add("6");
            _callNumberList.Add("7");
            _callNumberList.Add("8");
            _callNumberList.Add("9");
            _callNumberList.Add("10");
            if (SelectedIndividualCallNumber == null)
            {
                SelectedIndividualCallNumber = _callNumberList[9];
            }
        }

        /// <summary>
        /// These public actions only forward to the worker methods below, which do the logging and
        /// rethrowing.
        /// </summary>
        public void CreateCall()
        {
            AddCall();
        }

        public void DeleteCalls()
        {
            RemoveCalls();
        }

        public void DuplicateCalls()
        {
            DuplicateCall();
        }

        public void ResetOrder()
        {
            ResetOrderICall();
        }

        public void AddCall()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.CoreFramework, "ProgrammableIndividualCallOptionsViewModel", "AddCall()");

                // Create new ProgrammableIndividualCall.

                if (IndividualCallCount < Convert.ToInt32(SelectedIndividualCallNumber))
                {
                    // A call is added only while the row count is below the chosen count. The
                    // personality creates the model inside the option's list, and the wrapper gets
                    // Order equal to the new row count; e.g. 9 rows with a count of "10" adds
                    // Order "10", and at 10 rows nothing happens. A null count converts to 0, so
                    // nothing is added.
                    var addCallApi = CurrentPersonalityModel.AddCollections<ProgrammableIndividualCallModel>(_currentProgrammableIndividualCallOptionsModel, _currentProgrammableIndividualCallOptionsModel.IndividualCalls) as ProgrammableIndividualCallModel;

                    var newProgrammableIndividualCall = new ProgrammableIndividualCall(addCallApi);

                    _individualCalls.Add(newProgrammableIndividualCall);
                    newProgrammableIndividualCall.Order = _individualCalls.Count.ToString();
                    newProgrammableIndividualCall.UnitId = 0;

                    // IsProgIndividualCallRecordFilled is computed from the selection, so it is
                    // re-announced before the new call becomes the selected one.
                    NotifyOfPropertyChange("IsProgIndividualCallRecordFilled");
                    SelectedIndividualCall = newProgrammableIndividualCall;
                }

                Logger.TraceExitMethod(Logger.ScreenType.CoreFramework, "ProgrammableIndividualCallOptionsViewModel", "AddCall()");
            }

            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.CoreFramework, "ProgrammableIndividualCallOptionsViewModel", "AddCall()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        public void ResetOrderICall()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.CoreFramework, "ProgrammableIndividualCallOptionsViewModel", "ResetOrderICall()");

                // The model list is cleared and refilled from the grid, so its order matches the
                // grid after any insert, removal or replacement.
                CurrentProgrammableIndividualCallOptionsModel.IndividualCalls.Clear();
                foreach (ProgrammableIndividualCall call in _individualCalls)
                {
                    // A call's flag is raised only when this view model's flag is up, but it is
                    // lowered for every call afterwards.
                    if (_validationflag) call._validationflag = true;
                    // re-populate new IndividualCalls with modified data
                    CurrentProgrammableIndividualCallOptionsModel.IndividualCalls.Add(call.CurrentProgrammableIndividualCallModel);

                    // re-assign order
                    call.NotifyOfPropertyChange("Order");
                    call._validationflag = false;
                }

                Logger.TraceExitMethod(Logger.ScreenType.CoreFramework, "ProgrammableIndividualCallOptionsViewModel", "ResetOrderICall()");
            }

            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.CoreFramework, "ProgrammableIndividualCallOptionsViewModel", "ResetOrderICall()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        public void DuplicateCall()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.CoreFramework, "ProgrammableIndividualCallOptionsViewModel", "DuplicateCalls()");

                if (SelectedIndividualCalls != null && SelectedIndividualCalls.Count > 0)
                {
                    try
                    {
                        StringBuilder errorMsg = null;
                        ProgressBar.ShowProgressBar("Duplicating Selected Call(s)");
                        foreach (ProgrammableIndividualCall call in SelectedIndividualCalls)
                        {
                            // A call qualifies when it is editable and has a row after it; the
                            // copy takes that next row's place, so the row count stays the same.
                            // E.g. rows A, B, C with A selected become A, copy of A, C.
                            if (call.IsEditable && _individualCalls.IndexOf(call) + 1 < _individualCalls.Count)
                            {
                                _individualCalls.RemoveAt(_individualCalls.IndexOf(call) + 1);
                                // The copy is built after the removal, on a copy of the source's
                                // model made by the personality, so the two are saved as separate
                                // calls and a removal that fails adds no model.
                                var duplicateCall = new ProgrammableIndividualCall(CurrentPersonalityModel.DuplicateOptionChildElement<ProgrammableIndividualCallModel>(_currentProgrammableIndividualCallOptionsModel, call.CurrentProgrammableIndividualCallModel, _currentProgrammableIndividualCallOptionsModel.IndividualCalls, ImportViewModel.ImportInitiated) as ProgrammableIndividualCallModel);
                                // IndexOf is taken again after the removal; the source keeps its
                                // index because only the row after it was removed.
                                _individualCalls.Insert(_individualCalls.IndexOf(call) + 1, duplicateCall);
                                NotifyOfPropertyChange("IsProgIndividualCallRecordFilled");
                                Logger.Info(Logger.ScreenType.CoreFramework, "ProgrammableIndividualCallOptionsViewModel", "DuplicateCalls()", "Indivitual Call order ", duplicateCall.Order, "is added by duplicate");
                            }
                            else
                            {
                                // Calls that are not editable, and the last call, which has no
                                // entry after it for the copy to take, are skipped, and their
                                // order is collected into errorMsg.
                                if (errorMsg == null)
                                    errorMsg = new StringBuilder();
                                errorMsg.AppendLine(string.Format("\nChannel # - {0}", call.Order));
                            }
                        }

                        // Brings the model list into grid order once all copies are placed.
                        ResetOrder();
                        ProgressBar.StopProgressbar();
                    }

                    catch (Exception)
                    {
                        // Failures inside the duplication block are logged here and not rethrown,
                        // so only failures outside it reach the outer rethrow.
                        Logger.Error(Logger.ScreenType.CoreFramework, "ProgrammableIndividualCallOptionsViewModel", "DuplicateCalls()", "Exception catched");
                        Logger.TraceExitMethod(Logger.ScreenType.CoreFramework, "ProgrammableIndividualCallOptionsViewModel", "DuplicateCalls()");
                    }
                }

                Logger.TraceExitMethod(Logger.ScreenType.CoreFramework, "ProgrammableIndividualCallOptionsViewModel", "DuplicateCalls()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.CoreFramework, "ProgrammableIndividualCallOptionsViewModel", "DuplicateCall()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        public void RemoveCalls()
        {
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.CoreFramework, "ProgrammableIndividualCallOptionsViewModel", "RemoveCalls()");

                if (SelectedIndividualCalls != null && SelectedIndividualCalls.Count > 0)
                {
                    ProgressBar.ShowProgressBar("Deleting Selected Call(s)");
                    foreach (ProgrammableIndividualCall call in SelectedIndividualCalls)
                    {
                        // Each selected call leaves the grid, then its model is removed from the
                        // option through the personality, then the wrapper is disposed.
                        _individualCalls.RemoveAt(_individualCalls.IndexOf(call));

                        CurrentPersonalityModel.RemoveOptionChildElement<ProgrammableIndividualCallModel>(
                            CurrentProgrammableIndividualCallOptionsModel,
                            call.CurrentProgrammableIndividualCallModel,
                            CurrentProgrammableIndividualCallOptionsModel
                                .IndividualCalls);

                        if (call != null)
                            ((IDisposable)call).Dispose();

                        Logger.Info(Logger.ScreenType.CoreFramework, "ProgrammableIndividualCallOptionsViewModel", "RemoveCalls()",
                            "Programmable Indivitual call order ", call.Order, "is removed");
                    }
                    ProgressBar.StopProgressbar();
                    NotifyOfPropertyChange("IsProgIndividualCallRecordFilled");
                    // Rebuilds the model list from the remaining rows before any refill.
                    ResetOrder();
                    // One new call is appended per selected call, read from the selection, which
                    // this method does not change, so the grid regains its earlier size at the
                    // end; e.g. 10 rows with 3 selected leave 7, then calls with Order "8" to "10"
                    // are added. AddCall's limit still applies.
                    for (int i = 1; i < SelectedIndividualCalls.Count + 1; i++)
                    {
                        CreateCall();
                    }
                }

                Logger.TraceExitMethod(Logger.ScreenType.CoreFramework, "ProgrammableIndividualCallOptionsViewModel", "RemoveCalls()");
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.CoreFramework, "ProgrammableIndividualCallOptionsViewModel", "RemoveCalls()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        public void SetDefaultErrorFields()
        {
            // Describes this option to the error panel as a whole: the view model itself is the
            // error object, with its Guid, and no child object or radio type is set.
            _errorPanelFields.Element = "Programmable Individual Call";
            _errorPanelFields.Name = "Programmable Individual Call";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.RadioType = "";
        }

        #endregion

        #region Public Properties

        
        /// <summary>
        /// Gets or sets the Programmable Individual Call Count
        /// </summary>
        [DefaultValue("10")]
        public string ItemsCount
        {
            get
            {
                return _itemsCount;
            }
            // The flag chooses NotifyOfPropertyChange during construction and Closing and
            // RaisePropertyChanged otherwise; the DefaultValue attribute does not set the field.
            set
            {
                _itemsCount = value;
                if (_validationflag)
                    NotifyOfPropertyChange("ItemsCount");
                else
                    RaisePropertyChanged("ItemsCount");
            }
        }

        /// <summary>
        /// Returns Call Number List
        /// </summary>
        /// <remarks></remarks>
        public List<string> IndividualCallNumberList
        {
            get { return _callNumberList; }
            // Replacing the list raises a notification, but SetDefaultValues writes the field
            // directly and raises none.
            set
            {
                _callNumberList = value;
                NotifyOfPropertyChange("IndividualCallNumberList");
            }
        }

        /// <summary>
        /// Gets or sets the Individual Calls
        /// </summary>
        public ObservableCollection<object> IndividualCalls
        {
            get
            {
                return _individualCalls;
            }
            // Replacing the collection also rebuilds the option model's list from the new rows
            // through ResetOrder.
            set
            {
                _individualCalls = value;
                ResetOrder();
            }
        }
        
        /// <summary>
        /// Gets or sets the Selected Programmable Individual Call in Grid
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ProgrammableIndividualCall SelectedIndividualCall
        {
            get { return _selectedIndividualCall; }
            // The flag picks the notification path, as in ItemsCount.
            set
            {
                _selectedIndividualCall = value;
                if (_validationflag)
                    NotifyOfPropertyChange("SelectedIndividualCall");
                else
                    RaisePropertyChanged("SelectedIndividualCall");
            }
        }

        /// <summary>
        /// Gets or sets the Selected Programmable Individual Calls in Grid
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<object> SelectedIndividualCalls
        {
            get { return _selectedIndividualCalls; }
            // Replacing the collection object raises a notification; changes inside it raise
            // nothing here.
            set { _selectedIndividualCalls = value; RaisePropertyChanged("SelectedIndividualCalls"); }
        }
        /// <summary>
        /// Gets or sets a value of IsProgIndividualCallRecordFilled
        /// </summary>
        [DefaultValue(false)]
        public bool IsProgIndividualCallRecordFilled
        {
            // Computed from the selection, not from the backing field: true when every selected
            // call is filled, and also true when nothing is selected.
            get
            {
                foreach (ProgrammableIndividualCall call in SelectedIndividualCalls)
                {
                    if (IsRecordNotFilled(call))
                        return false;
                }
                return true;
            }
            set
            {
                // The getter never reads this field; setting the property only stores the value
                // and raises the notification.
                _isProgIndividualCallRecordFilled = value;
                NotifyOfPropertyChange("IsProgIndividualCallRecordFilled");
            }
        }

        /// <summary>
        /// Returns Total number of Programmable Individual Calls
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public int IndividualCallCount
        {
            // Recounted on each read and copied into _individualCallCount.
            get { int callCount = _individualCalls.Count; _individualCallCount = callCount; return callCount; }
        }

        /// <summary>
        /// Returns IsEditable
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsEditable
        {
            get { return _isEditable; }
            set
            {
                _isEditable = value;
                NotifyOfPropertyChange("IsEditable");
            }
        }

        /// <summary>
        /// Gets or sets a value of IsWHCGCallback 
        /// </summary>
        public bool IsWHCGCallback
        {
            get
            {
                // Read and written straight through the option model; no local copy is kept.
                return CurrentProgrammableIndividualCallOptionsModel.IsWHCGCallback;
            }
            set
            {
                CurrentProgrammableIndividualCallOptionsModel.IsWHCGCallback = value;
                RaisePropertyChanged("IsWHCGCallback");
            }
        }
        /// <summary>
        /// Keeps ItemsCount equal to the row count, as a string, after any add, remove or replace.
        /// </summary>
        public void SetsCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
        {
            Logger.TraceEnterMethod(Logger.ScreenType.UIValidation, "ProgrammableIndividualCallOptionsViewModel",
                "SetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
            ItemsCount = Convert.ToString(_individualCalls.Count);
            Logger.TraceExitMethod(Logger.ScreenType.UIValidation, "ProgrammableIndividualCallOptionsViewModel",
                "SetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");

        }

        public string SelectedIndividualCallNumber
        {
            get
            {
                return CurrentProgrammableIndividualCallOptionsModel.SelectedIndividualCallNumber;
            }
            set
            {
                // The string is stored on the model first and then converted back; a non-numeric
                // value throws FormatException after it is stored, and null converts to 0.
                CurrentProgrammableIndividualCallOptionsModel.SelectedIndividualCallNumber = value;
                int selectedNumber = Convert.ToInt32(CurrentProgrammableIndividualCallOptionsModel.SelectedIndividualCallNumber);
                // Only growth is handled here: with fewer rows than the count, new calls built by
                // the personality are added, each with the next Order and UnitId 0. Rows past a
                // lower count are left in place until Closing blanks them.
                if (((this._individualCalls.Count < selectedNumber) && (this._individualCalls.Count != selectedNumber)))
                {
                    do
                    {
                        ProgrammableIndividualCall call = new ProgrammableIndividualCall(base.CurrentPersonalityModel.AddCollections<ProgrammableIndividualCallModel>(this._currentProgrammableIndividualCallOptionsModel, this._currentProgrammableIndividualCallOptionsModel.IndividualCalls) as ProgrammableIndividualCallModel);
                        if (this._validationflag)
                        {
                            call._validationflag = true;
                        }
                        call.Order = (this._individualCalls.Count + 1).ToString();
                        call.UnitId = 0;
                        call._validationflag = false;
                        this._individualCalls.Add(call);
                    }
                    while (this._individualCalls.Count != selectedNumber);
                }
                // The first rows up to the count have CallName written back onto itself to run its
                // setter again, then CheckInComplete; rows past the count are not re-checked.
                int index = 0;
                if ((0 < selectedNumber))
                {
                    do
                    {
                        if (this._validationflag)
                        {
                            ((ProgrammableIndividualCall)(this._individualCalls[index]))._validationflag = true;
                        }
                        ((ProgrammableIndividualCall)(this._individualCalls[index])).CallName = ((ProgrammableIndividualCall)(this._individualCalls[index])).CallName;
                        ((ProgrammableIndividualCall)(this._individualCalls[index])).CheckInComplete();
                        ((ProgrammableIndividualCall)(this._individualCalls[index]))._validationflag = false;
                        index++;
                    }
                    while ((index < selectedNumber));
                }
                // Publishes this view model on the aggregator, then notifies both the count and
                // the row collection.
                this._eventAggregator.Publish(this);
                base.NotifyOfPropertyChange("SelectedIndividualCallNumber");
                base.NotifyOfPropertyChange("IndividualCalls");
            }
        }

        public override void ViewModelDeactivate()
        {
            // Every row is deactivated; the bulk unsubscribe of ProgrammableIndividualCall
            // subscribers runs only if at least one row existed, and the base deactivation runs
            // last.
            bool hasCalls = false;
            foreach (ProgrammableIndividualCall call in this.IndividualCalls)
            {
                call.ViewModelDeactivate(true);
                hasCalls = true;
            }
            if (hasCalls)
            {
                this._eventAggregator.BulkUnSubscribe("ProgrammableIndividualCall");
            }
            base.ViewModelDeactivate();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the ProgrammableIndividualCallOptionsModel
        /// </summary>
        public ProgrammableIndividualCallOptionsModel CurrentProgrammableIndividualCallOptionsModel
        {
            // Read-only; it is set only by the constructors.
            get { return _currentProgrammableIndividualCallOptionsModel; }
        }

        #endregion

        // Dispose() calls Dispose(true)
        protected override void Dispose(bool disposing)
        {
            // The collection handler is detached first, and the base disposal runs even if that
            // throws; with disposing false only the base is disposed.
            if (disposing)
            {
                try
                {
                    UnSubscribeEvents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
