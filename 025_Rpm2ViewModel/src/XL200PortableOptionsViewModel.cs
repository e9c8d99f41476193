/*
 * Presents an XL radio's privilege level, passwords and notes to a bound view. Passwords and notes
 * are read from and written to an XLRadiosOption. The privilege level is kept in this view model,
 * chosen from three fixed English strings. Each password or notes edit raises both its own
 * notification and "InComplete". The parameterized constructor fetches the option with GetOption,
 * while the parameterless one creates it with CreateOption and sets the error panel defaults.
 * Disposal traces itself before handing off to the base.
 */
using RPM2_Model;
using RPM2_Utilities;
using Caliburn.Micro;
using RPM2_ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
	public class XL200PortableOptionsViewModel : ErrorModelBase
	{
		private string _privLevel;
		private List<string> _privLevelList;
		private string _channelEditPassword;
		private string _maintenancePassword;
		private string _notes;
		/// <summary>
		/// The option model, assigned once by a constructor and exposed read-only through
		/// CurrentXLRadiosOptionModel.
		/// </summary>
		private XLRadiosOption _currentXLRadiosOptionModel;
		[YamlSerialize(YamlSerializeMethod.Never)]
		public List<string> PrivLevelList
		{
			get
			{
				return this._privLevelList;
			}
		}

		public string PrivLevel
		{
			get
			{
				// Unlike the other properties, the privilege level is held in _privLevel and is
				// not written to XLRadiosOption.
				return this._privLevel;
			}
			set
			{
				this._privLevel = value;
				this.RaisePropertyChanged("PrivLevel");
			}
		}

		public string ChannelEditPassword
		{
			get
			{
				return this.CurrentXLRadiosOptionModel.ChannelEditPassword;
			}
			set
			{
				this.CurrentXLRadiosOptionModel.ChannelEditPassword = value;
				this.RaisePropertyChanged("ChannelEditPassword");
				// A password change can alter the result of InComplete, so that binding is
				// refreshed as well.
				this.RaisePropertyChanged("InComplete");
			}
		}

		public string MaintenancePassword
		{
			get
			{
				return this.CurrentXLRadiosOptionModel.MaintenancePassword;
			}
			set
			{
				this.CurrentXLRadiosOptionModel.MaintenancePassword = value;
				this.RaisePropertyChanged("MaintenancePassword");
				this.RaisePropertyChanged("InComplete");
			}
		}

		public string Notes
		{
			get
			{
				return this.CurrentXLRadiosOptionModel.Notes;
			}
			set
			{
				this.CurrentXLRadiosOptionModel.Notes = value;
				this.RaisePropertyChanged("Notes");
				this.RaisePropertyChanged("InComplete");
			}
		}

		public XLRadiosOption CurrentXLRadiosOptionModel
		{
			get
			{
				return this._currentXLRadiosOptionModel;
			}
		}

		public XL200PortableOptionsViewModel(PersonalityModel model, OptionsBase option, IDockAwareWindowManagers windowManager)
			: base(model, option, windowManager)
		{
			try
			{
				this._privLevelList = new List<string>();
				this._privLevelList.Add("Full");
				this._privLevelList.Add("Limited");
				this._privLevelList.Add("Restricted");
				this._privLevel = "Full";
				// This constructor fetches the option with GetOption instead of CreateOption. It
				// does not set CurrentElement or the error fields.
				this._currentXLRadiosOptionModel = model.GetOption<XLRadiosOption>(ViewModelEnum.XL200PortableOptionsViewModelId);
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		public XL200PortableOptionsViewModel()
		{
			try
			{
				XLRadiosOption xlRadiosOption = CurrentPersonalityModel.CreateOption<XLRadiosOption>(ViewModelEnum.XL200PortableOptionsViewModelId);
				this._currentXLRadiosOptionModel = xlRadiosOption;
				// The option's back-reference to the personality is cleared, and the option
				// becomes CurrentElement.
				xlRadiosOption.CurrentPersonalityModel = null;
				CurrentElement = this._currentXLRadiosOptionModel;
				this._privLevelList = new List<string>();
				this._privLevelList.Add("Full");
				this._privLevelList.Add("Limited");
				this._privLevelList.Add("Restricted");
				this._privLevel = "Full";
				SetDefaultErrorFields();
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		private void TraceDispose()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.VMUI, "XL200PortableOptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "~XL200PortableOptionsViewModel()");
			Logger.TraceExitMethod(Logger.ScreenType.VMUI, "XL200PortableOptionsViewModel", PersonalityDistributor._currentPersViewModel.Name, "~XL200PortableOptionsViewModel()");
		}

		/// <summary>
		/// Labels errors as belonging to this screen, using its Guid and no child Guid or child
		/// object. Unlike the Bluetooth version, it does no tracing.
		/// </summary>
		public virtual void SetDefaultErrorFields()
		{
			_errorPanelFields.Element = "XL-Radio Option";
			_errorPanelFields.Name = "XL-Radio Option";
			_errorPanelFields.Guid = base.Guid;
			_errorPanelFields.ChildGuid = "";
			_errorPanelFields.ErrChildObject = null;
		}

		public override void ViewModelDeactivate()
		{
			base.ViewModelDeactivate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// Tracing runs inside try, and finally makes sure base.Dispose(true) still
					// runs if tracing throws. The non-disposing path skips tracing entirely.
					TraceDispose();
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
