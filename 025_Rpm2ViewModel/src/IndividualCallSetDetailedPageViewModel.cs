/*
 * A view model for a page that shows one individual call set and the calls in it. It listens on a
 * shared event aggregator for two kinds of message. An ICallSetHyperlinkEA carries a set model,
 * and IndividualCallSetData is rebuilt from it with one IndividualCall view model per child
 * element. A ViewScreenType switches ShowListView. The command methods forward to
 * IndividualCallSetData and show any exception in a message box, while save and cancel go through
 * BaseSet cast to BaseSetsViewModel. BaseSet should be assigned before a set message arrives,
 * because it is copied onto the set and every call.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using RPM2_Model;
using  RPM2_Utilities;
using System.Windows;
using System.Collections.ObjectModel;
using Caliburn.Micro;
using System.ComponentModel.Composition;
using Jalvelin.PersonalityComparer.ModelComparer;


namespace RPM2_ViewModel
{
	using System.Runtime.CompilerServices;
	using System.Threading;
	using System.Yaml.Serialization;
	/// <summary>
	/// Message payload that carries a set as a plain object; Handle expects it to be an
	/// IndividualCallSetModel.
	/// </summary>
	[YamlSerialize(YamlSerializeMethod.Content)]
	public class ICallSetHyperlinkEA
	{
		object _set;
		public ICallSetHyperlinkEA(object @set)
		{
			_set = @set;
		}
		public object ICallSet
		{get{ return _set; }}
	}
	[Export(typeof(IndividualCallSetDetailedPageViewModel))]
	public  class IndividualCallSetDetailedPageViewModel: ViewModelBase, IHandle<ICallSetHyperlinkEA> , IHandle<ViewScreenType>, System.IDisposable
	{
		IndividualCallSet _individualCallSetData;
		bool _showListView;
		bool _validationflag;
		object _baseSetsViewmodel;

		/// <summary>
		/// Passes both services to the base and hooks Closing, but unlike the parameterless
		/// constructor it does not subscribe to the event aggregator here.
		/// </summary>
		public IndividualCallSetDetailedPageViewModel(PersonalityModel personality, IDockAwareWindowManagers windowManager)
	: base(personality, windowManager)
		{
			this.AttemptingDeactivation += Closing;			
		}

		public IndividualCallSetDetailedPageViewModel()
		{
			RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS,"IndividualCallSetDetailedPageViewModel", new object[]{"IndividualCallSetDetailedPageViewModel()"});


			 // PersonalityDistributor._currentPersViewModel must already exist when this runs. The
			 // aggregator is kept in _eventAggregator so that rpu later unsubscribes from the same
			 // instance.
			 RPM2_Utilities.IRPMEventAggregator rpmEA = PersonalityDistributor._currentPersViewModel._eventAggregator;
			 _eventAggregator = rpmEA;
			rpmEA.Subscribe(this);

			this.AttemptingDeactivation += Closing;

			RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS,"IndividualCallSetDetailedPageViewModel", new object[]{"IndividualCallSetDetailedPageViewModel()"});
		}

	
		//handler for receiving the event raised from the H/L Child Individual calls.
		public virtual void Handle(ICallSetHyperlinkEA message)
		{

			RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS,"IndividualCallSetDetailedPageViewModel", new object[]{"Handle(IndividualCallSet^ message)"});
			// While this flag is true, the IndividualCallSetData setter raises
			// NotifyOfPropertyChange instead of RaisePropertyChanged.
			_validationflag = true;

			if( PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
			{
				//When global set save , we get duplicate,since clicking save on single set will save the whole global set which is not expected,
				//so added null check when specific set page is clicked aftr saving a single (global) set. 
				
				IndividualCallSetData = null;
			}
			IndividualCallSetModel icallSet = message.ICallSet  as IndividualCallSetModel;
			
			// Rebuilds only when there is no current set or the incoming model is not Equals to
			// the one already shown. A repeat message for the same model keeps the existing call
			// view models. The payload must be an IndividualCallSetModel, because the cast result
			// is dereferenced.
			if( IndividualCallSetData == null ||   !(message.ICallSet as IndividualCallSetModel).Equals(IndividualCallSetData.CurrentICallSetModel) )
			{
				_validationflag = true;
				IndividualCallSetData = new IndividualCallSet(message.ICallSet as IndividualCallSetModel);
				IndividualCallSetData._validationflag = true;
				IndividualCallSetData.TypeOfSet ="ICALL";
				// Uses the backing field right after the property assignment, so BaseSet lands on
				// the new set.
				_individualCallSetData .BaseSet = this.BaseSet;
				_individualCallSetData.Scope =icallSet.Scope;
				try{
				IndividualCallSetData.IndividualCalls = new System.Collections.ObjectModel.ObservableCollection<object>();
				
				// Each element is treated as a ChildDataElementModel. Elements with no personality
				// take the set's personality, so every call view model has one.
				foreach(ChildDataElementModel individualCall  in  IndividualCallSetData.CurrentICallSetModel.ListOfChannelOrGroup)
				{
					if(individualCall.CurrentPersonalityModel == null)
					{
						individualCall.CurrentPersonalityModel= IndividualCallSetData.CurrentPersonalityModel;
					}
					IndividualCall individualCallSetViewmodel = new IndividualCall(individualCall as IndividualCallModel);
					
					individualCallSetViewmodel.BaseSet = this.BaseSet;
					// Copies the model's Order so the calls appear in the same order as in the
					// model.
					individualCallSetViewmodel.Order = individualCall.Order;
					individualCallSetViewmodel.ParentObject = IndividualCallSetData;
					// Back-links orphan elements to the incoming set model; an existing parent is
					// left as it is.
					if( individualCall.ParentModel == null)
					{
						individualCall.ParentModel = icallSet;
					}
					IndividualCallSetData.IndividualCalls.Add(individualCallSetViewmodel);
				}
				}catch(Exception){throw;}
				// Clears both flags after the build, so later assignments of IndividualCallSetData
				// use RaisePropertyChanged.
				_validationflag = false;
				IndividualCallSetData._validationflag = false;
			}
		
			_validationflag = false;
			RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS,"IndividualCallSetDetailedPageViewModel", new object[]{"Handle(IndividualCallSet^ message)"});
		}

		public virtual void Handle(ViewScreenType message)
		{
			RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS,"IndividualCallSetDetailedPageViewModel", new object[]{"Handle(ViewScreenType message)"});
			// BIG_VIEWSCREEN hides the list view and GRID_VIEWSCREEN shows it; any other value
			// leaves ShowListView unchanged.
			if(message == RPM2_Utilities.ViewScreenType.BIG_VIEWSCREEN )
			{
				ShowListView =false;
			}
			else  if(message == RPM2_Utilities.ViewScreenType.GRID_VIEWSCREEN )
			{
				ShowListView = true;
			}
			RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS,"IndividualCallSetDetailedPageViewModel", new object[]{"Handle(ViewScreenType message)"});
		}
		
		/// <summary>
		/// Undoes the constructor wiring by detaching Closing and unsubscribing from
		/// _eventAggregator. It is called only from Dispose(true).
		/// </summary>
		void rpu()
		{
			RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS,"IndividualCallSetDetailedPageViewModel", new object[]{"IndividualCallSetDetailedPageViewModel()"});

			this.AttemptingDeactivation -= Closing;


			 _eventAggregator.Unsubscribe(this);

			RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS,"IndividualCallSetDetailedPageViewModel", new object[]{"IndividualCallSetDetailedPageViewModel()"});
		}
		/// <summary>
		/// Returns null until the first set message has been handled.
		/// </summary>
		public override ViewModelBase GetSelectedSet()
		{
			return IndividualCallSetData;
		}
		
		public override object DispNoSetChnSelectedErrMsg()
		{
			return RPM2_Utilities.Translator.Translate.Translate("NoICALLSetChannelSelected");
		}

       /// <summary>
       /// This and the four command methods after it follow the same pattern: the work is delegated
       /// to IndividualCallSetData, and any exception, including one from a null set, is logged and
       /// shown to the user rather than rethrown.
       /// </summary>
       public void CreateCall()
		{
			try
			{
				IndividualCallSetData.AddCall();
				
			}
			catch(Exception e)
			{
				RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS, "IndividualCallSetDetailedPageViewModel", new object[]{"CreateCall()","throw Exception"});
				RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS,"IndividualCallSetDetailedPageViewModel", new object[]{"CreateCall()"});
				RPMMessageBox.Show(e.Message);
			}
		}

		 public void DeleteCalls() 
		{
			
			try
			{
				IndividualCallSetData.RemoveCalls();
			}
			catch(Exception e)
			{
				RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS, "IndividualCallSetDetailedPageViewModel", new object[]{"DeleteCalls()","throw Exception"});
				RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS,"IndividualCallSetDetailedPageViewModel", new object[]{"DeleteCalls()"});
				RPMMessageBox.Show(e.Message);
			}
		}
		 public void DuplicateCalls()
		{
			try
			{
				IndividualCallSetData.DuplicateCalls();
			}
			catch(Exception e)
			{
				RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS, "IndividualCallSetDetailedPageViewModel", new object[]{"DuplicateCalls()","throw Exception"});
				RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS,"IndividualCallSetDetailedPageViewModel", new object[]{"DuplicateCalls()"});
				RPMMessageBox.Show(e.Message);
			}
		}
		public void Insert()
		{
			try
			{
				IndividualCallSetData.Insert();
			
			}
			catch(Exception e)
			{
				RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS, "IndividualCallSetDetailedPageViewModel", new object[]{"Insert()","throw Exception"});
				RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS,"IndividualCallSetDetailedPageViewModel", new object[]{"Insert()"});
			    RPMMessageBox.Show(e.Message);
			}
		}

        
		public void ResetOrder()
		{
			try
			{
				IndividualCallSetData.ResetOrder();
			}
			catch(Exception e)
			{
				RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS, "IndividualCallSetDetailedPageViewModel", new object[]{"ResetOrder()","throw Exception"});
				RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS,"IndividualCallSetDetailedPageViewModel", new object[]{"ResetOrder()"});
				RPMMessageBox.Show(e.Message);
			}
		}
		public void SetNameChanged()
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.RENAME_SCREENS, "IndividualCallSetDetailedPageViewModel", new object[]{ "SetNameChanged()" });
				// Breadcrumb updates are published only while this page is active, level four
				// first and then level three.
				if (IsActive)
				{
					//To Update Level 4 name in Bread Crumb
					_eventAggregator.Publish(LevelFourBreadCrumUpdate.BROADCAST_TO_BREAD_CRUM_OF_LEVEL_FOUR);
					_eventAggregator.Publish(LevelThreeBreadCrumUpdate.BROADCAST_TO_BREAD_CRUM_OF_LEVEL_THREE);
				}
				Logger.TraceExitMethod(Logger.ScreenType.RENAME_SCREENS, "IndividualCallSetDetailedPageViewModel", new object[]{ "SetNameChanged()" });
			}
			catch (Exception e)
			{
				RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS, "IndividualCallSetDetailedPageViewModel", new object[]{"SetNameChanged()", "throw Exception"});
				RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS, "IndividualCallSetDetailedPageViewModel", new object[]{"SetNameChanged()"});
				RPMMessageBox.Show(e.Message);
			}
		}

		public void SaveIndividualCallSet()
		{
			try
			{
				// Does nothing unless a set is loaded and has edits. The finally block stops the
				// progress bar even if the save throws. In that case the outer catch shows the
				// error and the success message is skipped.
				if(IndividualCallSetData!=null && IndividualCallSetData.IsEdited)
				{
					ProgressBar.ShowProgressBar("Saving Selected Global Set(s)");
					try
					{
						((BaseSetsViewModel)BaseSet).SaveGlobalSet(IndividualCallSetData);
					}
					finally
					{
						ProgressBar.StopProgressbar();
					}
				
					RPMMessageBox.Show(" File saved successfully "
						        +"at\n"+(CommonFunctionalities.DefaultGlobalSetDir),"Radio Personality Manager 2",MessageBoxButton.OK);
				}
				 			
			}
			catch(Exception e)
			{
				RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS, "IndividualCallSetDetailedPageViewModel", new object[]{"SaveIndividualCallSet()","throw Exception"});
				RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS,"IndividualCallSetDetailedPageViewModel", new object[]{"SaveIndividualCallSet()"});
				RPMMessageBox.Show(e.Message);
			}

		}


		/// <summary>
		/// Reverts an edited set through BaseSetsViewModel and then decides by the file on disk
		/// which page to show next.
		/// </summary>
		public void CancelIndividualCallSet()
		{
			try
			{
				if(IndividualCallSetData!=null && IndividualCallSetData.IsEdited)
				{
					ProgressBar.ShowProgressBar("Deleting unsaved Global Set(s)");
				
					try
					{
						((BaseSetsViewModel)BaseSet).CancelGlobalSet(IndividualCallSetData);
					}
					finally
					{
						ProgressBar.StopProgressbar();
					}
					// File doesn't exist for new fil , so no file to revert.
					//save and cancel to new file successful message shows
					
					if( !System.IO.File.Exists(CommonFunctionalities.DefaultGlobalSetDir+@"\"+IndividualCallSetData.Name+".icx"))
					{
						RPMMessageBox.Show("The newly created Global Set is Deleted.", "Global Cancel", MessageBoxButton.OK);
					
						_eventAggregator.Publish(ViewModelEnum.OPEN_ICALL_SET_PAGE);
					}

					else
					{
						RPMMessageBox.Show(" File reverted successfully "
						        +"at\n"+(CommonFunctionalities.DefaultGlobalSetDir),"Radio Personality Manager 2",MessageBoxButton.OK);
					
						//save and cancel to new file successful message shows
						//loads preview of the new file and opens the list view page, after new file is created by cancel.
						_eventAggregator.Publish(ViewModelEnum.LOAD_SET_FILE_ON_CANCEL);
					}
				}
		}
		catch(Exception e)
		{
			RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS, "IndividualCallSetDetailedPageViewModel", new object[]{"CancelIndividualCallSet()","throw Exception"});
			RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS,"IndividualCallSetDetailedPageViewModel", new object[]{"CancelIndividualCallSet()"});
		RPMMessageBox.Show(e.Message);
		}
		}

        /// <summary>
        /// Runs on a worker thread started by ViewModelDeactivate. Each call is deactivated with
        /// true. The flag becomes true whenever the set holds at least one call, and then the
        /// "IndividualCall" subscriptions are removed in bulk once. The null return is not used.
        /// </summary>
        public string AsyncDeactivate()
		{
			bool isIndividualCallEdited = false;
			foreach (RPM2_ViewModel.IndividualCall call in IndividualCallSetData.IndividualCalls)
			{
				call.ViewModelDeactivate(true);
				isIndividualCallEdited = true;
			}
			if (isIndividualCallEdited)
			{
				_eventAggregator.BulkUnSubscribe("IndividualCall");
			}
			IndividualCallSetData.ViewModelDeactivate();

			return null;
		}
		/// <summary>
		/// Continuation scheduled on the UI context; it runs only when AsyncDeactivate completed
		/// without throwing.
		/// </summary>
		public void AsyncDeactivateEnd(Task<string> value)
		{
		}

			    [YamlSerialize(YamlSerializeMethod.Content)]
				public IndividualCallSet IndividualCallSetData
				{
				    set
				    {
					    _individualCallSetData = value;
					    // The notification path depends on _validationflag, which Handle sets
					    // while it builds a set.
					    if(_validationflag)	NotifyOfPropertyChange("IndividualCallSetData");
						else 
							RaisePropertyChanged("IndividualCallSetData");
				    }

				    get
				    {
					    return _individualCallSetData;
				    }
			    }


			[YamlSerialize(YamlSerializeMethod.Content)]
			public bool ShowListView
			{
				set
				{
					_showListView = value;
					NotifyOfPropertyChange("ShowListView");
				}
				get
				{
					return _showListView;
				}
			}

			 [YamlSerialize(YamlSerializeMethod.Content)]
			public bool IsPageGlobal
			{
				get
				{
				    // BaseSet must be a BaseSetsViewModel; a null or other object makes this
				    // getter throw.
				    return ((BaseSetsViewModel)BaseSet).IsGlobalPage;
				}
			}

		     [YamlSerialize(YamlSerializeMethod.Content)]
		 
		    public object BaseSet
		   {
			    set
				{
					
					_baseSetsViewmodel = value; 
				}

				get
				{
					return _baseSetsViewmodel;
				}
		    }

			 /// <summary>
			 /// Skips deactivation entirely on global pages. Otherwise the base runs first, then
			 /// AsyncDeactivate on the thread pool. FromCurrentSynchronizationContext requires a
			 /// synchronization context, so this must be called from the UI thread. The token is
			 /// None, so the continuation is never cancelled. If AsyncDeactivate throws,
			 /// OnlyOnRanToCompletion skips the continuation and the exception stays on the task.
			 /// </summary>
			 public override void ViewModelDeactivate()
			 {
				 if (IsPageGlobal) return;
				 base.ViewModelDeactivate();
				 CancellationToken ct = CancellationToken.None;
				 Task.Factory.StartNew<string>(
					new Func<string>(AsyncDeactivate)
				 ).ContinueWith(
					 new Action<Task<string>>(AsyncDeactivateEnd), ct, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext()
					 );
			 }		

			    /// <summary>
			    /// Runs on each deactivation attempt and asks the set to revert its name on error.
			    /// IndividualCallSetData must be non-null by then.
			    /// </summary>
			    private void Closing(object sender,DeactivationEventArgs closing  )
				{
					RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS,"IndividualCallSetDetailedPageViewModel", new object[]{"Closing(Object ^sender,DeactivationEventArgs ^closing )"});
					IndividualCallSetData.RevertNameIfError();
					RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.RENAME_SCREENS,"IndividualCallSetDetailedPageViewModel", new object[]{"Closing(Object ^sender,DeactivationEventArgs ^closing )"});
				}

				/// <summary>
				/// Only the disposing path does work, detaching handlers through rpu; there are no
				/// unmanaged resources.
				/// </summary>
				protected virtual void Dispose(bool disposing)
				{
					if (disposing)
					{
						rpu();
					}
				}

		 /// <summary>
		 /// Sealed so subclasses extend cleanup through Dispose(bool). SuppressFinalize follows the
		 /// standard dispose pattern.
		 /// </summary>
		 public sealed override void Dispose()
		 {
			 Dispose(true);
			 GC.SuppressFinalize(this);
		 }
	}
}
