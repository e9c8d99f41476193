/*
 * Binds three VR mobile options (EVRS capable, AVRS capable and none) to a VRMobileOptionsModel.
 * The constructor that takes a personality fetches that model from it, while the parameterless one
 * creates a detached model and reports any failure. Each setter forwards only true to the model
 * and always raises a change notification. Dispose unsubscribes from the event aggregator before
 * disposing the base.
 */
using System;
using Caliburn.Micro;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
	[DefaultMember("Item")]
	public class VRMobileOptionsViewModel : ErrorModelBase
	{
		/// <summary>
		/// Set in either constructor and read through CurrentVRMobileOptionsModel; it has no
		/// setter, so the instance never changes after construction.
		/// </summary>
		private RPM2_Model.VRMobileOptionsModel _currentVRMobileOptionsModel;

		public VRMobileOptionsViewModel(RPM2_Model.PersonalityModel options, RPM2_Model.OptionsBase option, IDockAwareWindowManagers windowManager = null)
			: base(options, option, windowManager)
		{
			this._currentVRMobileOptionsModel = options.GetOption<RPM2_Model.VRMobileOptionsModel>(ViewModelEnum.VRMobileOptionsViewModel);
		}

		public VRMobileOptionsViewModel()
		{
			try
			{
				this._currentVRMobileOptionsModel = CurrentPersonalityModel.CreateOption<RPM2_Model.VRMobileOptionsModel>(ViewModelEnum.VRMobileOptionsViewModel);
				// The new model is cut off from the personality and set as the base
				// CurrentElement. Any exception is logged with its stack trace, followed by a
				// trace-exit record, and then shown to the user.
				this._currentVRMobileOptionsModel.CurrentPersonalityModel = null;
				base.CurrentElement = _currentVRMobileOptionsModel;              
			}
			catch (Exception ex)
			{
				Object[] args = new Object[3] { "VRMobileOptionsViewModel()", ex.Message, ex.StackTrace };                
				Logger.Error(Logger.ScreenType.General, "VRMobileOptionsViewModel", args);
				args = null;

				args = new Object[1] { "VRMobileOptionsViewModel()" };
				Logger.TraceExitMethod(Logger.ScreenType.General, "VRMobileOptionsViewModel", args);
				args = null;
				RPMMessageBox.Show(ex.Message);
			}
		}

        private void UnsubscribeFromAggregator()
        {
            this._eventAggregator.Unsubscribe(this);
        }

		public bool IsEVRSCapableEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.CurrentVRMobileOptionsModel.IsEVRSCapableEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				// A false value is not forwarded, so clearing an option has to happen through the
				// model or through another option being set true; the notification still fires.
				if (value == true)
				{
					this.CurrentVRMobileOptionsModel.IsEVRSCapableEnabled = value;
				}

				base.RaisePropertyChanged("IsEVRSCapableEnabled");
			}
		}

		public bool IsAVRSCapableEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.CurrentVRMobileOptionsModel.IsAVRSCapableEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (value == true)
				{
					this.CurrentVRMobileOptionsModel.IsAVRSCapableEnabled = value;
				}

				base.RaisePropertyChanged("IsAVRSCapableEnabled");
			}
		}

		public bool IsNoneEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.CurrentVRMobileOptionsModel.IsNoneEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (value == true)
				{
					this.CurrentVRMobileOptionsModel.IsNoneEnabled = value;
				}

				base.RaisePropertyChanged("IsNoneEnabled");
			}
		}

		public RPM2_Model.VRMobileOptionsModel CurrentVRMobileOptionsModel
		{
			get
			{
				return this._currentVRMobileOptionsModel;
			}
		}

		/// <summary>
		/// Unsubscribes only when disposing is true; the finally block makes sure
		/// base.Dispose(true) runs even if unsubscribing throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
	    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	    {
            if (disposing == true)
            {
                try
                {
                    UnsubscribeFromAggregator();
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
