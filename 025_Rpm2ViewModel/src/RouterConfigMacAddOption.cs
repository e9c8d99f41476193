/*
 * View model for one MAC reservation: it shows a MAC address as six octet properties and an IPv4
 * address as four, and each reads from and writes to the wrapped RouterConfigMacAddOptionModel.
 * The composite MacAddress and IpAddress setters split a string and send each part through the
 * octet setters. Those setters fill in empty parts, write to the model, rebuild the composite
 * cache and raise change notices for the composite and for InComplete. InComplete is true when the
 * base error dictionary holds any entry. Instances wrap a given model, copy another instance, or
 * add a new entry to the router-config options model, and Dispose unsubscribes from the event
 * aggregator.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Yaml.Serialization;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Runtime.ExceptionServices;
using System.Reflection;

namespace RPM2_ViewModel
{
	[DefaultMember("Item")]
	public class RouterConfigMacAddOption : ErrorModelBase
	{
		/// <summary>
		/// Caches the last InComplete result; it is written by the getter and read only by the copy
		/// constructor.
		/// </summary>
		private bool _inComplete;

		/// <summary>
		/// Cache of the last order read or written; the property itself always goes back to the
		/// model.
		/// </summary>
		private int _macOrder;

		/// <summary>
		/// _macAddress0 to _macAddress5 keep the last uppercased octet each setter stored; the
		/// getters ignore them and read the model, but ValidateMacAddress and the copy constructor
		/// read these fields.
		/// </summary>
		private string _macAddress0;

		private string _macAddress1;

		private string _macAddress2;

		private string _macAddress3;

		private string _macAddress4;

		private string _macAddress5;

		/// <summary>
		/// Colon-joined MAC cache, refreshed by every octet setter and by the MacAddress getter.
		/// </summary>
		private string _macAddress;

		/// <summary>
		/// IP octet caches; unlike the MAC ones these keep the text as given, with no case change.
		/// </summary>
		private string _ipAddress0;

		private string _ipAddress1;

		private string _ipAddress2;

		private string _ipAddress3;

		private string _ipAddress;

		/// <summary>
		/// Backs every property, so if it is null (the parameterless constructor can leave it so)
		/// any property access throws NullReferenceException.
		/// </summary>
		private RouterConfigMacAddOptionModel _currentRouterConfigMacAddOptionModel;

		[CompareProperty("Order #", 1, false, "", "", false)]
		public int MacOrder
		{
			get
			{
				// Order is stored as text (the setter writes Convert.ToString), so each read
				// parses it back: "3" gives 3.
				int order = Convert.ToInt32(CurrentRouterConfigMacAddOptionModel.Order);
				_macOrder = order;
				return order;
			}
			set
			{
				_macOrder = value;
				CurrentRouterConfigMacAddOptionModel.Order = Convert.ToString(value);
				RaisePropertyChanged("MacOrder");
			}
		}

		/// <summary>
		/// Derived purely from the error dictionary, so it is kept out of YAML output.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool InComplete
		{
			get
			{
				bool result;
				int hasErrors;
				// The read goes through a local so the null check and the Count test look at the
				// same dictionary. With two recorded errors, Count is 2, hasErrors is 1 and the
				// result is true; a null or empty dictionary gives false.
				Dictionary<string, string> errors2 = _errors;
				if (null != errors2 && errors2.Count > 0)
				{
					hasErrors = 1;
				}
				else
				{
					hasErrors = 0;
				}
				result = hasErrors != 0;
				_inComplete = result;
				return result;
			}
		}

		public string MacAddress0
		{
			get
			{
				return CurrentRouterConfigMacAddOptionModel.MacAddress0;
			}
			set
			{
				// A null or empty octet is stored as "00", so clearing one field in the UI gives a
				// zero octet rather than an empty segment.
				if (string.IsNullOrEmpty(value))
				{
					value = "00";
				}
				// Octets are uppercased before storage, so "ab" becomes "AB" in both the cache and
				// the model.
				string upperValue = value.ToUpper();
				_macAddress0 = upperValue;
				CurrentRouterConfigMacAddOptionModel.MacAddress0 = upperValue;
				// Rebuilt from the model, not from the caches, so the other five octets come out
				// as they are: "AA","BB","00","00","00","01" gives "AA:BB:00:00:00:01".
				_macAddress = CurrentRouterConfigMacAddOptionModel.MacAddress0 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress1 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress2 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress3 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress4 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress5;
				// The notice names the composite MacAddress, not MacAddress0, so bindings on the
				// full address refresh when any single octet changes.
				RaisePropertyChanged("MacAddress");
				NotifyOfPropertyChange("InComplete");
			}
		}

		public string MacAddress1
		{
			get
			{
				return CurrentRouterConfigMacAddOptionModel.MacAddress1;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "00";
				}
				string upperValue = value.ToUpper();
				_macAddress1 = upperValue;
				CurrentRouterConfigMacAddOptionModel.MacAddress1 = upperValue;
				// Same fill-in and uppercase rule as MacAddress0; only this octet changes in the
				// model before the composite is rebuilt.
				_macAddress = CurrentRouterConfigMacAddOptionModel.MacAddress0 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress1 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress2 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress3 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress4 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress5;
				RaisePropertyChanged("MacAddress");
				NotifyOfPropertyChange("InComplete");
			}
		}

		public string MacAddress2
		{
			get
			{
				return CurrentRouterConfigMacAddOptionModel.MacAddress2;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "00";
				}
				string upperValue = value.ToUpper();
				_macAddress2 = upperValue;
				CurrentRouterConfigMacAddOptionModel.MacAddress2 = upperValue;
				// As in the other octet setters, the composite is rebuilt after this octet is
				// stored, so it already holds the new value.
				_macAddress = CurrentRouterConfigMacAddOptionModel.MacAddress0 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress1 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress2 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress3 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress4 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress5;
				RaisePropertyChanged("MacAddress");
				NotifyOfPropertyChange("InComplete");
			}
		}

		public string MacAddress3
		{
			get
			{
				return CurrentRouterConfigMacAddOptionModel.MacAddress3;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "00";
				}
				string upperValue = value.ToUpper();
				_macAddress3 = upperValue;
				CurrentRouterConfigMacAddOptionModel.MacAddress3 = upperValue;
				_macAddress = CurrentRouterConfigMacAddOptionModel.MacAddress0 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress1 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress2 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress3 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress4 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress5;
				RaisePropertyChanged("MacAddress");
				NotifyOfPropertyChange("InComplete");
			}
		}

		public string MacAddress4
		{
			get
			{
				return CurrentRouterConfigMacAddOptionModel.MacAddress4;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "00";
				}
				string upperValue = value.ToUpper();
				_macAddress4 = upperValue;
				CurrentRouterConfigMacAddOptionModel.MacAddress4 = upperValue;
				// As above, the composite is rebuilt here after this octet is stored.
				_macAddress = CurrentRouterConfigMacAddOptionModel.MacAddress0 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress1 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress2 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress3 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress4 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress5;
				RaisePropertyChanged("MacAddress");
				NotifyOfPropertyChange("InComplete");
			}
		}

		public string MacAddress5
		{
			get
			{
				return CurrentRouterConfigMacAddOptionModel.MacAddress5;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "00";
				}
				string upperValue = value.ToUpper();
				_macAddress5 = upperValue;
				CurrentRouterConfigMacAddOptionModel.MacAddress5 = upperValue;
				// As above, the composite is rebuilt here after the last octet is stored.
				_macAddress = CurrentRouterConfigMacAddOptionModel.MacAddress0 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress1 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress2 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress3 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress4 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress5;
				RaisePropertyChanged("MacAddress");
				NotifyOfPropertyChange("InComplete");
			}
		}

		public string MacAddress
		{
			get
			{
				// Recomputed from the model on every read, so it reflects octets changed directly
				// on the model too.
				string str = CurrentRouterConfigMacAddOptionModel.MacAddress0 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress1 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress2 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress3 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress4 + ":" + CurrentRouterConfigMacAddOptionModel.MacAddress5;
				_macAddress = str;
				return str;
			}
			set
			{
				string[] octets = null;
				// The shorthand "0" expands to an all-zero address before splitting.
				if ("0".Equals(value))
				{
					value = "00:00:00:00:00:00";
				}
				// The cache briefly holds the raw uppercased input; the octet setters below
				// overwrite it with the rebuilt form.
				_macAddress = value?.ToUpper();
				octets = null;
				if (value != null)
				{
					octets = value.Split(':');
					// Any count other than six is forced to six. "AA:BB:CC" gives three parts,
					// padded with nulls plus "00" in the last slot, and the octet setters turn the
					// nulls into "00", giving "AA:BB:CC:00:00:00". Seven parts are cut to six and
					// the sixth is replaced: "1:2:3:4:5:6:7" becomes "1:2:3:4:5:00".
					if (octets.Length != 6)
					{
						Array.Resize(ref octets, 6);
						octets[5] = "00";
					}
					// Each assignment runs the full octet setter, so every part is filled in if
					// empty, uppercased, written to the model and announced.
					MacAddress0 = octets[0];
					MacAddress1 = octets[1];
					MacAddress2 = octets[2];
					MacAddress3 = octets[3];
					MacAddress4 = octets[4];
					MacAddress5 = octets[5];
				}
				// A null value leaves the model octets untouched but still raises both notices;
				// the next read rebuilds the cache from the model.
				RaisePropertyChanged("MacAddress");
				NotifyOfPropertyChange("InComplete");
			}
		}

		public string IpAddress0
		{
			get
			{
				return CurrentRouterConfigMacAddOptionModel.IpAddress0;
			}
			set
			{
				// Empty IP octets become "0", with no case change.
				if (string.IsNullOrEmpty(value))
				{
					value = "0";
				}
				_ipAddress0 = value;
				CurrentRouterConfigMacAddOptionModel.IpAddress0 = value;
				// Joined with dots in model order: octets "a","b","c","d" give "a.b.c.d".
				_ipAddress = CurrentRouterConfigMacAddOptionModel.IpAddress0 + "." + CurrentRouterConfigMacAddOptionModel.IpAddress1 + "." + CurrentRouterConfigMacAddOptionModel.IpAddress2 + "." + CurrentRouterConfigMacAddOptionModel.IpAddress3;
				RaisePropertyChanged("IpAddress");
				NotifyOfPropertyChange("InComplete");
			}
		}

		public string IpAddress1
		{
			get
			{
				return CurrentRouterConfigMacAddOptionModel.IpAddress1;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "0";
				}
				_ipAddress1 = value;
				CurrentRouterConfigMacAddOptionModel.IpAddress1 = value;
				_ipAddress = CurrentRouterConfigMacAddOptionModel.IpAddress0 + "." + CurrentRouterConfigMacAddOptionModel.IpAddress1 + "." + CurrentRouterConfigMacAddOptionModel.IpAddress2 + "." + CurrentRouterConfigMacAddOptionModel.IpAddress3;
				RaisePropertyChanged("IpAddress");
				NotifyOfPropertyChange("InComplete");
			}
		}

		public string IpAddress2
		{
			get
			{
				return CurrentRouterConfigMacAddOptionModel.IpAddress2;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "0";
				}
				_ipAddress2 = value;
				CurrentRouterConfigMacAddOptionModel.IpAddress2 = value;
				_ipAddress = CurrentRouterConfigMacAddOptionModel.IpAddress0 + "." + CurrentRouterConfigMacAddOptionModel.IpAddress1 + "." + CurrentRouterConfigMacAddOptionModel.IpAddress2 + "." + CurrentRouterConfigMacAddOptionModel.IpAddress3;
				RaisePropertyChanged("IpAddress");
				NotifyOfPropertyChange("InComplete");
			}
		}

		public string IpAddress3
		{
			get
			{
				return CurrentRouterConfigMacAddOptionModel.IpAddress3;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "0";
				}
				_ipAddress3 = value;
				CurrentRouterConfigMacAddOptionModel.IpAddress3 = value;
				_ipAddress = CurrentRouterConfigMacAddOptionModel.IpAddress0 + "." + CurrentRouterConfigMacAddOptionModel.IpAddress1 + "." + CurrentRouterConfigMacAddOptionModel.IpAddress2 + "." + CurrentRouterConfigMacAddOptionModel.IpAddress3;
				RaisePropertyChanged("IpAddress");
				NotifyOfPropertyChange("InComplete");
			}
		}

		public string IpAddress
		{
			get
			{
				string str = CurrentRouterConfigMacAddOptionModel.IpAddress0 + "." + CurrentRouterConfigMacAddOptionModel.IpAddress1 + "." + CurrentRouterConfigMacAddOptionModel.IpAddress2 + "." + CurrentRouterConfigMacAddOptionModel.IpAddress3;
				_ipAddress = str;
				return str;
			}
			set
			{
				// Raw input is cached first; the octet setters then replace it with the rebuilt
				// dotted form.
				_ipAddress = value;
				if (value != null)
				{
					string[] octets = value.Split('.');
					// Only short input is padded, with nulls that the octet setters turn into "0":
					// "x.y" becomes "x.y.0.0". Longer input is not trimmed, but only the first
					// four parts are read, so "a.b.c.d.e" becomes "a.b.c.d".
					if (octets.Length < 4)
					{
						Array.Resize(ref octets, 4);
					}
					IpAddress0 = octets[0];
					IpAddress1 = octets[1];
					IpAddress2 = octets[2];
					IpAddress3 = octets[3];
				}
				RaisePropertyChanged("IpAddress");
				NotifyOfPropertyChange("InComplete");
			}
		}

		/// <summary>
		/// Read-only, so the wrapped model cannot be swapped after construction.
		/// </summary>
		public RouterConfigMacAddOptionModel CurrentRouterConfigMacAddOptionModel => _currentRouterConfigMacAddOptionModel;

		/// <summary>
		/// The same model goes to the base class and to the local field.
		/// </summary>
		public RouterConfigMacAddOption(RouterConfigMacAddOptionModel model)
			: base(model)
		{
			_currentRouterConfigMacAddOptionModel = model;
		}

		/// <summary>
		/// Copy constructor: takes the cached fields and error state of another instance. The model
		/// is taken from the original before any getter reads it.
		/// </summary>
		public RouterConfigMacAddOption(RouterConfigMacAddOption original)
			: base(original)
		{
			// This must come first because SetDefaultErrorFields reads MacOrder, whose getter goes
			// to the model.
			_currentRouterConfigMacAddOptionModel = original._currentRouterConfigMacAddOptionModel;
			// The copy shares the original's aggregator reference; Dispose on the copy
			// unsubscribes only the copy.
			_eventAggregator = original._eventAggregator;
			_macOrder = original._macOrder;
			_inComplete = original._inComplete;
			_ipAddress = original._ipAddress;
			_ipAddress0 = original._ipAddress0;
			_ipAddress1 = original._ipAddress1;
			_ipAddress2 = original._ipAddress2;
			_ipAddress3 = original._ipAddress3;
			_macAddress = original._macAddress;
			_macAddress0 = original._macAddress0;
			_macAddress1 = original._macAddress1;
			_macAddress2 = original._macAddress2;
			_macAddress3 = original._macAddress3;
			_macAddress4 = original._macAddress4;
			_macAddress5 = original._macAddress5;
			// Rebuilds the error-panel fields from the router-config options view model using the
			// copy's own Guid and order.
			SetDefaultErrorFields();
			// Overrides the suffix just computed with the original's text, so the copy reports
			// errors under the original's reservation label.
			_errorPanelFields.AdditionalErrorString = original._errorPanelFields.AdditionalErrorString;
			CopyErrorFromChild(original._errorPanelFields.Guid, original._guid, original._errorPanelFields.Guid, base.Guid, original._errorPanelFields.ErrObject, this);
		}

		public RouterConfigMacAddOption()
		{
			// If option creation returns null, the model field stays null and the instance cannot
			// serve any property.
			RouterConfigOptionsModel model = CurrentPersonalityModel.CreateOption<RouterConfigOptionsModel>(ViewModelEnum.RouterConfigOptions);
			if (model != null)
			{
				// Adds a new entry to the options model's MacReservationDataList and wraps that
				// entry.
				RouterConfigMacAddOptionModel routerConfigMacAddOptionModel = CurrentPersonalityModel.AddCollections<RouterConfigMacAddOptionModel>(model, model.MacReservationDataList) as RouterConfigMacAddOptionModel;
				_currentRouterConfigMacAddOptionModel = routerConfigMacAddOptionModel;
				routerConfigMacAddOptionModel.CurrentPersonalityModel = null;
				// Registers the new entry as this view model's current element.
				CurrentElement = _currentRouterConfigMacAddOptionModel;
			}
		}

		private void UnsubscribeEventAggregator()
		{
			IRPMEventAggregator eventAggregator = _eventAggregator;
			// Does nothing when no aggregator was ever assigned.
			eventAggregator?.Unsubscribe(this);
		}

		public override void ViewModelDeactivate()
		{
			base.ViewModelDeactivate();
		}

		public virtual void SetDefaultErrorFields()
		{
			// Reads the static current personality view model; errors for this entry appear under
			// the parent router-config panel's element, name and guid.
			RouterConfigOptionsViewModel routerConfigOpts = PersonalityDistributor._currentPersViewModel.routerConfigOpts;
			_errorPanelFields.Element = routerConfigOpts._errorPanelFields._element;
			_errorPanelFields.Name = routerConfigOpts._errorPanelFields._name;
			_errorPanelFields.Guid = routerConfigOpts._errorPanelFields._guid;
			// The order makes the message suffix: MacOrder 2 gives " for Mac Reservation 2".
			_errorPanelFields.AdditionalErrorString = " for Mac Reservation " + MacOrder.ToString();
			_errorPanelFields.ErrObject = null;
			// Points the child fields at this instance so the panel can find the exact
			// reservation.
			_errorPanelFields.ChildGuid = base.Guid;
			_errorPanelFields.ErrChildObject = this;
			// The remaining detail fields are cleared to empty strings.
			_errorPanelFields.Field = "";
			_errorPanelFields.Detail = "";
			_errorPanelFields.ControlName = "";
			_errorPanelFields.RadioType = "";
		}

		private bool ValidateIPAddressField(string ipvalue, string fieldName, string errFieldName)
		{
			RaisePropertyChanged(fieldName);
			NotifyOfPropertyChange("InComplete");
			return false;
		}

		private void ValidateIPAddress()
		{
			// The && chain stops at the first field that returns true; since the field check shown
			// returns false, all four calls run and raise the notices four times.
			if (!ValidateIPAddressField(_ipAddress0, "IpAddress", "IP Address") && !ValidateIPAddressField(_ipAddress1, "IpAddress", "IP Address") && !ValidateIPAddressField(_ipAddress2, "IpAddress", "IP Address"))
			{
				ValidateIPAddressField(_ipAddress3, "IpAddress", "IP Address");
			}
		}

		private bool ValidateMacAddressField(string ipvalue, string fieldName, string errFieldName)
		{
			RaisePropertyChanged(fieldName);
			NotifyOfPropertyChange("InComplete");
			return false;
		}

		private void ValidateMacAddress()
		{
			// Same chaining over the six MAC octets; each call re-raises MacAddress and
			// InComplete.
			if (!ValidateMacAddressField(_macAddress0, "MacAddress", "MAC Address") && !ValidateMacAddressField(_macAddress1, "MacAddress", "MAC Address") && !ValidateMacAddressField(_macAddress2, "MacAddress", "MAC Address") && !ValidateMacAddressField(_macAddress3, "MacAddress", "MAC Address") && !ValidateMacAddressField(_macAddress4, "MacAddress", "MAC Address"))
			{
				ValidateMacAddressField(_macAddress5, "MacAddress", "MAC Address");
			}
		}

		internal override void UpdateDataErrorDictionary()
		{
			// The base entries are built first; then each octet name maps to its composite name
			// and its own name, so a lookup for an octet returns both bindings.
			base.UpdateDataErrorDictionary();
			_dataErrors["MacAddress1"] = new List<string>();
			_dataErrors["MacAddress1"].Add("MacAddress");
			_dataErrors["MacAddress1"].Add("MacAddress1");
			_dataErrors["MacAddress0"] = new List<string>();
			_dataErrors["MacAddress0"].Add("MacAddress");
			_dataErrors["MacAddress0"].Add("MacAddress0");
			_dataErrors["MacAddress2"] = new List<string>();
			_dataErrors["MacAddress2"].Add("MacAddress");
			_dataErrors["MacAddress2"].Add("MacAddress2");
			_dataErrors["MacAddress3"] = new List<string>();
			_dataErrors["MacAddress3"].Add("MacAddress");
			_dataErrors["MacAddress3"].Add("MacAddress3");
			_dataErrors["MacAddress4"] = new List<string>();
			_dataErrors["MacAddress4"].Add("MacAddress");
			_dataErrors["MacAddress4"].Add("MacAddress4");
			_dataErrors["MacAddress5"] = new List<string>();
			_dataErrors["MacAddress5"].Add("MacAddress");
			_dataErrors["MacAddress5"].Add("MacAddress5");
			_dataErrors["IpAddress0"] = new List<string>();
			_dataErrors["IpAddress0"].Add("IpAddress");
			_dataErrors["IpAddress0"].Add("IpAddress0");
			_dataErrors["IpAddress1"] = new List<string>();
			_dataErrors["IpAddress1"].Add("IpAddress");
			_dataErrors["IpAddress1"].Add("IpAddress1");
			_dataErrors["IpAddress2"] = new List<string>();
			_dataErrors["IpAddress2"].Add("IpAddress");
			_dataErrors["IpAddress2"].Add("IpAddress2");
			_dataErrors["IpAddress3"] = new List<string>();
			_dataErrors["IpAddress3"].Add("IpAddress");
			_dataErrors["IpAddress3"].Add("IpAddress3");
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally block makes sure base.Dispose(true) runs even if unsubscribing
				// throws.
				try
				{
					UnsubscribeEventAggregator();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// The finalizer path skips unsubscribing, since other managed objects may already
				// have been finalized.
				base.Dispose(false);
			}
		}
	}
}
