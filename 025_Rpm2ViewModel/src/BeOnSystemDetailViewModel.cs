/*
 * Displays one BeOn system in a detail view. The system arrives through the event aggregator,
 * either as a hyperlink message carrying a model or as a BeOnSystem message, and the model is
 * wrapped in a new BeOnSystem when none is held or the held one does not match. The held system
 * then serves rule runs and deactivation. A deactivation handler is hooked on construction and
 * again on each activation, so a name that is in error is reverted before the view closes.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System.Yaml.Serialization;
using RPM2_ViewModel;
using AACComponent;
namespace RPM2_ViewModel
{
	/// <summary>
	/// Message that carries a system object to the detail view; its BeOnSys value is expected to be
	/// a BeOnSystemModel.
	/// </summary>
	[YamlSerialize(YamlSerializeMethod.Never)]
	public class BeOnSysHyperlinkEA
	{
		private Object _sys;
		
		public Object BeOnSys
		{	
			get{ return this._sys; }
		}
		
		public BeOnSysHyperlinkEA(Object sys)
		{
			this._sys = sys;
		}
	}
	
	[Export(typeof(BeOnSystemDetailViewModel))]
	public class BeOnSystemDetailViewModel : ViewModelBase, IHandle<BeOnSysHyperlinkEA>, IHandle<BeOnSystem>
	{
		
		private BeOnSystem _beOnSystem;
		
		[YamlSerialize(YamlSerializeMethod.Never)]
		public BeOnSystem BeOnSystemData
		{
			get{return _beOnSystem;}
			set{_beOnSystem = value;
				NotifyOfPropertyChange("BeOnSystemData");}
		}
		
		public BeOnSystemDetailViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
			: base(personality, windowManager)
		{
			AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
			Activated += new EventHandler<ActivationEventArgs>(AttachClosing);
		}
		
		public BeOnSystemDetailViewModel() {
			AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
			Activated += new EventHandler<ActivationEventArgs>(AttachClosing);
		}

		/// <summary>
		/// Removing before adding keeps exactly one Closing subscription per activation, because
		/// Closing unsubscribes itself when it finishes.
		/// </summary>
		private void AttachClosing(object sender, ActivationEventArgs e) {
			AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
			AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
		}

		/// <summary>
		/// The payload is cast to BeOnSystemModel to build the wrapper and cast to BeOnSystem for
		/// the comparison.
		/// </summary>
		public virtual void Handle(BeOnSysHyperlinkEA  message) {
			BeOnSystemModel _beOnSystemModel = message.BeOnSys as BeOnSystemModel;
			if (_beOnSystem == null) {
				_beOnSystem = new BeOnSystem (_beOnSystemModel);
			}
			else if(!_beOnSystem.Equals((message.BeOnSys) as BeOnSystem))
			{
				_beOnSystem = new BeOnSystem(_beOnSystemModel);
			}
		}
		public virtual void Handle(BeOnSystem message)
		{
			BeOnSystemModel _beOnSystemModel = message.CurrentBeOnSystemModel;
			if (_beOnSystem == null) {
				_beOnSystem = new BeOnSystem (_beOnSystemModel);
			}
			else if(!_beOnSystem.Equals(((object)message.CurrentBeOnSystemModel) as ConvSystem))
			{
				_beOnSystem = new BeOnSystem(_beOnSystemModel);
			}
		}
		
		public void SystemNameChanged() {
			// The breadcrumb update is published only while this view is active.
			if (IsActive) {
				_eventAggregator.Publish (LevelFourBreadCrumUpdate.SystemNameChanged);
			}
		}

		public override void ViewModelDeactivate()
		{
			base.ViewModelDeactivate();
			// BeOnSystemData must be set by then, because it is dereferenced without a check.
			BeOnSystemData.ViewModelDeactivate();
		}
		
		public void RunBRule() {
			BeOnSystemData.RunBRule();
		}
		
		/// <summary>
		/// Any failure while reverting the name is logged and rethrown, but the finally block still
		/// unsubscribes this handler.
		/// </summary>
		private void Closing(object sender, DeactivationEventArgs closing) {
			try
			{
				BeOnSystemData.RevertNameIfError();
			}
			catch(Exception exception)
			{
				Object[] tracingStatusArray = { "Closing()", exception.Message, exception.StackTrace };
				Logger.Error(Logger.ScreenType.Systems, "BeOnSystemDetailViewModel", tracingStatusArray);
				throw;
			}
			finally
			{
				AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
			}
		}
	}
}
