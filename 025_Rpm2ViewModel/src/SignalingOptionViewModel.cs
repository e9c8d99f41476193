/*
 * Wraps one SignallingOptionModel for editing, passing name, order, display type and system ID
 * straight through to that model and raising change notifications. The system ID is kept as
 * hexadecimal text, and SystemId and SystemIDHexBase derive decimal and combined 0x/decimal forms
 * from it on each read. An instance wraps a supplied model, shares the model of another view model
 * it copies, or adds a new model to a personality's signals collection. Reading InComplete checks
 * the error list and publishes this view model on the event aggregator when the result changes.
 * Dispose unsubscribes from that aggregator before base cleanup.
 */
using System;
using System.Collections.Generic;
using RPM2_Model;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Globalization;
using System.Linq;
using System.Yaml.Serialization;
using System.Reflection;
namespace RPM2_ViewModel
{
    /// <summary>
    /// Viewmodel for a signalling option.
    /// </summary>
    [DefaultMember("Item")]
    public class SignalingOptionViewModel : ErrorModelBase
    {
        /// <summary>
        /// Store the count.
        /// </summary>
        private int _order;
        /// <summary>
        /// Store the values for name
        /// </summary>
        private string _name;
        /// <summary>
        /// Store the list of display
        /// </summary>
        private List<string> _displayList;
        /// <summary>
        /// Store the value of display
        /// </summary>
        private string _display;
        /// <summary>
        /// Store the values for SystemId
        /// </summary>
        private string _systemId;
        /// <summary>
        /// Store the values of SystemIdHex
        /// </summary>
        private string _systemIdHex;
        /// <summary>
        /// Stores the value of Incomplete
        /// </summary>
        private bool _inComplete;
        /// <summary>
        /// Store the values for System HEx
        /// </summary>
        private string _systemIdHexBase;

        private static ushort SYSID_MIN = 1;
        private static ushort SYSID_MAX = 61439;

        /// <summary>
        /// holds corresponding SignallingOptionModel instance
        /// </summary>
        private SignallingOptionModel _currentSignalingOptionModel;

        /// <summary>
        /// Parameterized Constructor.
        /// </summary>
        /// <param name="SigOption">SignallingOptionModel.</param>
        public SignalingOptionViewModel(SignallingOptionModel SigOption)
            : base(SigOption)
        {
            // Wraps the given model directly; every property below reads and writes this instance.
            this._currentSignalingOptionModel = SigOption;
        }
        public SignalingOptionViewModel(SignalingOptionViewModel copyItem)
            : base(copyItem)
        {
            // Copies only the view-model side fields. The underlying SignallingOptionModel is
            // shared with the source.
            this._currentSignalingOptionModel = copyItem._currentSignalingOptionModel;
            this._name = copyItem._name;
            this._systemIdHexBase = copyItem._systemIdHexBase;
            this._eventAggregator = copyItem._eventAggregator;
            this._order = copyItem._order;
            this._displayList = copyItem._displayList;
            this._display = copyItem._display;
            this._inComplete = copyItem._inComplete;
            this._systemIdHexBase = copyItem._systemIdHexBase;

            // SetDefaultErrorFields overwrites AdditionalErrorString with its fixed text, so the
            // source's string has to be copied after this call, not before.
            this.SetDefaultErrorFields();
            _errorPanelFields.AdditionalErrorString = copyItem._errorPanelFields.AdditionalErrorString;
             
            // Runs last, after this instance's error panel fields are initialised. It passes the
            // source's guids and error object alongside this view model's Guid.
            CopyErrorFromChild(copyItem._errorPanelFields.Guid, copyItem._guid, copyItem._errorPanelFields.Guid, Guid, copyItem._errorPanelFields.ErrObject, this);
        }
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public SignalingOptionViewModel()
        {
            SignallingOptionModel _SigOption;

            SignalingOptionsModel _sigOptions = CurrentPersonalityModel.CreateOption<SignalingOptionsModel>(RPM2_Utilities.ViewModelEnum.SignallingOptionViewModel);
            // If CreateOption returns null, no model is attached and the Name, Display and
            // SystemIDHexBase defaults below are not applied.
            if (_sigOptions != null)
            {
                // Adds a new signalling option to the Signals collection of the created options
                // model. The cast uses as, so the lines below rely on AddCollections returning a
                // SignallingOptionModel.
                _SigOption = CurrentPersonalityModel.AddCollections<SignallingOptionModel>(_sigOptions, _sigOptions.Signals) as SignallingOptionModel;
                this._currentSignalingOptionModel = _SigOption;

                //Setting current personality model as null.
                _SigOption.CurrentPersonalityModel = null;
                // The new model becomes the base class's CurrentElement.
                CurrentElement = _currentSignalingOptionModel;
                // Setting through the properties rather than the model raises their change
                // notifications. SystemIDHexBase "0" then reads back as "0x0/0".
                Name = string.Empty;
                Display = string.Empty;
                SystemIDHexBase = "0"; 
            }
        }

        /// <summary>
        /// Unsubscribes from the event aggregator.
        /// </summary>
        private void ReleaseSubscriptions()
        {
            // Called only from Dispose(true); stops this instance from receiving messages from the
            // aggregator that InComplete publishes to.
            _eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// To set the details of the node if error exists.. 
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            // Fixed labels for the error panel: the detail fields are cleared and
            // AdditionalErrorString is reset, which the copy constructor restores afterwards.
            _errorPanelFields.Element = "Signalling Options";
            _errorPanelFields.Name = "Signalling Options";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.AdditionalErrorString = " for Alias0000";
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.Field = "";
            _errorPanelFields.Detail = "";
            _errorPanelFields.ControlName = "";
            _errorPanelFields.RadioType = "";
        }

        #region Properties

        /// <summary>
        /// To get/set the name.
        /// </summary>
        [CompareProperty("Call Name", CompareUIVisibility.Always, false, "", "", false)]
        public string Name
        {
            get
            {
                return CurrentSignalingOptionModel.Name;
            }
            set
            {
                // The private _name copy is written too, but the getter always reads the model.
                // InComplete is raised so bindings re-read the error flag after the change.
                this._name = value;
                CurrentSignalingOptionModel.Name = value;
                RaisePropertyChanged("Name");
                RaisePropertyChanged("InComplete");
            }
        }


        /// <summary>
        /// To get/set the systemidHex.
        /// </summary>
        public string SystemIdHex
        {
            get { return CurrentSignalingOptionModel.SystemIDHexBase; }
            set
            {
                // Null or empty input is ignored and the model keeps its previous text. No change
                // notification is raised in either case.
                if (!String.IsNullOrEmpty(value))
                {
                    CurrentSignalingOptionModel.SystemIDHexBase = value;
                }
            }
        }



        /// <summary>
        /// To get/set the SystemId.
        /// </summary>
        public string SystemId
        {
            get
            {
                uint temp = 0;
                uint producedHex;
                // Interprets the stored text as hexadecimal and returns it in decimal, e.g. "1A"
                // gives "26". A failed parse leaves temp at 0, so text such as "0x1A/26" or an
                // empty value yields "0", because HexNumber accepts neither a 0x prefix nor a
                // slash.
                UInt32.TryParse(CurrentSignalingOptionModel.SystemIDHexBase, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out temp);
                producedHex = temp;
                return producedHex.ToString();
            }
            set
            {

            }
        }

        /// <summary>
        /// To get/set the SystemIDHexBase.
        /// </summary>
        public string SystemIDHexBase
        {

            get
            {
                UInt32 temp;
                // Only plain hex text is expanded: "1A" is shown as "0x1A/26". Text that already
                // contains a slash, or that does not parse, is returned unchanged, so a formatted
                // value written back by the view is not formatted twice. Contains is called on the
                // stored text, so the model value must not be null.
                if (!CurrentSignalingOptionModel.SystemIDHexBase.Contains("/")
                    && (UInt32.TryParse(CurrentSignalingOptionModel.SystemIDHexBase, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out temp)))
                {
                    return string.Format("0x{0}/{1}", CurrentSignalingOptionModel.SystemIDHexBase, temp);
                }

                return CurrentSignalingOptionModel.SystemIDHexBase;
            }

            set
            {
                // Stores exactly what it is given, including the 0x/decimal display form; the
                // combined form is only built when reading.
                CurrentSignalingOptionModel.SystemIDHexBase = value;
                RaisePropertyChanged("SystemIDHexBase");
                RaisePropertyChanged("InComplete");
            }
        }

        /// <summary>
        /// To set/get Incomplete property
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool InComplete
        {
            get
            {

                // The error flag is recomputed on every read. This instance is published on the
                // event aggregator only when the flag differs from the value cached on the
                // previous read, so repeated reads with an unchanged state publish nothing.
                // Publishing therefore happens when the property is read, not when errors are
                // added.
                bool tempInComplete = _errors != null && _errors.Count > 0;

                if (tempInComplete != _inComplete)
                {
                    _eventAggregator.Publish(this);
                }

                _inComplete = (_errors != null && _errors.Count > 0);

                return _inComplete;
            }
        }

        /// <summary>
        /// To set/get Order
        /// </summary>
        [CompareProperty("#", CompareUIVisibility.Default, false, "", "", false)]
        public int Order
        {
            // Order is stored as text in the model. A null value converts to 0, while non-numeric
            // text makes Convert.ToInt32 throw a FormatException.
            get { return Convert.ToInt32(CurrentSignalingOptionModel.Order, CultureInfo.CurrentCulture); }
            set
            {
                CurrentSignalingOptionModel.Order = Convert.ToString(value);
                NotifyOfPropertyChange("Order");
            }
        }

        /// <summary>
        /// To set/get the display type
        /// </summary>
        public string Display
        {
            get
            {
                // The upper-case spellings are rewritten in the model to the mixed-case entries of
                // DisplayList, e.g. "ALPHA & NUMERIC" becomes "Alpha & Numeric". This happens only
                // while the _display field holds text, and it means a read can change the stored
                // model value.
                if (!string.IsNullOrEmpty(_display))
                {
                    if (CurrentSignalingOptionModel.Display == "ALPHA")
                    {
                        CurrentSignalingOptionModel.Display = "Alpha";
                    }
                    else if (CurrentSignalingOptionModel.Display == "ALPHA & NUMERIC")
                    {
                        CurrentSignalingOptionModel.Display = "Alpha & Numeric";
                    }
                    else if (CurrentSignalingOptionModel.Display == "NUMERIC")
                    {
                        CurrentSignalingOptionModel.Display = "Numeric";
                    }
                }
                return CurrentSignalingOptionModel.Display;
            }

            set
            {
                CurrentSignalingOptionModel.Display = value;
                RaisePropertyChanged("Display");
                RaisePropertyChanged("InComplete");
            }
        }
        /// <summary>
        /// To set/get the DisplayList
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> DisplayList
        {
            get
            {
                // Builds a new list on every read, in this order, with spellings matching the
                // values Display normalises to; excluded from YAML output.
                List<string> disp = new List<string>();

                disp.Add("Alpha & Numeric");
                disp.Add("Alpha");
                disp.Add("Numeric");
                return disp;
            }
        }
        #endregion

        

        /// <summary>
        /// to get signalling option model.
        /// </summary>
        public SignallingOptionModel CurrentSignalingOptionModel
        {
            get
            {
                // Read-only; the wrapped model is whichever one the constructor assigned, and a
                // copied view model shares it with its source.
                return _currentSignalingOptionModel;
            }
        }

        
        public override void ViewModelDeactivate()
        {
            // Deactivation is handled by the base view model alone.
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// Dispose the models created.
        /// </summary>
        /// <param name="disposing">Bool</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Subscriptions are released first and base.Dispose(true) sits in finally, so base
            // cleanup runs even if unsubscribing throws. The false path only calls the base.
            if (disposing)
            {
                try
                {
                    ReleaseSubscriptions();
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
