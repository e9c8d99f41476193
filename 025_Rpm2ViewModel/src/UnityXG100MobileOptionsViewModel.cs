/*
 * Presents a mobile radio's privilege level, passwords and notes to a bound view. Every editable
 * property reads and writes an UnityXG100MobileOptionsModel and then raises its change
 * notification. The model is created from the personality by whichever constructor runs. Each
 * constructor also builds the three translated privilege level choices shown in PrivLevelList. If
 * construction fails, the base is disposed and the exception is rethrown.
 */
using RPM2_Model;
using RPM2_Utilities;
using Caliburn.Micro;
using RPM2_ViewModel;
using System.Collections.Generic;
using System.Windows;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
	public class UnityXG100MobileOptionsViewModel : ErrorModelBase
	{
		private string _privLevel;
		private List<string> _privLevelList;
		private string _channelEditPassword;
		private string _maintenancePassword;
		private string _notes;
		/// <summary>
		/// Holds the stored option values. It is set once by a constructor and exposed read-only
		/// below.
		/// </summary>
		private UnityXG100MobileOptionsModel _CurrentUnityXG100MobileOptionsModel;
		[YamlSerialize(YamlSerializeMethod.Never)]
		public List<string> PrivLevelList
		{
			// The choices hold translated text, so the value stored in PrivLevel is in the display
			// language that was active when the list was built.
			get
			{
				return this._privLevelList;
			}
		}

		public string PrivLevel
		{
			get
			{
				// The level is read from the model, not from the _privLevel field.
				return this.CurrentUnityXG100MobileOptionsModel.PrivLevel;
			}
			set
			{
				this.CurrentUnityXG100MobileOptionsModel.PrivLevel = value;
				this.RaisePropertyChanged("PrivLevel");
			}
		}

		public string ChannelEditPassword
		{
			get
			{
				return this.CurrentUnityXG100MobileOptionsModel.ChannelEditPassword;
			}
			set
			{
				this.CurrentUnityXG100MobileOptionsModel.ChannelEditPassword = value;
				this.RaisePropertyChanged("ChannelEditPassword");
			}
		}

		public string MaintenancePassword
		{
			get
			{
				return this.CurrentUnityXG100MobileOptionsModel.MaintenancePassword;
			}
			set
			{
				this.CurrentUnityXG100MobileOptionsModel.MaintenancePassword = value;
				this.RaisePropertyChanged("MaintenancePassword");
			}
		}

		public string Notes
		{
			get
			{
				return this.CurrentUnityXG100MobileOptionsModel.Notes;
			}
			set
			{
				this.CurrentUnityXG100MobileOptionsModel.Notes = value;
				this.RaisePropertyChanged("Notes");
			}
		}

		public UnityXG100MobileOptionsModel CurrentUnityXG100MobileOptionsModel
		{
			get
			{
				return this._CurrentUnityXG100MobileOptionsModel;
			}
		}

		public UnityXG100MobileOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
			: base(options, option, windowManager)
		{
			try
			{
				// This constructor uses the personality passed in. The parameterless one uses the
				// inherited CurrentPersonalityModel instead.
				this._CurrentUnityXG100MobileOptionsModel = options.CreateOption<UnityXG100MobileOptionsModel>(ViewModelEnum.UnityXG100MobileOptionsViewModelId);
				this._privLevelList = new List<string>();
				this._privLevelList.Add(string.Format("{0}", Translator.Translate.Translate("Full")));
				this._privLevelList.Add(string.Format("{0}", Translator.Translate.Translate("Limited")));
				this._privLevelList.Add(string.Format("{0}", Translator.Translate.Translate("Restricted")));
				// Only this constructor sets _privLevel, to the translated "Full".
				this._privLevel = string.Format("{0}", Translator.Translate.Translate("Full"));
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		public UnityXG100MobileOptionsViewModel()
		{
			try
			{
				UnityXG100MobileOptionsModel unityXG100MobileOptionsModel = CurrentPersonalityModel.CreateOption<UnityXG100MobileOptionsModel>(ViewModelEnum.UnityXG100MobileOptionsViewModelId);
				this._CurrentUnityXG100MobileOptionsModel = unityXG100MobileOptionsModel;
				// The new option's back-reference to the personality is cleared, and the option
				// then becomes CurrentElement.
				unityXG100MobileOptionsModel.CurrentPersonalityModel = null;
				CurrentElement = this._CurrentUnityXG100MobileOptionsModel;
				this._privLevelList = new List<string>();
				this._privLevelList.Add(string.Format("{0}", Translator.Translate.Translate("Full")));
				this._privLevelList.Add(string.Format("{0}", Translator.Translate.Translate("Limited")));
				this._privLevelList.Add(string.Format("{0}", Translator.Translate.Translate("Restricted")));
			}
			catch
			{
				// Base resources are released before the original exception propagates to the
				// caller.
				base.Dispose(true);
				throw;
			}
		}

		public override void ViewModelDeactivate()
		{
			base.ViewModelDeactivate();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}
}
