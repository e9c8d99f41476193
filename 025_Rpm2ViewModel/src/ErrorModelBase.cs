/*
 * Keeps per-field validation messages for a view model, serves them to WPF bindings through
 * IDataErrorInfo, and keeps them in step with the error entries the personality model holds for
 * the bound element (ListOfError) and with the shared error handler reached through
 * PersonalityDistributor._currentPersViewModel._errHandle. The constructors that take a model
 * attach the element, let UpdateDataErrorDictionary map grid columns to property names, load the
 * element's current entries with AddErrorToErrorPanel, and subscribe to ErrorAdded, ErrorRemoved
 * and PropertiesChanged; ViewModelDeactivate removes those subscriptions. Handle reloads errors
 * when the active radio changes, guarding the active page's set data across a full property
 * refresh. The SetDataErrorFor… family records a field error locally and pushes ErrorPanelFields
 * entries into the shared list, either once on the global page or once for each selected radio of
 * a given kind.
 */
#region Using
using System;
using System.Windows;
using System.Collections.Generic;

using System.Linq;
using RPM2_Model;
using RPM2_Utilities;
using System.ComponentModel;
using Caliburn.Micro;
using System.Security;

using System.Reflection;
using System.Linq.Expressions;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using WinInterop = System.Windows.Interop;
using System.Xml.Serialization;
using System.Yaml.Serialization;

#endregion Using

namespace RPM2_ViewModel
{
    /// <summary>
    /// Base class for view models that carry field errors; it also listens on the event aggregator
    /// for active-radio changes and is disposable. DefaultMember names Item as the type's default
    /// member for reflection and late-bound callers; the only indexer the class declares is the
    /// explicit IDataErrorInfo one.
    /// </summary>
    [DefaultMember("Item")]
    public class ErrorModelBase : ViewModelBase, IDataErrorInfo, IErrorModelBase, IHandle<AddedRadioBandSplitDefinitionsViewModel>, IDisposable
    {

        #region Private member variables

        /// <summary>
        /// Record-level error returned by the Error property. It changes only through
        /// SetRecordDataError: it holds "Error" while SetFieldDataError has stored at least one
        /// message and goes back to null when SetFieldDataError empties the dictionary.
        /// </summary>
        String _Error;

        /// <summary>
        /// Backing field of IsGlobelSet; nothing in this class reads it other than that property.
        /// </summary>
        bool _isGlobelSet;

        /// <summary>
        /// Field or grid column name mapped to its message. SetFieldDataError adds and removes
        /// keys, RemoveFieldDataError removes them, and AddErrorToErrorPanel clears and rebuilds
        /// the whole dictionary from the personality model. HasDataError, ErrorCount and the
        /// IDataErrorInfo indexer all read it.
        /// </summary>
        protected Dictionary<string, string> _errors;

        /// <summary>
        /// Grid column name mapped to the property names that must be notified when that column's
        /// error changes. It starts empty in every constructor; the model-bound constructors call
        /// the virtual UpdateDataErrorDictionary before loading errors, so an override can fill it.
        /// A column with no entry is notified under its own name instead.
        /// </summary>
        protected Dictionary<string, List<string>> _dataErrors;

        /// <summary>
        /// Gate for TriggerErrorChanged. While it is false no IsErrorCountChanged event is raised;
        /// switching it back to true through the property raises the event once.
        /// </summary>
        bool _canRaiseErrorChangedEvent;

        /// <summary>
        /// Active radio IDs for which Handle saves and restores ICallSetData on the BeOn grid and
        /// detail pages; IsBeOnRadioActive tests membership in this array.
        /// </summary>
        private static readonly int[] BeOnRadioIds = { 146, 153, 151, 199, 265, 272, 273 };

        #endregion Private member variables

        #region Field list for checking if errors is added or removed

        /// <summary>
        /// Set to true by RemoveFieldDataError and to false by SetFieldDataError's counterpart flag
        /// changes; TriggerErrorChanged resets both flags to false.
        /// </summary>
        bool _isErrorRemoved;
        /// <summary>
        /// Set to true by SetFieldDataError on both its add and remove paths, set to false by
        /// RemoveFieldDataError, and reset by TriggerErrorChanged.
        /// </summary>
        bool _isErrorAdded;
        /// <summary>
        /// Property name copied from the last error panel entry applied; when it is set,
        /// SetRecordDataError notifies only that property instead of refreshing every binding.
        /// </summary>
        string _PropertyName;

        /// <summary>
        /// Stores the current element of the model
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public DataElementModel CurrentElement;

        /// <summary>
        /// An event marks the changes in the validity (or) invalidity of the element.
        /// </summary>
        EventHandler m_ErrorChanged;
        /// <summary>
        /// Identity of this instance, freshly generated in every constructor, the copy constructor
        /// included, so a copy never carries the source's id. CopyErrorFromParent passes it to the
        /// shared handler as the destination of copied errors. It is excluded from YAML output.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string _guid;
        /// <summary>
        /// One error record reused for every entry this instance sends to the shared handler. The
        /// SetDataErrorFor… methods overwrite its Field, Detail, ControlName and, where they set
        /// them, RadioType and GridColumnName before each AddErrorToList call, so fields left unset
        /// keep whatever a previous call wrote. Name and AdditionalErrorString are carried into
        /// every entry built from it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ErrorPanelFields _errorPanelFields;

        #endregion

        #region Public Event

        /// <summary>
        /// Raised when the error count reaches zero or one (TriggerErrorChanged) or when raising is
        /// switched back on. The accessors keep subscribers in m_ErrorChanged; the event is
        /// virtual, so a derived class can replace how handlers are stored.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler IsErrorCountChanged
        {
            // Synchronized locks the instance for the duration of add or remove, so two threads
            // subscribing at once can't both read the old delegate and drop one of the handlers
            // when the combined result is stored.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_ErrorChanged = (EventHandler)System.Delegate.Combine(m_ErrorChanged, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_ErrorChanged = (EventHandler)System.Delegate.Remove(m_ErrorChanged, value); }
        }

        /// <summary>
        /// Copies the delegate into a local before testing it, so a handler removed on another
        /// thread between the test and the call can't turn the invocation into a null call. Both
        /// callers in this class pass this as sender and null as the event args.
        /// </summary>
        protected virtual void raise_IsErrorCountChanged(object value0, EventArgs value1)
        {
           
            EventHandler h = m_ErrorChanged;
            if (h != null)
            {
                h(value0, value1);
            }
        }

        #endregion

        #region Construction

        //For when model gets copied.
        public ErrorModelBase(ErrorModelBase copy)
        {
            // Copy constructor: takes a new dictionary filled with the source's field messages, so
            // later changes to either object's errors don't reach the other. It does not carry
            // over the column map, CurrentElement or any subscriptions, and starts with an empty
            // error panel record. copy must not be null.
            this._errors = new Dictionary<string, string>(copy._errors);
            this._dataErrors = new Dictionary<string, List<string>>();
            this._guid = CommonFunctionalities.GenerateUniqueID();
            this._errorPanelFields = new ErrorPanelFields();
            this._canRaiseErrorChangedEvent = true;
            this._isErrorRemoved = false;
            this._isErrorAdded = false;
        }

        //Dedicated for DataElementModel, if model has a parent and doesn't have dedicated constructor
        public ErrorModelBase(DataElementModel model)
            : base(model)
        {
            // CurrentElement must be set first: UpdateDataErrorDictionary and AddErrorToErrorPanel
            // both read it, and the condition below dereferences it, so a null model fails here.
            CurrentElement = model;
            this._errors = new Dictionary<string, string>();
            this._dataErrors = new Dictionary<string, List<string>>();
            this._guid = CommonFunctionalities.GenerateUniqueID();
            // ChildGuid starts as an empty string; TriggerErrorChanged looks up shared errors by
            // the panel record's Guid and ChildGuid.
            this._errorPanelFields = new ErrorPanelFields() { ChildGuid = "" };
            this._canRaiseErrorChangedEvent = true;
            this._isErrorRemoved = false;
            this._isErrorAdded = false;
            // Runs before errors are loaded, so an override's column-to-property map is in place
            // when AddErrorToErrorPanel and later AddErrors raise notifications.
            this.UpdateDataErrorDictionary();
            // Errors are loaded and handlers attached only when neither the element nor the
            // personality model reports events already attached; otherwise this instance starts
            // with no field errors and never hears ErrorAdded, ErrorRemoved or PropertiesChanged.
            if (this.CurrentElement.IsEventsAttached == false && this.CurrentPersonalityModel.IsEventAttached == false)
            {
                // Loads the element's existing entries before subscribing, so the view opens with
                // the current errors instead of waiting for the next ErrorAdded.
                AddErrorToErrorPanel();
                // Every subscribed view model receives every ErrorAdded and ErrorRemoved raised on
                // the personality model; AddErrors and RemoveErrors filter by sender.
                // ViewModelDeactivate removes these handlers.
                this.CurrentPersonalityModel.ErrorAdded += new EventHandler<ErrorPanelArgs>(this.AddErrors);
                this.CurrentPersonalityModel.ErrorRemoved += new EventHandler<ErrorPanelArgs>(this.RemoveErrors);
                this.CurrentElement.PropertiesChanged += new EventHandler(this.ModelPropertiesChanged);
            }
        }

        //Dedicated for PersonalityModel
        public ErrorModelBase(PersonalityModel model, IDockAwareWindowManagers windowManager)
            : base(model, windowManager)
        {
            // Constructor for a personality-level view model: no element is bound, no errors are
            // loaded and no handlers are attached.
            this._errors = new Dictionary<string, string>();
            this._dataErrors = new Dictionary<string, List<string>>();
            this._guid = CommonFunctionalities.GenerateUniqueID();
            this._errorPanelFields = new ErrorPanelFields() { ChildGuid = "" };
            this._canRaiseErrorChangedEvent = true;
            this._isErrorRemoved = false;
            this._isErrorAdded = false;
        }

        //Dedicated for ListChildModel
        public ErrorModelBase(PersonalityModel model, ListChildModel option, IDockAwareWindowManagers windowManager)
            : base(model, windowManager)
        {
            // option may be null; CurrentElement then stays null and AddErrorToErrorPanel clears
            // the errors without loading any. The personality handlers below are attached in
            // either case.
            this.CurrentElement = option;
            this._errors = new Dictionary<string, string>();
            this._dataErrors = new Dictionary<string, List<string>>();
            this._guid = CommonFunctionalities.GenerateUniqueID();
            this._errorPanelFields = new ErrorPanelFields() { ChildGuid = "" };
            this._canRaiseErrorChangedEvent = true;
            this._isErrorRemoved = false;
            this._isErrorAdded = false;
            UpdateDataErrorDictionary();
            AddErrorToErrorPanel();
            this.CurrentPersonalityModel.ErrorAdded += new EventHandler<ErrorPanelArgs>(this.AddErrors);
            this.CurrentPersonalityModel.ErrorRemoved += new EventHandler<ErrorPanelArgs>(this.RemoveErrors);
            // With the default object.ToString the text is the full type name, so
            // PropertiesChanged is hooked only for a P25NetworksModel instance or a type whose
            // ToString returns that exact text. Other list children don't reload on property
            // changes.
            if (option != null && option.ToString() == "RPM2_Model.P25NetworksModel")
            {
                this.CurrentElement.PropertiesChanged += new EventHandler(this.ModelPropertiesChanged);
            }


        }

        //Dedicated for other parent model of DataElementModel
        public ErrorModelBase(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager)
            : base(model, windowManager)
        {
            // Same sequence as the list-child constructor, except PropertiesChanged is hooked for
            // any non-null option.
            this.CurrentElement = option;
            this._errors = new Dictionary<string, string>();
            this._dataErrors = new Dictionary<string, List<string>>();
            this._guid = CommonFunctionalities.GenerateUniqueID();
            this._errorPanelFields = new ErrorPanelFields() { ChildGuid = "" };
            this._canRaiseErrorChangedEvent = true;
            this._isErrorRemoved = false;
            this._isErrorAdded = false;
            UpdateDataErrorDictionary();
            AddErrorToErrorPanel();

            this.CurrentPersonalityModel.ErrorAdded += new EventHandler<ErrorPanelArgs>(this.AddErrors);
            this.CurrentPersonalityModel.ErrorRemoved += new EventHandler<ErrorPanelArgs>(this.RemoveErrors);
            if (this.CurrentElement != null)
            {
                this.CurrentElement.PropertiesChanged += new EventHandler(this.ModelPropertiesChanged);
            }
        }

        /// <summary>
        /// Parameterless constructor: sets up empty state only, binds no element, loads nothing and
        /// attaches no handlers.
        /// </summary>
        public ErrorModelBase()
        {
            this._errors = new Dictionary<string, string>();
            this._dataErrors = new Dictionary<string, List<string>>();
            this._guid = CommonFunctionalities.GenerateUniqueID();
            this._errorPanelFields = new ErrorPanelFields() { ChildGuid = "" };

            this._canRaiseErrorChangedEvent = true;
            this._isErrorRemoved = false;
            this._isErrorAdded = false;
        }

        #endregion Construction

        #region IHandle implementation

        /// <summary>
        /// Refreshes the errors of the model and the active page, keeping the system data of the page
        /// </summary>
        public virtual void Handle(AddedRadioBandSplitDefinitionsViewModel message)
        {
            // Only active-radio changes matter here; a null message or any other collection mode
            // returns without touching the errors.
            if (message == null || message.CollectionMode != AddedRadioCollectionType.ActiveRadioChanged)
            {
                return;
            }

            // Rebuilds the field errors, since AddErrorToErrorPanel filters the element's entries
            // by the new active radio's supported types.
            AddErrorToErrorPanel();

            // activePageName becomes the page's ToString text, which the branches below compare
            // against full type names; it stays empty when there is no personality model or no
            // active page.
            object activePage = null;
            string activePageName = string.Empty;
            if (this.CurrentPersonalityModel != null)
            {
                activePage = this.CurrentPersonalityModel.GetActivePage();
                if (this.CurrentPersonalityModel.GetActivePage() != null)
                {
                    activePageName = this.CurrentPersonalityModel.GetActivePage().ToString();
                }
            }

            // Snapshot of the active page's set data. Each local stays null unless the matching
            // page branch below reads it, and the write-back only assigns the locals its own
            // branch read.
            object iCallSetData = null;
            object pCallSetData = null;
            object trunkSetData = null;
            object groupSetData = null;
            object idenSetData = null;
            object convSetData = null;
            object p25ConvSetData = null;

            // Also guards the radio checks: IsBeOnRadioActive and IsEdacsRadioActive dereference
            // ActiveRadioTypeBandSplit, which HasActiveRadioPage has just tested for null.
            if (HasActiveRadioPage(activePage))
            {
                // BeOn pages are captured only when the active radio ID is in BeOnRadioIds;
                // otherwise no branch matches and nothing is saved or restored for the page.
                if (activePageName == "RPM2_ViewModel.BeOnSystemsGridViewModel" && IsBeOnRadioActive())
                {
                    BeOnSystemsGridViewModel beOnGrid = activePage as BeOnSystemsGridViewModel;
                    if (beOnGrid != null && beOnGrid.SelectedSystem != null)
                    {
                        iCallSetData = beOnGrid.SelectedSystem.ICallSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.BeOnSystemDetailViewModel" && IsBeOnRadioActive())
                {
                    BeOnSystemDetailViewModel beOnDetail = activePage as BeOnSystemDetailViewModel;
                    if (beOnDetail != null && beOnDetail.BeOnSystemData != null)
                    {
                        iCallSetData = beOnDetail.BeOnSystemData.ICallSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.ConvSystemsViewModel")
                {
                    ConvSystemsViewModel convGrid = activePage as ConvSystemsViewModel;
                    if (convGrid != null && convGrid.SelectedSystem != null)
                    {
                        convSetData = convGrid.SelectedSystem.ConvSetData;
                        pCallSetData = convGrid.SelectedSystem.PCallSet;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.ConvSystemDetailViewModel")
                {
                    ConvSystemDetailViewModel convDetail = activePage as ConvSystemDetailViewModel;
                    if (convDetail != null && convDetail.ConvSystemData != null)
                    {
                        convSetData = convDetail.ConvSystemData.ConvSetData;
                        pCallSetData = convDetail.ConvSystemData.PCallSet;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.EDACSSystemsGridViewModel" && IsEdacsRadioActive())
                {
                    EDACSSystemsGridViewModel edacsGrid = activePage as EDACSSystemsGridViewModel;
                    if (edacsGrid != null && edacsGrid.SelectedSystem != null)
                    {
                        trunkSetData = edacsGrid.SelectedSystem.TrunkSetData;
                        groupSetData = edacsGrid.SelectedSystem.GroupSetData;
                        pCallSetData = edacsGrid.SelectedSystem.PCallSetData;
                        iCallSetData = edacsGrid.SelectedSystem.ICallSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.EDACSSystemDetailViewModel" && IsEdacsRadioActive())
                {
                    EDACSSystemDetailViewModel edacsDetail = activePage as EDACSSystemDetailViewModel;
                    if (edacsDetail != null && edacsDetail.EDACSSystemData != null)
                    {
                        trunkSetData = edacsDetail.EDACSSystemData.TrunkSetData;
                        groupSetData = edacsDetail.EDACSSystemData.GroupSetData;
                        pCallSetData = edacsDetail.EDACSSystemData.PCallSetData;
                        iCallSetData = edacsDetail.EDACSSystemData.ICallSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.EDACSIPSystemsGridViewModel" && IsEdacsRadioActive())
                {
                    EDACSIPSystemsGridViewModel edacsIpGrid = activePage as EDACSIPSystemsGridViewModel;
                    if (edacsIpGrid != null && edacsIpGrid.SelectedSystem != null)
                    {
                        trunkSetData = edacsIpGrid.SelectedSystem.TrunkSetData;
                        groupSetData = edacsIpGrid.SelectedSystem.GroupSetData;
                        pCallSetData = edacsIpGrid.SelectedSystem.PCallSetData;
                        iCallSetData = edacsIpGrid.SelectedSystem.ICallSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.EDACSIPSystemDetailViewModel" && IsEdacsRadioActive())
                {
                    EDACSIPSystemDetailViewModel edacsIpDetail = activePage as EDACSIPSystemDetailViewModel;
                    if (edacsIpDetail != null && edacsIpDetail.EDACSIPSystemData != null)
                    {
                        trunkSetData = edacsIpDetail.EDACSIPSystemData.TrunkSetData;
                        groupSetData = edacsIpDetail.EDACSIPSystemData.GroupSetData;
                        pCallSetData = edacsIpDetail.EDACSIPSystemData.PCallSetData;
                        iCallSetData = edacsIpDetail.EDACSIPSystemData.ICallSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.P25ConvSystemsGridViewModel")
                {
                    P25ConvSystemsGridViewModel p25ConvGrid = activePage as P25ConvSystemsGridViewModel;
                    if (p25ConvGrid != null && p25ConvGrid.SelectedSystem != null)
                    {
                        p25ConvSetData = p25ConvGrid.SelectedSystem.P25ConvSetData;
                        iCallSetData = p25ConvGrid.SelectedSystem.ICallSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.P25ConvSystemDetailViewModel")
                {
                    P25ConvSystemDetailViewModel p25ConvDetail = activePage as P25ConvSystemDetailViewModel;
                    if (p25ConvDetail != null && p25ConvDetail.P25ConvSystemData != null)
                    {
                        p25ConvSetData = p25ConvDetail.P25ConvSystemData.P25ConvSetData;
                        iCallSetData = p25ConvDetail.P25ConvSystemData.ICallSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.P25TrunkSystemsGridViewModel")
                {
                    P25TrunkSystemsGridViewModel p25TrunkGrid = activePage as P25TrunkSystemsGridViewModel;
                    if (p25TrunkGrid != null && p25TrunkGrid.SelectedSystem != null)
                    {
                        trunkSetData = p25TrunkGrid.SelectedSystem.TrunkSetData;
                        groupSetData = p25TrunkGrid.SelectedSystem.GroupSetData;
                        pCallSetData = p25TrunkGrid.SelectedSystem.PCallSetData;
                        iCallSetData = p25TrunkGrid.SelectedSystem.ICallSetData;
                        idenSetData = p25TrunkGrid.SelectedSystem.IdenSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.P25TrunkSystemDetailsViewModel")
                {
                    P25TrunkSystemDetailsViewModel p25TrunkDetail = activePage as P25TrunkSystemDetailsViewModel;
                    if (p25TrunkDetail != null && p25TrunkDetail.P25TrunkSystemData != null)
                    {
                        trunkSetData = p25TrunkDetail.P25TrunkSystemData.TrunkSetData;
                        groupSetData = p25TrunkDetail.P25TrunkSystemData.GroupSetData;
                        pCallSetData = p25TrunkDetail.P25TrunkSystemData.PCallSetData;
                        iCallSetData = p25TrunkDetail.P25TrunkSystemData.ICallSetData;
                        idenSetData = p25TrunkDetail.P25TrunkSystemData.IdenSetData;
                    }
                }
            }

            // An empty property name tells bindings that every property changed. The snapshot
            // above and the write-back below bracket this refresh so the captured set-data
            // properties hold the same values afterwards as they did before it.
            NotifyOfPropertyChange("");

            // Repeats the same tests in the same order as the capture block, so each value returns
            // to the property it was read from. A page added to one block needs a matching branch
            // in the other, or its data is either never saved or written back as null.
            if (HasActiveRadioPage(activePage))
            {
                if (activePageName == "RPM2_ViewModel.BeOnSystemsGridViewModel" && IsBeOnRadioActive())
                {
                    BeOnSystemsGridViewModel beOnGrid = activePage as BeOnSystemsGridViewModel;
                    if (beOnGrid != null && beOnGrid.SelectedSystem != null)
                    {
                        beOnGrid.SelectedSystem.ICallSetData = iCallSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.BeOnSystemDetailViewModel" && IsBeOnRadioActive())
                {
                    BeOnSystemDetailViewModel beOnDetail = activePage as BeOnSystemDetailViewModel;
                    if (beOnDetail != null && beOnDetail.BeOnSystemData != null)
                    {
                        beOnDetail.BeOnSystemData.ICallSetData = iCallSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.ConvSystemsViewModel")
                {
                    ConvSystemsViewModel convGrid = activePage as ConvSystemsViewModel;
                    if (convGrid != null && convGrid.SelectedSystem != null)
                    {
                        convGrid.SelectedSystem.ConvSetData = convSetData;
                        convGrid.SelectedSystem.PCallSet = pCallSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.ConvSystemDetailViewModel")
                {
                    ConvSystemDetailViewModel convDetail = activePage as ConvSystemDetailViewModel;
                    if (convDetail != null && convDetail.ConvSystemData != null)
                    {
                        convDetail.ConvSystemData.ConvSetData = convSetData;
                        convDetail.ConvSystemData.PCallSet = pCallSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.EDACSSystemsGridViewModel" && IsEdacsRadioActive())
                {
                    EDACSSystemsGridViewModel edacsGrid = activePage as EDACSSystemsGridViewModel;
                    if (edacsGrid != null && edacsGrid.SelectedSystem != null)
                    {
                        edacsGrid.SelectedSystem.TrunkSetData = trunkSetData;
                        edacsGrid.SelectedSystem.GroupSetData = groupSetData;
                        edacsGrid.SelectedSystem.PCallSetData = pCallSetData;
                        edacsGrid.SelectedSystem.ICallSetData = iCallSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.EDACSSystemDetailViewModel" && IsEdacsRadioActive())
                {
                    EDACSSystemDetailViewModel edacsDetail = activePage as EDACSSystemDetailViewModel;
                    if (edacsDetail != null && edacsDetail.EDACSSystemData != null)
                    {
                        edacsDetail.EDACSSystemData.TrunkSetData = trunkSetData;
                        edacsDetail.EDACSSystemData.GroupSetData = groupSetData;
                        edacsDetail.EDACSSystemData.PCallSetData = pCallSetData;
                        edacsDetail.EDACSSystemData.ICallSetData = iCallSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.EDACSIPSystemsGridViewModel" && IsEdacsRadioActive())
                {
                    EDACSIPSystemsGridViewModel edacsIpGrid = activePage as EDACSIPSystemsGridViewModel;
                    if (edacsIpGrid != null && edacsIpGrid.SelectedSystem != null)
                    {
                        edacsIpGrid.SelectedSystem.TrunkSetData = trunkSetData;
                        edacsIpGrid.SelectedSystem.GroupSetData = groupSetData;
                        edacsIpGrid.SelectedSystem.PCallSetData = pCallSetData;
                        edacsIpGrid.SelectedSystem.ICallSetData = iCallSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.EDACSIPSystemDetailViewModel" && IsEdacsRadioActive())
                {
                    EDACSIPSystemDetailViewModel edacsIpDetail = activePage as EDACSIPSystemDetailViewModel;
                    if (edacsIpDetail != null && edacsIpDetail.EDACSIPSystemData != null)
                    {
                        edacsIpDetail.EDACSIPSystemData.TrunkSetData = trunkSetData;
                        edacsIpDetail.EDACSIPSystemData.GroupSetData = groupSetData;
                        edacsIpDetail.EDACSIPSystemData.PCallSetData = pCallSetData;
                        edacsIpDetail.EDACSIPSystemData.ICallSetData = iCallSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.P25ConvSystemsGridViewModel")
                {
                    P25ConvSystemsGridViewModel p25ConvGrid = activePage as P25ConvSystemsGridViewModel;
                    if (p25ConvGrid != null && p25ConvGrid.SelectedSystem != null)
                    {
                        p25ConvGrid.SelectedSystem.P25ConvSetData = p25ConvSetData;
                        p25ConvGrid.SelectedSystem.ICallSetData = iCallSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.P25ConvSystemDetailViewModel")
                {
                    P25ConvSystemDetailViewModel p25ConvDetail = activePage as P25ConvSystemDetailViewModel;
                    if (p25ConvDetail != null && p25ConvDetail.P25ConvSystemData != null)
                    {
                        p25ConvDetail.P25ConvSystemData.P25ConvSetData = p25ConvSetData;
                        p25ConvDetail.P25ConvSystemData.ICallSetData = iCallSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.P25TrunkSystemsGridViewModel")
                {
                    P25TrunkSystemsGridViewModel p25TrunkGrid = activePage as P25TrunkSystemsGridViewModel;
                    if (p25TrunkGrid != null && p25TrunkGrid.SelectedSystem != null)
                    {
                        p25TrunkGrid.SelectedSystem.TrunkSetData = trunkSetData;
                        p25TrunkGrid.SelectedSystem.GroupSetData = groupSetData;
                        p25TrunkGrid.SelectedSystem.PCallSetData = pCallSetData;
                        p25TrunkGrid.SelectedSystem.ICallSetData = iCallSetData;
                        p25TrunkGrid.SelectedSystem.IdenSetData = idenSetData;
                    }
                }
                else if (activePageName == "RPM2_ViewModel.P25TrunkSystemDetailsViewModel")
                {
                    P25TrunkSystemDetailsViewModel p25TrunkDetail = activePage as P25TrunkSystemDetailsViewModel;
                    if (p25TrunkDetail != null && p25TrunkDetail.P25TrunkSystemData != null)
                    {
                        p25TrunkDetail.P25TrunkSystemData.TrunkSetData = trunkSetData;
                        p25TrunkDetail.P25TrunkSystemData.GroupSetData = groupSetData;
                        p25TrunkDetail.P25TrunkSystemData.PCallSetData = pCallSetData;
                        p25TrunkDetail.P25TrunkSystemData.ICallSetData = iCallSetData;
                        p25TrunkDetail.P25TrunkSystemData.IdenSetData = idenSetData;
                    }
                }
            }
        }

        /// <summary>
        /// activePage is tested first. In Handle it is non-null only when CurrentPersonalityModel
        /// was non-null, so the short-circuit keeps the next dereference from running on a missing
        /// model. A missing synopsis or band split also yields false.
        /// </summary>
        private bool HasActiveRadioPage(object activePage)
        {
            return activePage != null
                && this.CurrentPersonalityModel.PersonalitySynopsisModel != null
                && this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit != null;
        }

        /// <summary>
        /// Linear search of the seven IDs; call it only after HasActiveRadioPage has returned true,
        /// because it dereferences the band split without checks.
        /// </summary>
        private bool IsBeOnRadioActive()
        {
            return BeOnRadioIds.Contains(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
        }

        /// <summary>
        /// True for every radio except the two named ones. Convert.ToInt32 turns each enum member
        /// into its underlying value for the comparison. Example: if the active RadioID equals the
        /// value of ID_XG15_SYS_Radio the EDACS pages are skipped; any other ID lets them through.
        /// </summary>
        private bool IsEdacsRadioActive()
        {
            int radioId = this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
            return radioId != Convert.ToInt32(Radios.ID_XG100M_CH100_Radio) && radioId != Convert.ToInt32(Radios.ID_XG15_SYS_Radio);
        }

        #endregion IHandle implementation

        #region Public Properties

        /// <summary>
        /// False for a null or empty dictionary; a message stored as empty is never counted,
        /// because SetFieldDataError removes the key instead of storing it.
        /// </summary>
        public bool HasDataError()
        {
            return _errors != null && _errors.Count > 0;
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string Guid
        {
            get
            {
                return this._guid;
            }
            set
            {
                this._guid = value;
            }
        }

        /// <summary>
        /// The element's reference number, saved with the view model: the element that the reader of a
        /// saved personality rebuilds takes back the number it was saved with, so the links kept by
        /// reference number (ConvSetRef, SelectedSystemRef, ...) find it again when the model's lists are
        /// set after reading.
        /// </summary>
        public int RefID
        {
            get { return CurrentElement == null ? 0 : CurrentElement.RefID; }
            set
            {
                if (CurrentElement != null)
                    CurrentElement.RefID = value;
            }
        }

        /// <summary>
        /// Component-model metadata marking false as the property's default value.
        /// </summary>
        [DefaultValue(false)]
        public bool IsGlobelSet
        {
            get
            {
                return this._isGlobelSet;
            }
            set
            {
                this._isGlobelSet = value;

            }
        }

        /// <summary>
        /// Number of fields with a stored message. Unlike HasDataError it doesn't check for null,
        /// but every constructor assigns the dictionary.
        /// </summary>
        public int ErrorCount()
        {
            return _errors.Count;
        }

        /// <summary>
        /// Counts grid columns that have a property map, not errors.
        /// </summary>
        public int DataErrorCount()
        {
            return _dataErrors.Count;
        }
        /// <summary>
        /// True only for a stored non-empty message; a missing key leaves the message null and
        /// gives false. A null fieldName makes TryGetValue throw ArgumentNullException.
        /// </summary>
        public bool HaveFieldDataError(string fieldName)
        {
            string errMassege = null;
            _errors.TryGetValue(fieldName, out errMassege);
            if (errMassege != null && errMassege != "")
                return true;
            return false;
        }

        /// <summary>
        /// Only a change from false to true raises IsErrorCountChanged, once, so listeners get one
        /// notice after a period when TriggerErrorChanged was held back; setting true while already
        /// true, or setting false, raises nothing.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual bool CanRaiseErrorChangedEvent
        {
            get { return this._canRaiseErrorChangedEvent; }
            set
            {
                bool oldValue = this._canRaiseErrorChangedEvent;
                this._canRaiseErrorChangedEvent = value;

                if (oldValue == false && value == true)
                {
                    this.raise_IsErrorCountChanged(this, null);
                }
            }
        }

        /// <summary>
        /// Not serialized to YAML; nothing in this class reads or writes it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual IErrorModelBase ParentObject
        {
            get;
            set;
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Method used to call when needed to update and add errors to the error panel for partciular model
        /// </summary>
        /// <param name="sender">Sender is the current element of the model</param>
        /// <param name="arg">Containing the information about the error</param>
        public void AddErrors(object sender, ErrorPanelArgs arg)
        {
            // Handler for the personality model's ErrorAdded. It acts only when the sender is, by
            // reference, the element this instance is bound to, so each subscribed view model
            // picks out its own element's errors. Any other sender, or a sender that isn't a
            // DataElementModel, is ignored.
            DataElementModel s = sender as DataElementModel;
            if (s != null)
            {
                if (this.CurrentElement == s)
                {
                    // Needs the synopsis and its active band split to be set; the radio ID is cast
                    // straight to the Radios enum for the lookup in the next line.
                    Radios RadioType = (Radios)(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
                    // An entry marked NONE applies to every radio; otherwise its flags must
                    // contain every bit of the active radio's mask. Example: with an active mask
                    // of B, an entry holding A|B passes, since (A|B)&B equals B, while an entry
                    // holding only A gives zero and is skipped.
                    if (arg.ErrorsPanel.SupportedRadioTypes == ErrorHandlingForRadios.NONE || (arg.ErrorsPanel.SupportedRadioTypes & ErrorHandleHelper.SupportedRadioTypes[RadioType]) == ErrorHandleHelper.SupportedRadioTypes[RadioType])
                    {
                        // Set before SetFieldDataError so that, when the record-level error
                        // changes, SetRecordDataError notifies this property instead of every
                        // binding.
                        this._PropertyName = arg.ErrorsPanel.PropertyName;
                        this.SetFieldDataError(arg.ErrorsPanel.GridColumnName, arg.ErrorsPanel.Detail);

                    }
                    // Notification runs even when the radio filter rejected the entry. A column
                    // with a property map notifies each mapped property; an unmapped column is
                    // notified under its own name.
                    if (_dataErrors.ContainsKey(arg.ErrorsPanel.GridColumnName))
                    {

                        foreach (string dataerror in _dataErrors[arg.ErrorsPanel.GridColumnName])
                        {
                            // FireRaisePropertyChange selects the notifier: the base class's
                            // RaisePropertyChanged or Caliburn's NotifyOfPropertyChange. The same
                            // choice is made at each notification in AddErrors and RemoveErrors.
                            if (FireRaisePropertyChange)
                            {
                                RaisePropertyChanged(dataerror);
                            }
                            else
                            {
                                NotifyOfPropertyChange(dataerror);
                            }
                        }
                    }
                    else
                    {
                        if (FireRaisePropertyChange)
                        {
                            RaisePropertyChanged(arg.ErrorsPanel.GridColumnName);
                        }
                        else
                        {
                            NotifyOfPropertyChange(arg.ErrorsPanel.GridColumnName);
                        }
                    }

                    // InComplete is notified last, after the field notifications.
                    if (FireRaisePropertyChange)
                    {
                        RaisePropertyChanged("InComplete");
                    }
                    else
                    {
                        NotifyOfPropertyChange("InComplete");
                    }
                }
            }
        }

        /// <summary>
        /// Method used to call when needed to remove errors from the error panel for partciular model
        /// </summary>
        /// <param name="sender">Sender is the current element of the model</param>
        /// <param name="arg">Containing the information about the error</param>
        public void RemoveErrors(object sender, ErrorPanelArgs arg)
        {
            // Handler for ErrorRemoved, filtered by sender exactly like AddErrors but with no
            // radio-type filter: the column's message is removed whatever the active radio.
            DataElementModel s = sender as DataElementModel;
            if (s != null)
            {
                if (this.CurrentElement == s)
                {
                    // RemoveFieldDataError notifies the column's mapped properties itself; the
                    // lines below then notify the column name and InComplete. This path leaves the
                    // record-level Error value as it was, unlike SetFieldDataError with an empty
                    // message.
                    this.RemoveFieldDataError(arg.ErrorsPanel.GridColumnName);
                    if (FireRaisePropertyChange)
                    {
                        RaisePropertyChanged(arg.ErrorsPanel.GridColumnName);
                        RaisePropertyChanged("InComplete");
                    }
                    else
                    {
                        NotifyOfPropertyChange(arg.ErrorsPanel.GridColumnName);
                        NotifyOfPropertyChange("InComplete");
                    }
                }
            }

        }

        /// <summary>
        /// Handler for the element's PropertiesChanged: rebuilds the field errors from the
        /// personality model, then refreshes every binding, because any property's error may have
        /// changed.
        /// </summary>
        public virtual void ModelPropertiesChanged(object sender, EventArgs e)
        {
            AddErrorToErrorPanel();
            NotifyOfPropertyChange("");
        }

        /// <summary>
        /// With isBulkUnSubscribe true the event-aggregator unsubscribe is left to the caller.
        /// Removing a freshly created delegate works because delegates compare equal by target and
        /// method, and removing a handler that was never attached does nothing, so this is also
        /// harmless for instances built without subscriptions.
        /// </summary>
        public override void ViewModelDeactivate(bool isBulkUnSubscribe)
        {
            if (isBulkUnSubscribe == false)
                this._eventAggregator.Unsubscribe(this);
            if (this.CurrentPersonalityModel != null)
            {
                this.CurrentPersonalityModel.ErrorAdded -= new EventHandler<ErrorPanelArgs>(this.AddErrors);
                this.CurrentPersonalityModel.ErrorRemoved -= new EventHandler<ErrorPanelArgs>(this.RemoveErrors);
            }
            if (this.CurrentElement != null)
            {
                this.CurrentElement.PropertiesChanged -= new EventHandler(this.ModelPropertiesChanged);
            }
        }

        /// <summary>
        /// Same detachment as the overload above, but it always unsubscribes from the event
        /// aggregator.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            this._eventAggregator.Unsubscribe(this);

            if (this.CurrentPersonalityModel != null)
            {
                this.CurrentPersonalityModel.ErrorAdded -= new EventHandler<ErrorPanelArgs>(this.AddErrors);
                this.CurrentPersonalityModel.ErrorRemoved -= new EventHandler<ErrorPanelArgs>(this.RemoveErrors);
            }
            if (this.CurrentElement != null)
            {
                this.CurrentElement.PropertiesChanged -= new EventHandler(this.ModelPropertiesChanged);
            }
        }
        #endregion Public Methods

        #region Overridden Methods

        /// <summary>
        /// CallerMemberName fills propertyName with the calling member's name when no argument is
        /// given, so a property setter can call this bare; the name is passed on unchanged.
        /// </summary>
        protected override void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            base.RaisePropertyChanged(propertyName);
        }

        #endregion

        #region IDataErrorInfo Members

        /// <summary>
        /// IDataErrorInfo's object-level error: "Error" while SetFieldDataError has stored a
        /// message, null after it removes the last one.
        /// </summary>
        public String Error
        {
            get  {  return this._Error;  }
        }

        /// <summary>
        /// The error stored for the field, or null when it has none; derived screens add their own rules.
        /// </summary>
        public virtual string GetFieldDataError(string fieldName)
        {
            // Null for a null name, which would otherwise make TryGetValue throw, and null for a
            // field with no stored message.
            string error;
            return fieldName != null && _errors.TryGetValue(fieldName, out error) ? error : null;
        }

        /// <summary>
        /// The binding engine calls this indexer with the bound property's name when
        /// ValidatesOnDataErrors is on; it goes through the virtual method so a derived class's
        /// extra rules apply to bindings too.
        /// </summary>
        String IDataErrorInfo.this[String fieldName] { get { return GetFieldDataError(fieldName); } }

        /// <summary>
        /// A null or empty message removes the field; when that leaves the dictionary empty, the
        /// record error is cleared. Any other message is stored, replacing an earlier one, and the
        /// record error is set to "Error". Example: with only A stored, ("A", "") leaves the
        /// dictionary empty and Error null; then ("B", "x") stores B and sets Error back to
        /// "Error".
        /// </summary>
        protected void SetFieldDataError(String fieldName, String error)
        {
            if (String.IsNullOrEmpty(error))
            {
                _errors.Remove(fieldName);
                if (0 == _errors.Count)
                    SetRecordDataError(null, true);
            }
            else
            {
                _errors[fieldName] = error;
                SetRecordDataError("Error", true);
            }
            // Set on both paths, including when the call removed an error.
            _isErrorAdded = true;

        }

        /// <summary>
        /// Acts only when the value really changes (string != compares by content), so a second
        /// error while Error already reads "Error" raises nothing. When notifying, it refreshes
        /// only _PropertyName if one is set, otherwise every binding.
        /// </summary>
        protected void SetRecordDataError(String error, Boolean raiseNotification)
        {
            if (this._Error != error)
            {
                this._Error = error;
                if (raiseNotification)
                {
                    if (!string.IsNullOrEmpty(this._PropertyName))
                    {
                        this.NotifyOfPropertyChange(this._PropertyName);
                    }
                    else
                    {
                        this.NotifyOfPropertyChange("");
                    }
                }
            }
        }

        /// <summary>
        /// Always true; NotifyBaseClassProperty raises a change notice for this name so bindings
        /// re-read it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        protected bool IsUnityPortableType
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Removes the field's message without notifying anyone and without touching the record
        /// error; nothing happens for an unknown name.
        /// </summary>
        protected void RemoveFieldDataError(String fieldName, string dummy)
        {
            if (_errors != null && _errors.ContainsKey(fieldName))
            {
                _errors.Remove(fieldName);
                _isErrorRemoved = true;
                _isErrorAdded = false;
            }
        }
        /// <summary>
        /// Removes the field's message and notifies each property mapped to that column in
        /// _dataErrors. For an unknown name nothing is removed or notified.
        /// </summary>
        protected void RemoveFieldDataError(String fieldName)
        {
            List<string> PropertiesName = null;
            if (_errors != null && _errors.ContainsKey(fieldName))
            {
                _errors.Remove(fieldName);
                PropertiesName = null;
                _dataErrors.TryGetValue(fieldName, out PropertiesName);
                if (PropertiesName != null)
                {
                    foreach (string name in PropertiesName)
                    {
                        NotifyOfPropertyChange(name);
                    }
                }
                _isErrorRemoved = true;
                _isErrorAdded = false;
            }
        }
        #endregion IDataErrorInfo Members

        #region Protected Methods

        protected void NotifyBaseClassProperty()
        {
            this.NotifyOfPropertyChange("IsUnityPortableType");
        }

        /// <summary>
        /// Can be called by ViewModels to indicate an error for a given field.
        /// This version will add all specific error field,error details and control id to the error list
        /// </summary>
        /// <param name="fieldName">The field that needs to be flagged</param>
        /// <param name="error">The error details</param>
        protected void SetDataError(String fieldName, String error, String ErrFieldName, String ErrControlName, String Radio, ref Boolean hasError)
        {

        }

        protected virtual void SetDataError(String fieldName, String error, String ErrFieldName, String ErrControlName, ref Boolean hasError)
        {

        }

        /// <summary>
        /// Can be called by ViewModels to indicate an error for a given field.
        /// This version will add all specific error field,error details and control id to the error list
        /// </summary>
        /// <param name="fieldName">The field that needs to be flagged</param>
        /// <param name="error">The error details</param>
        protected virtual void SetDataError(String fieldName, String error, String ErrFieldName, String ErrControlName, Boolean doValidation, ref Boolean hasError)
        {

           
        }
        protected void SetSC5DataError(String fieldName, String error, String ErrFieldName, String ErrControlName, String Radio, ref Boolean hasError, Object currentPers)
        {

        }

        protected void SetDataErrorForAllRadio(String fieldName, String error, String ErrFieldName, String ErrControlName, ref Boolean hasError)
        {

        }

        /// <summary>
        /// Overridable entry point for removing a field error; by default it is the notifying
        /// RemoveFieldDataError.
        /// </summary>
        protected virtual void RemoveDataError(String fieldName)
        {
            RemoveFieldDataError(fieldName);
        }

        protected virtual void RemoveErrorFromErrorPanel(String ErrFieldName, ref Boolean hasError, Object currentPers)
        {

        }

        protected virtual void RemoveErrorFromErrorPanel(String ErrFieldName, ref Boolean hasError)
        {

        }
        protected void UpdateNameInErrorPanel(string fromParentGuid, string Name)
        {

        }

        /// <summary>
        /// Sets the Name carried by the shared error panel record, so every entry this instance
        /// sends afterwards carries the new name.
        /// </summary>
        protected void UpdateNameInErrorPanel(string value)
        {
            this._errorPanelFields.Name = value;
        }

        /// <summary>
        /// Default copy goes through CopyErrorFromParent; derived classes can route it elsewhere.
        /// </summary>
        protected virtual void CopyError(string fromGuid, object toObject)
        {
            this.CopyErrorFromParent(fromGuid, toObject);
        }

        /// <summary>
        /// Asks the shared handler to copy the entries recorded under fromGuid to this instance's
        /// Guid, bound to toObject. PersonalityDistributor._currentPersViewModel must be set.
        /// </summary>
        protected virtual void CopyErrorFromParent(string fromGuid, object toObject)
        {
            PersonalityDistributor._currentPersViewModel._errHandle.CopyErrorToList(fromGuid, this.Guid, toObject);
        }

        /// <summary>
        /// Passes an empty string as the third argument to the handler's child-copy call; the
        /// remaining arguments are forwarded in order.
        /// </summary>
        protected virtual void CopyErrorFromChild(string fromParentGuid, string fromChildGuid, string toParentGuid, string toChildGuid, object toParentObject, object toObject)
        {
            PersonalityDistributor._currentPersViewModel._errHandle.CopyChildErrorToList(fromParentGuid, fromChildGuid, "", toParentGuid, toChildGuid, toParentObject, toObject);
        }

        protected void UpdateOrderInErrorPanel(string fromParentGuid, string fromChildGuid, string oldAdditionalString, string newAdditionalString)
        {

        }

        protected void UpdateOrderInErrorPanel(string fromParentGuid, string oldAdditionalString, string newAdditionalString)
        {

        }

        /// <summary>
        /// Clears both add and remove flags, then, when raising is allowed, counts this instance's
        /// errors and raises IsErrorCountChanged only for a count of 0 or 1. Without a current
        /// personality view model the local dictionary is counted; otherwise the shared list
        /// filtered by the panel record's Guid and ChildGuid. Example: 1 gives an event, 3 gives
        /// none.
        /// </summary>
        protected void TriggerErrorChanged()
        {
            this._isErrorRemoved = false;
            this._isErrorAdded = false;


            if (this._canRaiseErrorChangedEvent == true)
            {
                int count;
                if (PersonalityDistributor._currentPersViewModel == null)
                    count = this._errors.Count;
                else
                {
                    ErrClassOperation clsOperation = new ErrClassOperation();
                    count = clsOperation.GetErrList(PersonalityDistributor._currentPersViewModel._errHandle.ListOfErrors, this._errorPanelFields.Guid, this._errorPanelFields.ChildGuid).Count;
                }
                if (count == 0 || count == 1)
                {
                    this.raise_IsErrorCountChanged(this, null);
                }

            }

        }

        /// <summary>
        /// This method is used to set the dataerror for a single N/G radio
        /// Need to be called by ViewModel
        /// </summary>
        /// <param name="fieldName">The field that needs to be flagged</param>
        /// <param name="error">The error details</param>
        protected virtual void SetDataErrorforXGRadios(String fieldName, String error, String ErrFieldName, String ErrControlName, Boolean doValidation, ref Boolean hasError)
        {
            // doValidation decides whether the message is also recorded locally for the bindings;
            // the error panel entries below depend on the message, not on this flag, in the
            // global-page case.
            if (doValidation)
            {
                SetFieldDataError(fieldName, error);
            }
            // An empty message adds nothing to the error panel; only the local removal above, when
            // doValidation is true, takes effect.
            if (!string.IsNullOrEmpty(error))
            {
                // On the global page one entry is sent with whatever RadioType the record already
                // holds, and none is sent when that is empty. hasError is set to true whether or
                // not the entry was sent.
                if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage)
                {
                    this._errorPanelFields.Field = ErrFieldName;
                    this._errorPanelFields.Detail = error + this._errorPanelFields.AdditionalErrorString;
                    this._errorPanelFields.ControlName = ErrControlName;
                    this._errorPanelFields.AllFlag = false;
                    
                    hasError = true;
                    if (!string.IsNullOrEmpty(this._errorPanelFields.RadioType))
                        PersonalityDistributor._currentPersViewModel._errHandle.AddErrorToList(this._errorPanelFields);
                }
                else
                {
                    // Off the global page, one entry is sent for each selected radio whose name
                    // matches a listed type, and only when doValidation is true. Example: with two
                    // selected radios of which only one is listed, a single entry with that
                    // radio's name is sent.
                    foreach (string radio in PersonalityDistributor._currentPersViewModel.perSynop.SelectedRadios)
                    {
                        // Radios are matched by the Description text of each enum member;
                        // GetRadioDescription reads it through reflection on every comparison, up
                        // to ten times per selected radio.
                        if (radio == GetRadioDescription(Radios.ID_XG100M_CH721_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG25M_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG25_SCAN_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG25_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75M_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75PE_SCAN_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75PE_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75_SCAN_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG15_SYS_Radio)
                           )
                        {
                            if (doValidation)
                            {
                                this._errorPanelFields.Field = ErrFieldName;
                                this._errorPanelFields.Detail = error + this._errorPanelFields.AdditionalErrorString;
                                this._errorPanelFields.ControlName = ErrControlName;
                                this._errorPanelFields.RadioType = radio;
                              
                                hasError = true;
                               
                                PersonalityDistributor._currentPersViewModel._errHandle.AddErrorToList(this._errorPanelFields);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is used to set the dataerror for a single N/G radio
        /// Need to be called by ViewModel
        /// </summary>
        /// <param name="fieldName">The field that needs to be flagged</param>
        /// <param name="error">The error details</param>
        protected virtual void SetDataErrorforXGRadios(String fieldName, String error, String ErrFieldName, String ErrControlName, ref Boolean hasError)
        {
            // Unlike the overload above, the message is recorded locally only on the global page,
            // and off it the per-radio entries are sent without any doValidation gate.
            if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage)
            {
                SetFieldDataError(fieldName, error);
            }
            if (!string.IsNullOrEmpty(error))
            {
                if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage)
                {
                    this._errorPanelFields.Field = ErrFieldName;
                    this._errorPanelFields.Detail = error + this._errorPanelFields.AdditionalErrorString;
                    this._errorPanelFields.ControlName = ErrControlName;
                    // This overload also stores the field name as GridColumnName, so AddErrors can
                    // later route the entry to the right column and its mapped properties.
                    this._errorPanelFields.GridColumnName = fieldName;
                    this._errorPanelFields.AllFlag = false;

                    hasError = true;
                    if (!string.IsNullOrEmpty(this._errorPanelFields.RadioType))
                        PersonalityDistributor._currentPersViewModel._errHandle.AddErrorToList(this._errorPanelFields);
                }
                else
                {
                    foreach (string radio in PersonalityDistributor._currentPersViewModel.perSynop.SelectedRadios)
                    {
                        if (radio == GetRadioDescription(Radios.ID_XG100M_CH721_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG25M_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG25_SCAN_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG25_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75M_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75PE_SCAN_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75PE_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75_SCAN_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG15_SYS_Radio)
                           )
                        {
                            this._errorPanelFields.Field = ErrFieldName;
                            this._errorPanelFields.Detail = error + this._errorPanelFields.AdditionalErrorString;
                            this._errorPanelFields.ControlName = ErrControlName;
                            this._errorPanelFields.RadioType = radio;
                            this._errorPanelFields.GridColumnName = fieldName;
                            hasError = true;

                            PersonalityDistributor._currentPersViewModel._errHandle.AddErrorToList(this._errorPanelFields);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is used to set the dataerror for a single OMAP radio
        /// Need to be called by ViewModel
        /// </summary>
        /// <param name="fieldName">The field that needs to be flagged</param>
        /// <param name="error">The error details</param>
        protected virtual void SetDataErrorforOmapRadios(String fieldName, String error, String ErrFieldName, String ErrControlName, ref Boolean hasError)
        {
        }


        /// <summary>
        /// This method is used to set the dataerror for a single OMAP radio
        /// Need to be called by ViewModel
        /// </summary>
        /// <param name="fieldName">The field that needs to be flagged</param>
        /// <param name="error">The error details</param>
        protected virtual void SetDataErrorforOmapRadios(String fieldName, String error, String ErrFieldName, String ErrControlName, Boolean doValidation, ref Boolean hasError)
        {
            // Same flow as the first SetDataErrorforXGRadios overload: local record gated by
            // doValidation, one entry on the global page when RadioType is set, per-radio entries
            // otherwise.
            if (doValidation)
            {
                SetFieldDataError(fieldName, error);
            }
            if (!string.IsNullOrEmpty(error))
            {
                if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage)
                {
                    this._errorPanelFields.Field = ErrFieldName;
                    this._errorPanelFields.Detail = error + this._errorPanelFields.AdditionalErrorString;
                    this._errorPanelFields.ControlName = ErrControlName;
                    this._errorPanelFields.AllFlag = false;

                    hasError = true;
                    if (!string.IsNullOrEmpty(this._errorPanelFields.RadioType))
                        PersonalityDistributor._currentPersViewModel._errHandle.AddErrorToList(this._errorPanelFields);
                }
                else
                {
                    foreach (string radio in PersonalityDistributor._currentPersViewModel.perSynop.SelectedRadios)
                    {
                        // The per-radio list here leaves out ID_XG100M_CH721_Radio, which the XG
                        // list includes; the other nine types are the same.
                        if (radio == GetRadioDescription(Radios.ID_XG25M_Radio) ||
                             radio == GetRadioDescription(Radios.ID_XG25_SCAN_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG25_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75M_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75PE_SCAN_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75PE_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75_SCAN_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG15_SYS_Radio)
                           )
                        {
                            if (doValidation)
                            {
                                this._errorPanelFields.Field = ErrFieldName;
                                this._errorPanelFields.Detail = error + this._errorPanelFields.AdditionalErrorString;
                                this._errorPanelFields.ControlName = ErrControlName;
                                this._errorPanelFields.RadioType = radio;

                                hasError = true;
                                PersonalityDistributor._currentPersViewModel._errHandle.AddErrorToList(this._errorPanelFields);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow, matching only XG25M and XG75M off the global page, and storing the field name
        /// as GridColumnName in both the global and per-radio cases.
        /// </summary>
        protected virtual void SetDataErrorforMobileXGRadios(String fieldName, String error, String ErrFieldName, String ErrControlName, Boolean doValidation, ref Boolean hasError)
        {
            if (doValidation)
            {
                SetFieldDataError(fieldName, error);
            }
            if (!string.IsNullOrEmpty(error))
            {
                if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage)
                {
                    this._errorPanelFields.Field = ErrFieldName;
                    this._errorPanelFields.Detail = error + this._errorPanelFields.AdditionalErrorString;
                    this._errorPanelFields.ControlName = ErrControlName;
                    this._errorPanelFields.GridColumnName = fieldName;
                    this._errorPanelFields.AllFlag = false;

                    hasError = true;
                    if (!string.IsNullOrEmpty(this._errorPanelFields.RadioType))
                        PersonalityDistributor._currentPersViewModel._errHandle.AddErrorToList(this._errorPanelFields);
                }
                else
                {
                    foreach (string radio in PersonalityDistributor._currentPersViewModel.perSynop.SelectedRadios)
                    {
                        if (radio == GetRadioDescription(Radios.ID_XG25M_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75M_Radio))
                        {
                            if (doValidation)
                            {
                                this._errorPanelFields.Field = ErrFieldName;
                                this._errorPanelFields.Detail = error + this._errorPanelFields.AdditionalErrorString;
                                this._errorPanelFields.ControlName = ErrControlName;
                                this._errorPanelFields.RadioType = radio;
                                this._errorPanelFields.GridColumnName = fieldName;
                                hasError = true;

                                PersonalityDistributor._currentPersViewModel._errHandle.AddErrorToList(this._errorPanelFields);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow, with one difference: a null baseSetViewModel is treated as not global, so the
        /// per-radio path runs instead of failing.
        /// </summary>
        protected virtual void SetDataErrorForRadios(String fieldName, String error, String ErrFieldName, String ErrControlName, Boolean doValidation, ref Boolean hasError)
        {
            if (doValidation)
            {
                SetFieldDataError(fieldName, error);
            }
            if (!string.IsNullOrEmpty(error))
            {
                if (PersonalityDistributor._currentPersViewModel.baseSetViewModel != null && PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage)
                {
                    this._errorPanelFields.Field = ErrFieldName;
                    this._errorPanelFields.Detail = error + this._errorPanelFields.AdditionalErrorString;
                    this._errorPanelFields.ControlName = ErrControlName;
                    this._errorPanelFields.GridColumnName = fieldName;
                    this._errorPanelFields.AllFlag = false;

                    hasError = true;
                    if (!string.IsNullOrEmpty(this._errorPanelFields.RadioType))
                        PersonalityDistributor._currentPersViewModel._errHandle.AddErrorToList(this._errorPanelFields);
                }
                else
                {
                    foreach (string radio in PersonalityDistributor._currentPersViewModel.perSynop.SelectedRadios)
                    {


                        // Matches any radio that CommonFunctionalities.IsXLType accepts, plus
                        // twelve XG types, including XG100P and both XG100M entries.
                        if (CommonFunctionalities.IsXLType(radio) ||
                            radio == GetRadioDescription(Radios.ID_XG15_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG25M_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG25_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG25_SCAN_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75M_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75PE_SCAN_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75PE_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75_SCAN_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG100P_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG100M_CH721_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG100M_CH100_Radio)
                           )
                        {
                            if (doValidation)
                            {
                                this._errorPanelFields.Field = ErrFieldName;
                                this._errorPanelFields.Detail = error + this._errorPanelFields.AdditionalErrorString;
                                this._errorPanelFields.ControlName = ErrControlName;
                                this._errorPanelFields.GridColumnName = fieldName;
                                this._errorPanelFields.RadioType = radio;

                                hasError = true;
                                PersonalityDistributor._currentPersViewModel._errHandle.AddErrorToList(this._errorPanelFields);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the radio-type methods above, with its own radio list and no
        /// GridColumnName.
        /// </summary>
        protected virtual void SetDataErrorForXLandXGRadios(String fieldName, String error, String ErrFieldName, String ErrControlName, Boolean doValidation, ref Boolean hasError)
        {
            if (doValidation)
            {
                SetFieldDataError(fieldName, error);
            }
            if (!string.IsNullOrEmpty(error))
            {
                if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage)
                {
                    this._errorPanelFields.Field = ErrFieldName;
                    this._errorPanelFields.Detail = error + this._errorPanelFields.AdditionalErrorString;
                    this._errorPanelFields.ControlName = ErrControlName;
                    this._errorPanelFields.AllFlag = false;

                    hasError = true;
                    if (!string.IsNullOrEmpty(this._errorPanelFields.RadioType))
                        PersonalityDistributor._currentPersViewModel._errHandle.AddErrorToList(this._errorPanelFields);
                }
                else
                {
                    foreach (string radio in PersonalityDistributor._currentPersViewModel.perSynop.SelectedRadios)
                    {


                        // Matches XL types plus the XG15, XG25 and XG75 SYS and SCAN variants and
                        // XG100P; it leaves out XG25M, XG75M and both XG100M entries.
                        if (CommonFunctionalities.IsXLType(radio) ||
                            radio == GetRadioDescription(Radios.ID_XG15_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG25_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG25_SCAN_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75PE_SCAN_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75PE_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75_SCAN_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG100P_Radio)
                           )
                        {
                            if (doValidation)
                            {
                                this._errorPanelFields.Field = ErrFieldName;
                                this._errorPanelFields.Detail = error + this._errorPanelFields.AdditionalErrorString;
                                this._errorPanelFields.ControlName = ErrControlName;
                                this._errorPanelFields.RadioType = radio;

                                hasError = true;
                                PersonalityDistributor._currentPersViewModel._errHandle.AddErrorToList(this._errorPanelFields);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow, with the radio list below.
        /// </summary>
        protected virtual void SetDataErrorForEdacsGroup(String fieldName, String error, String ErrFieldName, String ErrControlName, Boolean doValidation, ref Boolean hasError)
        {
            if (doValidation)
            {
                SetFieldDataError(fieldName, error);
            }
            if (!string.IsNullOrEmpty(error))
            {
                if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage)
                {
                    this._errorPanelFields.Field = ErrFieldName;
                    this._errorPanelFields.Detail = error + this._errorPanelFields.AdditionalErrorString;
                    this._errorPanelFields.ControlName = ErrControlName;
                    this._errorPanelFields.AllFlag = false;

                    hasError = true;
                    if (!string.IsNullOrEmpty(this._errorPanelFields.RadioType))
                        PersonalityDistributor._currentPersViewModel._errHandle.AddErrorToList(this._errorPanelFields);
                }
                else
                {
                    foreach (string radio in PersonalityDistributor._currentPersViewModel.perSynop.SelectedRadios)
                    {


                        // Matches XL types plus XG100M_CH721, XG25M, XG75M and the XG25 and XG75
                        // SYS and SCAN variants; XG15_SYS, XG100P and XG100M_CH100 are not listed.
                        if (CommonFunctionalities.IsXLType(radio) ||
                            radio == GetRadioDescription(Radios.ID_XG100M_CH721_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG25M_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75M_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG25_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG25_SCAN_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75PE_SCAN_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75PE_SYS_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75_SCAN_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75_SYS_Radio) 
                           )
                        {
                            if (doValidation)
                            {
                                this._errorPanelFields.Field = ErrFieldName;
                                this._errorPanelFields.Detail = error + this._errorPanelFields.AdditionalErrorString;
                                this._errorPanelFields.ControlName = ErrControlName;
                                this._errorPanelFields.RadioType = radio;

                                hasError = true;
                                PersonalityDistributor._currentPersViewModel._errHandle.AddErrorToList(this._errorPanelFields);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Local record gated by doValidation as before, but off the global page the entries for
        /// the two XG100M types are sent whether or not doValidation is true.
        /// </summary>
        protected virtual void SetDataErrorforMobileRadios(String fieldName, String error, String ErrFieldName, String ErrControlName, Boolean doValidation, ref Boolean hasError)
        {
            if (doValidation)
            {
                SetFieldDataError(fieldName, error);
            }
            if (!string.IsNullOrEmpty(error))
            {
                if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage)
                {
                    this._errorPanelFields.Field = ErrFieldName;
                    this._errorPanelFields.Detail = error + this._errorPanelFields.AdditionalErrorString;
                    this._errorPanelFields.ControlName = ErrControlName;
                    this._errorPanelFields.AllFlag = false;

                    hasError = true;
                    if (!string.IsNullOrEmpty(this._errorPanelFields.RadioType))
                        PersonalityDistributor._currentPersViewModel._errHandle.AddErrorToList(this._errorPanelFields);
                }
                else
                {
                    foreach (string radio in PersonalityDistributor._currentPersViewModel.perSynop.SelectedRadios)
                    {
                        if (radio == GetRadioDescription(Radios.ID_XG100M_CH721_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG100M_CH100_Radio))
                        {
                            this._errorPanelFields.Field = ErrFieldName;
                            this._errorPanelFields.Detail = error + this._errorPanelFields.AdditionalErrorString;
                            this._errorPanelFields.ControlName = ErrControlName;
                            this._errorPanelFields.RadioType = radio;

                            hasError = true;
                            PersonalityDistributor._currentPersViewModel._errHandle.AddErrorToList(this._errorPanelFields);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as SetDataErrorforMobileRadios with XG75M added to the list, and GridColumnName set
        /// on the per-radio entries.
        /// </summary>
        protected virtual void SetDataErrorforXGMobileRadios(String fieldName, String error, String ErrFieldName, String ErrControlName, Boolean doValidation, ref Boolean hasError)
        {
            if (doValidation)
            {
                SetFieldDataError(fieldName, error);
            }
            if (!string.IsNullOrEmpty(error))
            {
                if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage)
                {
                    this._errorPanelFields.Field = ErrFieldName;
                    this._errorPanelFields.Detail = error + this._errorPanelFields.AdditionalErrorString;
                    this._errorPanelFields.ControlName = ErrControlName;
                    this._errorPanelFields.AllFlag = false;

                    hasError = true;
                    if (!string.IsNullOrEmpty(this._errorPanelFields.RadioType))
                        PersonalityDistributor._currentPersViewModel._errHandle.AddErrorToList(this._errorPanelFields);
                }
                else
                {
                    foreach (string radio in PersonalityDistributor._currentPersViewModel.perSynop.SelectedRadios)
                    {
                        if (radio == GetRadioDescription(Radios.ID_XG100M_CH721_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG100M_CH100_Radio) ||
                            radio == GetRadioDescription(Radios.ID_XG75M_Radio))
                        {
                            this._errorPanelFields.Field = ErrFieldName;
                            this._errorPanelFields.Detail = error + this._errorPanelFields.AdditionalErrorString;
                            this._errorPanelFields.ControlName = ErrControlName;
                            this._errorPanelFields.GridColumnName = fieldName;
                            this._errorPanelFields.RadioType = radio;


                            hasError = true;
                            PersonalityDistributor._currentPersViewModel._errHandle.AddErrorToList(this._errorPanelFields);
                        }
                    }
                }
            }
        }
        #endregion



        #region Private Methods

        /// <summary>
        /// Returns the text of the Description attribute of a radio type
        /// </summary>
        private static string GetRadioDescription(Radios radio)
        {
            // Reads the DescriptionAttribute on the enum field named by the value. A value that
            // isn't a single named member makes ToString give a number or a list, GetField return
            // null, and the call throw; a member without the attribute makes the [0] index throw.
            DescriptionAttribute attribute = radio.GetType().GetField(radio.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0] as DescriptionAttribute;
            return attribute.Description;
        }

        /// <summary>
        /// Method used to add errors from the CurrentElement to the error panel
        /// </summary>
        private void AddErrorToErrorPanel()
        {
            // Compared with IsGlobalSetPage below; on the global set page every entry is treated
            // as applying to all radios.
            const bool globalScreen = true;

            // Without a synopsis the existing field errors are kept as they are; with one, the
            // active band split must be set for the cast below.
            if (this.CurrentPersonalityModel.PersonalitySynopsisModel != null)
            {
                Radios RadioType = (Radios)(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
                // Cleared before reloading so errors no longer listed for the element disappear;
                // this happens even when no element is bound, and the clear itself raises no
                // notification.
                this._errors.Clear();

                PersonalitySynopsisViewModel synopsisViewModel = this.CurrentPersonalityModel.PersonalitySynopsisModel as PersonalitySynopsisViewModel;
                if (this.CurrentElement != null)
                {
                    // Only entries the personality model lists under this exact element are
                    // applied; an element with no list leaves the dictionary empty.
                    if (this.CurrentPersonalityModel.ListOfError.ContainsKey(this.CurrentElement))
                    {
                        foreach (ErrorPanelFields error in this.CurrentPersonalityModel.ListOfError[this.CurrentElement])
                        {
                            // This writes NONE into the entry held in ListOfError, so the change
                            // persists: later filters in AddErrors and in other instances reading
                            // the same entry also treat it as applying to every radio.
                            if (synopsisViewModel.IsGlobalSetPage == globalScreen)
                            {
                                error.SupportedRadioTypes = ErrorHandlingForRadios.NONE;
                            }

                            // Same filter as AddErrors: NONE applies everywhere; otherwise every
                            // bit of the active radio's mask must be present in the entry.
                            if (error.SupportedRadioTypes == ErrorHandlingForRadios.NONE || (error.SupportedRadioTypes & ErrorHandleHelper.SupportedRadioTypes[RadioType]) == ErrorHandleHelper.SupportedRadioTypes[RadioType])
                            {
                                // Set before each SetFieldDataError so the record-level
                                // notification names this entry's property; after the loop it
                                // holds the last applied entry's name.
                                this._PropertyName = error.PropertyName;
                                this.SetFieldDataError(error.GridColumnName, error.Detail);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hook for filling _dataErrors; it does nothing here, and the model-bound constructors
        /// call it before any error is loaded. Being internal, it can be overridden only from this
        /// assembly or one granted access to its internals.
        /// </summary>
        internal virtual void UpdateDataErrorDictionary()
        {
        }

        #endregion Private Methods

        #region IDisposable implementation

        private void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// Standard dispose pattern: managed cleanup runs only when called from Dispose(), not from
        /// a finalizer. Disposing doesn't detach the event handlers; ViewModelDeactivate does that.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {

            if (true == disposing)
            {
                ReleaseManagedResources();
            }
        }

        /// <summary>
        /// Sealed, so derived classes extend cleanup by overriding Dispose(bool). SuppressFinalize
        /// tells the garbage collector the object needs no finalizer call once it has been
        /// disposed.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
