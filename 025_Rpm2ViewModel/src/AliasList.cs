/*
 * A view model for one user alias list: it wraps a UserAliasListModel held in the current
 * personality model and keeps an observable collection of UserAlias wrappers for the model's
 * ListItem entries. Aliases are added, duplicated (synchronously, or on a worker task that hands
 * each copy to the UI thread) and deleted, with the count held to
 * CommonFunctionalities.MaxUserAliasCount. Handlers attached to the aliases check their names and
 * nonzero unit ids for clashes within this list. Renaming goes through the Name setter, which
 * uppercases, trims and checks uniqueness, and on the global page may ask the user whether to copy
 * the list or rename its saved .ulx file. The list joins the shared event aggregator in
 * SubscribeEvents, publishes itself when its incomplete state flips, and Dispose undoes those
 * subscriptions.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using System.Windows.Threading;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using Translator = RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
	[System.Reflection.DefaultMember("Item")]
	public class AliasList : GlobalModelBase, IHandle<NameHolder>, IHandle<UserAlias>, IHandle<FileWatcherEventAgg>
	{
		/// <summary>
		/// Wraps an existing list model. The name holder starts with the model's name so later
		/// renames can record the previous name. If any step throws, the base is disposed before
		/// the exception is rethrown, so a half-built object does not keep base resources.
		/// </summary>
		public AliasList(UserAliasListModel userAliaslist) : base(userAliaslist)
		{
			_limitExceeded = false;
			try
			{
				_currentUserAliasListModel = userAliaslist;
				_aliasCollection = new ObservableCollection<object>();
				_selectedAliasCollection = new ObservableCollection<object>();
				_nameHolder = new NameHolder { _guid = _guid, _currentName = _currentUserAliasListModel.Name };
				_itemsCountExceeded = false;
				_itemsCountExceededMsg = string.Empty;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		public AliasList(bool flag)
		{
			_limitExceeded = false;
			try
			{
				// The name holder points back at this list and shares its guid, so NameHolder
				// messages and Handle(NameHolder) can match it to this list.
				_nameHolder = new NameHolder();
				_nameHolder.@object = this;
				_nameHolder._guid = _guid;
				_nameHolder._currentName = _userAliasListName;
				_aliasCollection = new ObservableCollection<object>();
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Builds an independent copy of copyAliasList under a new name: the list gets a fresh
		/// unique id, and every alias is rebuilt against this list's name holder and wired to this
		/// list's validation handlers.
		/// </summary>
		public AliasList(AliasList copyAliasList, string name)
			: base(copyAliasList)
		{
			_limitExceeded = false;
			object[] args = new object[1];
			args[0] = "AliasList(const AliasList^ copyAliasList, String^ name)";
			RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.SCREEN_WIDGET, "AliasList", args);
			Exception exception = null;
			try
			{
				// IsSetDuplicate stays true while the copy is assembled and is cleared only at the
				// end, once the aliases, selection and event subscriptions are in place.
				IsSetDuplicate = true;
				_nameHolder = new NameHolder();
				_nameHolder._prviousName = string.Empty;
				_nameHolder._currentName = name;
				_nameHolder.@object = this;
				string tempGuid = CommonFunctionalities.GenerateUniqueID();
				_guid = tempGuid;
				_nameHolder._guid = tempGuid;
				// Copied straight into the field; the ItemsCount setter below is used later, once
				// the aliases exist, to raise the change notifications.
				_itemsCount = copyAliasList._itemsCount;
				SetDefaultErrorFields();
				_eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
				Name = name;
				_aliasCollection = new ObservableCollection<object>();
				// Each item is cast to UserAlias, so a collection holding anything else makes the
				// copy throw and the outer catch dispose the base.
				foreach (UserAlias copyAlias in copyAliasList._aliasCollection)
				{
					UserAlias userAlias = new UserAlias(copyAlias, _nameHolder, copyAlias.Name);
					userAlias.IsNameUnique += new EventHandler<ValidStringEventArgs>(Alias_IsNameUnique);
					// Removing before adding leaves the handler attached exactly once, even if the
					// new alias already had it.
					userAlias.IsUnitIdPresent -= new EventHandler<ValidateSubGroupOfMGEventArgs>(IsUnitIdPresent);
					userAlias.IsUnitIdPresent += new EventHandler<ValidateSubGroupOfMGEventArgs>(IsUnitIdPresent);
					_aliasCollection.Add(userAlias);
				}

				// Carries the selection over by position: if the source's selected alias sits at
				// index 3 of its collection, the copy selects the alias at index 3 here. A failure
				// in this lookup is only logged, so the copy still completes without a selection.
				try
				{
					if (copyAliasList._selectedAlias != null)
					{
						if (copyAliasList._aliasCollection != null && copyAliasList._aliasCollection.Count != 0)
						{
							if (copyAliasList._aliasCollection.Contains(copyAliasList._selectedAlias))
							{
								_selectedAlias = (UserAlias)_aliasCollection[copyAliasList._aliasCollection.IndexOf(copyAliasList._selectedAlias)];
							}
						}
					}
				}
				catch (Exception ex)
				{
					exception = ex;
					object[] args1 = new object[2];
					args1[0] = "AliasList(const AliasList^ copyAliasList, String^ name)";
					args1[1] = exception.Source;
					RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.SCREEN__ERROR, "AliasList",  args1);
				}
				_selectedAliasCollection = new ObservableCollection<object>();

				// Subscribing last means the CollectionChanged handler does not fire for the
				// copies added above; ItemsCount is set explicitly on the next line.
				SubscribeEvents();
				ItemsCount = copyAliasList._aliasCollection.Count.ToString();
				IsEdited = true;
				IsSetDuplicate = false;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}

			object[] args2 = new object[1];
			args2[0] = "AliasList(const AliasList^ copyAliasList, String^ name)";
			RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.SCREEN_WIDGET, "AliasList", args2);
		}

		/// <summary>
		/// Creates a brand-new, empty list: it asks the personality model to create the user alias
		/// grid list and add a list model with the "UALS" prefix, then registers this object and
		/// its name holder with the current personality view models when they exist.
		/// </summary>
		public AliasList()
		{
			this._limitExceeded = false;
			try
			{
				object[] args = new object[1];
				args[0] = "AliasList()";
				RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.SCREEN_WIDGET, "AliasList", args);
				_nameHolder = new NameHolder();
				_nameHolder.@object = this;
				_nameHolder._guid = _guid;
				_nameHolder._currentName = _userAliasListName;
				if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null)
				{
					PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder = this;
				}
				UserAliasListGridModel gridModel = CurrentPersonalityModel.CreateList<UserAliasListGridModel>(ModelListType.USERALIAS);
				if (gridModel != null)
				{
					UserAliasListModel aliasListModel = CurrentPersonalityModel.AddList<UserAliasListModel>(gridModel, false, "UALS") as UserAliasListModel;
					_currentUserAliasListModel = aliasListModel;
					// The new list model's personality reference is cleared right after it is
					// added; the list model is reachable through _currentUserAliasListModel and
					// CurrentElement.
					aliasListModel.CurrentPersonalityModel = null;
					CurrentElement = _currentUserAliasListModel;
				}

				if (PersonalityDistributor._currentPersViewModel != null)
				{
					_eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
					PersonalityDistributor._currentPersViewModel.TempNameHolder = _nameHolder;
				}
				_aliasCollection = new ObservableCollection<object>();
				_selectedAliasCollection = new ObservableCollection<object>();

				object[] args2 = new object[1];
				args2[0] = "AliasList()";
				RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.SCREEN_WIDGET, "AliasList", args2);
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Undoes SubscribeEvents; called from Dispose.
		/// </summary>
		private void ReleaseAliasList()
		{
			object[] args = new object[1];
			args[0] = "~AliasList()";
			RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.SCREEN_WIDGET, "AliasList", args);
			UnSubscribeEvents();
			object[] args2 = new object[1];
			args2[0] = "~AliasList()";
			RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.SCREEN_WIDGET, "AliasList", args2);
		}

		/// <summary>
		/// The base dispose runs in finally, so it still happens when unsubscribing throws.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseAliasList();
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

		/// <summary>
		/// Runs each alias's completeness check against the model: a temporary UserAlias is built
		/// for every UserAliasModel in ListItem, checked, and not added to the collection.
		/// </summary>
		public void RunBusinessRules()
		{
			object[] args = new object[1];
			args[0] = "RunBusinessRules()";
			RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.SCREEN_WIDGET, "AliasList", args);
			// The list's own handlers are off while the temporary aliases are checked and are
			// restored before the count is refreshed.
			UnSubscribeEvents();
			foreach (UserAliasModel userAliasModel in CurrentUserAliasListModel.ListItem)
			{
				userAliasModel.CurrentPersonalityModel = CurrentPersonalityModel;
				userAliasModel.ParentModel = CurrentUserAliasListModel;
				UserAlias userAlias = new UserAlias(userAliasModel);
				userAlias.UnSubscribeEvents();
				userAlias.CheckInComplete();
				userAlias.SubscribeEvents();
			}
			SubscribeEvents();
			// The ItemsCount getter reads the model's ListItem count, so assigning it to itself
			// stores that count and re-raises ItemsCount and IsAliasCountReached.
			ItemsCount = ItemsCount;
			object[] args2 = new object[1];
			args2[0] = "RunBusinessRules()";
			RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.SCREEN_WIDGET, "AliasList", args2);
		}

		public virtual void Handle(FileWatcherEventAgg message)
		{
			PersonalityViewModel temp = PersonalityDistributor._currentPersViewModel;
			PersonalityDistributor._currentPersViewModel = (_eventAggregator as RPMEventAggregator).CurrentPersonalityViewModel as PersonalityViewModel;
			PersonalityDistributor._currentPersViewModel = temp;
			return;
		}

		/// <summary>
		/// Any alias of this list that is published refreshes the stored count; aliases of other
		/// lists are ignored.
		/// </summary>
		public virtual void Handle(UserAlias message)
		{
			if (this._aliasCollection.Contains(message))
			{
				ItemsCount = Convert.ToString(this._aliasCollection.Count.ToString());
			}
		}

		/// <summary>
		/// Only the holder that this list's holder equals is taken; its current name is copied into
		/// the error panel so errors show the new name.
		/// </summary>
		public virtual void Handle(NameHolder message)
		{
			if (_nameHolder.Equals(message))
			{
				_nameHolder = message;
				_errorPanelFields.Name = message._currentName;
			}
		}

		/// <summary>
		/// Checks the name in e against every other alias in this list, ignoring case through
		/// ToUpper. Example: with aliases "Abc" and "XYZ", a sender proposing "ABC" clashes with
		/// "Abc". While a personality is being opened the clashing other alias is renamed with a
		/// generated name and the proposed name stays valid; otherwise e.Valid becomes false and
		/// the search stops.
		/// </summary>
		public void Alias_IsNameUnique(object sender, ValidStringEventArgs e)
		{
			object[] args = new object[1];
			args[0] = "Alias_IsNameUnique(Object^ sender, ValidStringEventArgs^ args)";
			RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.SCREEN_WIDGET, "AliasList", args);
			e.Valid = true;
			// Senders that are not in this list keep e.Valid true; a sender of another type makes
			// the cast throw.
			if (this._aliasCollection.Contains((UserAlias)sender))
			{
				for (int i = 0; i < this._aliasCollection.Count; ++i)
				{
					UserAlias temp = (UserAlias)_aliasCollection[i];
					if (temp != null && temp != (UserAlias)sender && string.Compare(e.Name.ToUpper(), temp.Name.ToUpper(), StringComparison.InvariantCulture) == 0)
					{
						if (PersonalityDistributor._currentPersViewModel.OpenInProgress)
						{
							temp.Name = Generate_UniqueName();
						}
						else
						{
							e.Valid = false;
							break;
						}
					}
				}
			}

			object[] args1 = new object[1];
			args1[0] = "Alias_IsNameUnique(Object^ sender, ValidStringEventArgs^ args)";
			RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.SCREEN__ERROR, "AliasList", args1);
		}

		/// <summary>
		/// Returns "UALS0001" for an empty list; otherwise CommonFunctionalities.GetUniqueName
		/// derives a name from the existing aliases, the "UALS" prefix, 4 and the alias limit.
		/// </summary>
		public string Generate_UniqueName()
		{
			string tempName = "UALS";
			if (AliasCollection.Count > 0)
			{
				tempName = CommonFunctionalities.GetUniqueName(AliasCollection, tempName, 4, CommonFunctionalities.MaxUserAliasCount);
			}
			else
			{
				tempName = tempName + "0001";
			}
			return tempName;
		}

		/// <summary>
		/// Adds one new alias through the personality model, only when IsGlobalSetModified() allows
		/// editing. Below the limit the alias gets validation handlers, a generated name and,
		/// outside import, unit id 1 and an empty long name before it is added and selected. At the
		/// limit nothing is added; IsItemsCountExceeded and ItemsCountExceededMsg carry the reason
		/// instead.
		/// </summary>
		public void AddAlias()
		{
			object[] args = new object[1];
			args[0] = "AddAlias()";
			RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.SCREEN_WIDGET, "AliasList", args);
			if (IsGlobalSetModified())
			{
				if (this._aliasCollection.Count < CommonFunctionalities.MaxUserAliasCount)
				{
					// During import isErrorUIUpdateNeeded is switched off around creation and
					// naming and switched back on after the alias is in the collection.
					if (ImportViewModel.ImportInitiated)
					{
						CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
					}
					UserAlias alias = new UserAlias(CurrentPersonalityModel.AddListItem<UserAliasModel>(CurrentUserAliasListModel, true, ""));
					alias.ParentObject = this;
					alias.IsNameUnique += new EventHandler<ValidStringEventArgs>(Alias_IsNameUnique);
					_itemsCountExceeded = false;
					alias.IsUnitIdPresent -= new EventHandler<ValidateSubGroupOfMGEventArgs>(IsUnitIdPresent);
					alias.IsUnitIdPresent += new EventHandler<ValidateSubGroupOfMGEventArgs>(IsUnitIdPresent);
					// The name is generated before the alias joins the collection, so the new
					// alias is not among the names Generate_UniqueName looks at.
					alias.Name = Generate_UniqueName();
					if (!ImportViewModel.ImportInitiated)
					{
						alias.UnitId = 1;
						alias.LongName = string.Empty;
					}
					this._aliasCollection.Add(alias);
					if (ImportViewModel.ImportInitiated)
					{
						CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
					}
					SelectedAlias = alias;
					ItemsCount = this._aliasCollection.Count.ToString();
					RaisePropertyChanged("IsAliasCountReached");
				}
				else
				{
					this._itemsCountExceeded = true;
					// The message is only stored; AddAlias does not show it.
					this._itemsCountExceededMsg = string.Format(Translator.Translate.Translate("TryToExceedAliasLimit").ToString(), Convert.ToInt32(CommonFunctionalities.MaxUserAliasCount));
				}
				object[] args2 = new object[1];
				args2[0] = "AddAlias()";
				RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.SCREEN_WIDGET, "AliasList", args2);
			}
		}

		/// <summary>
		/// _inComplete caches whether any errors exist. The list is published only when that flag
		/// flips, e.g. from false to true on the first error, while InComplete is notified on every
		/// call.
		/// </summary>
		public void CheckInComplete()
		{
			if ((_inComplete != ((_errors != null) && (_errors.Count > 0))))
			{
				_inComplete = (_errors != null) && (_errors.Count > 0);
				_eventAggregator.PublishOnUIThreadAsync(this);
			}
			RaisePropertyChanged("InComplete");
		}

		/// <summary>
		/// Must be paired with UnSubscribeEvents; calling it twice attaches the collection and
		/// error-count handlers twice. It needs _eventAggregator to be set.
		/// </summary>
		public void SubscribeEvents()
		{
			_aliasCollection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(AliasCollection_Changed);
			IsErrorCountChanged += new EventHandler(ErrCountChanged);
			_eventAggregator.Subscribe(this);
		}

		public void UnSubscribeEvents()
		{
			_aliasCollection.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(AliasCollection_Changed);
			IsErrorCountChanged -= new EventHandler(ErrCountChanged);
			// The aggregator may be null here, so unsubscribing does not throw for a list that
			// never got one.
			_eventAggregator?.Unsubscribe(this);
		}

		/// <summary>
		/// Resets the error panel entry to describe this list as a whole: no child, field, detail
		/// or control is set. It reads PersonalityDistributor._currentPersViewModel, so that must
		/// not be null.
		/// </summary>
		public void SetDefaultErrorFields()
		{
			_errorPanelFields.Element = Translator.Translate.Translate("UserAliasList").ToString();
			_errorPanelFields.Name = Name;
			_errorPanelFields.Guid = Guid;
			_errorPanelFields.ErrObject = this;
			_errorPanelFields.ChildGuid = string.Empty;
			_errorPanelFields.ErrChildObject = null;
			_errorPanelFields.Field = string.Empty;
			_errorPanelFields.Detail = string.Empty;
			_errorPanelFields.ControlName = string.Empty;
			UserAliasListGridViewModel uaGridVM = PersonalityDistributor._currentPersViewModel.userAliasList;
			if (uaGridVM != null && uaGridVM.IsGlobalPage)
			{
				// "All" is used only when the user alias grid is showing the global page.
				_errorPanelFields.RadioType = "All";
			}
			else
			{
				_errorPanelFields.RadioType = string.Empty;
			}
		}

		public void ErrCountChanged(object sender, EventArgs e)
		{
			CheckInComplete();
		}

		/// <summary>
		/// Keeps ItemsCount and IsAliasCountReached notifications in step with adds and removes
		/// while SubscribeEvents is in effect.
		/// </summary>
		public void AliasCollection_Changed( Object Sender,  System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			ItemsCount = Convert.ToString(this._aliasCollection.Count);
		}

		/// <summary>
		/// Rejects a unit id that another alias in this list already uses. Both sides are converted
		/// to double and truncated to int, so 5 and 5.0 clash, and 5.7 counts as 5. A unit id of 0
		/// never clashes.
		/// </summary>
		public void IsUnitIdPresent(Object sender, ValidateSubGroupOfMGEventArgs args)
		{
			object[] tempobj = new object[1];
			tempobj[0] = "IsUnitIdPresent(Object^ sender, ValidateSubGroupOfMGEventArgs^ args)";
			RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.SCREEN__ERROR, "AliasList", tempobj);
			args.Valid = true;
			if (this._aliasCollection != null && this._aliasCollection.Count > 0)
			{
				UserAlias userAlias = (UserAlias)sender;
				foreach (UserAlias obj in _aliasCollection)
				{
					if (obj != userAlias)
					{
						if ((int)Convert.ToDouble(obj.UnitId) == (int)Convert.ToDouble(args.UnitId) && (int)Convert.ToDouble(args.UnitId) != 0)
						{
							args.Valid = false;
							break;
						}
					}
				}
			}

			object[] tempobj2 = new object[1];
			tempobj2[0] = "IsUnitIdPresent(Object^ sender, ValidateSubGroupOfMGEventArgs^ args)";
			RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.SCREEN__ERROR, "AliasList", tempobj2);
		}

		/// <summary>
		/// Appends two cells, the list name and the translated "UserAlias" label; returns false and
		/// adds nothing for a null list.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool AddSetData(List<String> pSetData)
		{
			bool status = false;
			if (pSetData != null)
			{
				pSetData.Add(Name);
				pSetData.Add(Translator.Translate.Translate("UserAlias").ToString());
				status = true;
			}
			return status;
		}

		/// <summary>
		/// Appends the list name and an empty second cell, keeping two cells per row.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool AddChannelSetData(List<String> pChannelSetData)
		{
			bool status = false;
			if (pChannelSetData != null)
			{
				pChannelSetData.Add(Name);
				pChannelSetData.Add(string.Empty);
				status = true;
			}
			return status;
		}

		/// <summary>
		/// Three header cells in the order that AddChannelData fills: alias name, long name, unit
		/// id.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool AddChannelGridHeader(List<String> pChannelHeader)
		{
			bool status = false;
			if (pChannelHeader != null)
			{
				pChannelHeader.Add(Translator.Translate.Translate("UserAliasName").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("LngName").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("Unitid").ToString());
				status = true;
			}
			return status;
		}

		/// <summary>
		/// pChannel is cast to UserAlias, so any other non-null type throws; a null channel or list
		/// returns false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool AddChannelData(ViewModelBase pChannel, List<String> pChannelData)
		{
			bool status = false;
			String TempLongName;
			UserAlias tempUserAlias = (UserAlias)pChannel;
			if (tempUserAlias != null)
			{
				if (pChannelData != null)
				{
					pChannelData.Add(tempUserAlias.Name);
					// A null or empty long name is written as an empty cell; any other long name
					// is uppercased.
					if (String.IsNullOrEmpty(tempUserAlias.LongName))
						TempLongName = String.Empty;
					else
						TempLongName = tempUserAlias.LongName.ToUpper();
					pChannelData.Add(TempLongName);
					pChannelData.Add(tempUserAlias.UnitId.ToString());
					status = true;
				}
			}
			return status;
		}

		/// <summary>
		/// Rebuilds the collection from the model: it is cleared and filled with fresh UserAlias
		/// wrappers, one for each UserAliasModel in ListItem. Unlike AddAlias, no IsNameUnique or
		/// IsUnitIdPresent handlers are attached here.
		/// </summary>
		public override ObservableCollection<object> GetChannelsList()
		{
			AliasCollection.Clear();
		   
			foreach(UserAliasModel aliasModel in CurrentUserAliasListModel.ListItem)
			{
				AliasCollection.Add(new UserAlias(aliasModel));
			}
			return AliasCollection;
		}

		/// <summary>
		/// When the limit is reached or AddAlias adds nothing this returns null; otherwise it
		/// returns the alias that AddAlias just appended as the last item.
		/// </summary>
		public virtual object AddData()
		{
			// The count taken before also catches the case where AddAlias returns without adding
			// because IsGlobalSetModified() was false, which leaves _itemsCountExceeded unset.
			int countBefore = this._aliasCollection.Count;
			AddAlias();
			ItemsCount = AliasCollection.Count.ToString();
			if(_itemsCountExceeded || this._aliasCollection.Count == countBefore)
			{
				return null;
			}
			else
			{
				return this._aliasCollection[_aliasCollection.Count-1];
			}
		}

		/// <summary>
		/// data must be a PersonalityViewModel whose user alias grid has the imported list as its
		/// first selected list. That list's aliases become this list's selection, are copied in
		/// with DuplicateAlias(true), and the imported list is then disposed.
		/// </summary>
		public virtual void CompleteImport(object data)
		{
			this.SelectedAliasCollection = ((AliasList)(((PersonalityViewModel)data).userAliasList.SelectedUserAliasLists[0])).AliasCollection;
			DuplicateAlias(true);
			ItemsCount = AliasCollection.Count.ToString();
			IDisposable importedList = (AliasList)((PersonalityViewModel)data).userAliasList.SelectedUserAliasLists[0];
			if (importedList != null)
			{
				importedList.Dispose();
			}
			// SelectedAliasCollection now refers to the imported list's own collection, so
			// clearing it empties that collection too.
			this.SelectedAliasCollection.Clear();
		}

		/// <summary>
		/// Copies the selected aliases into this list on the calling thread. Nothing is copied when
		/// the whole selection would not fit: with 10 aliases, 5 selected and a limit of 12, 15
		/// exceeds 12, so only the message box is shown. Unlike AddAlias and DuplicateAliases, it
		/// does not check IsGlobalSetModified().
		/// </summary>
		public void DuplicateAlias([MarshalAs(UnmanagedType.U1)] bool bImportOperation)
		{
			if(this.SelectedAliasCollection != null && this.SelectedAliasCollection.Count > 0)
			{
				int tempCount = AliasCollection.Count;
				if(SelectedAliasCollection.Count <= CommonFunctionalities.MaxUserAliasCount && tempCount + SelectedAliasCollection.Count <= CommonFunctionalities.MaxUserAliasCount)
				{
					String message;
					if(bImportOperation)
					{
						message = Translator.Translate.Translate("ImportUserAliasLists").ToString();
					}
					else
					{
						message = Translator.Translate.Translate("DuplicateSelectedUserAliasLists").ToString();
					}
					ProgressBar.ShowProgressBar(message);
				
					foreach(UserAlias obj in this._selectedAliasCollection)
					{
						// The limit is checked again for each item, because each copy raises the
						// count by one.
						tempCount = _aliasCollection.Count;
						if(tempCount < CommonFunctionalities.MaxUserAliasCount)
						{
							UserAlias userAlias = new UserAlias(CurrentPersonalityModel.DuplicateListItem<UserAliasModel>(CurrentUserAliasListModel, obj.CurrentUserAliasModel, ImportViewModel.ImportInitiated, "UALS") as UserAliasModel);
							userAlias.IsUnitIdPresent -= new EventHandler<ValidateSubGroupOfMGEventArgs>(IsUnitIdPresent);
							userAlias.IsUnitIdPresent += new EventHandler<ValidateSubGroupOfMGEventArgs>(IsUnitIdPresent);
							userAlias.UnitId = obj.UnitId;
							// Each copy gets a fresh generated name and keeps the source's unit
							// id.
							userAlias.Name = this.Generate_UniqueName();
							this._aliasCollection.Add(userAlias);
							RaisePropertyChanged("IsAliasCountReached");
							ItemsCount = this._aliasCollection.Count.ToString();
						}
					}

					ProgressBar.StopProgressbar();
				}
				else
				{
					RPMMessageBox.Show(String.Format(Translator.Translate.Translate("TryToExceedEntriesLimit3000").ToString(), Convert.ToInt32(CommonFunctionalities.MaxUserAliasCount)), "Radio Personality Manager 2", MessageBoxButton.OK);
				}
			}
		}

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="1#")]
		public void RaiseErrorsChangedChild(String propname)
		{			
			// Same state check as CheckInComplete, but the list is published synchronously with
			// Publish instead of PublishOnUIThreadAsync.
			if ((this._inComplete != ((this._errors != null) && (this._errors.Count > 0))))
			{
				this._inComplete = (this._errors != null) && (this._errors.Count > 0);
				this._eventAggregator.Publish(this);
			}
			RaisePropertyChanged("InComplete");
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool RaiseIsNameUnique(String name)
		{
			// Lets subscribers of IsNameUnique veto a name. this is passed as the sender, and the
			// result is whatever Valid holds after all handlers ran.
			ValidStringEventArgs isNameUniqueArgs = new ValidStringEventArgs(name);
			RaiseIsNameUniqueEvent(this, isNameUniqueArgs);
			return isNameUniqueArgs.Valid;
		}

		public void RunGlobalUserAliasListBussinessRules()
		{
			// The radio type for global sets is put on the error panel before the rules run, so
			// errors raised during the run carry it.
			this._errorPanelFields.RadioType = RadioTypeForGS;
			RunBusinessRules();
		}

		/// <summary>
		///Reverting Name in AliasList in case of error
		/// </summary>
		public void RevertNameIfError()
		{
			// Assigning Name runs the full setter again: uppercasing, the uniqueness check and the
			// name holder update.
			if (Name != this._noErrName)
			{
				Name = this._noErrName;
			}
		}

		public virtual event EventHandler<ValidStringEventArgs> IsNameUnique;

		protected virtual void RaiseIsNameUniqueEvent(System.Object sender, ValidStringEventArgs e)
		{
			// Copying the delegate to a local keeps the null check and the call on the same
			// handler list.
			EventHandler<ValidStringEventArgs> isNameUnique = this.IsNameUnique;
			if (isNameUnique != null)
			{
				isNameUnique(sender, e);
			}
		}
		/// <summary>
		/// Removes each selected alias from the collection and from the list model, then disposes
		/// it. This runs only when IsGlobalSetModified() allows editing, and does nothing for an
		/// empty or null selection.
		/// </summary>
		public void DeleteAliases()
		{
			UserAlias listItem;
			object[] args = new object[1];
			args[0] = "DeleteAliases()";
			RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.SCREEN__ERROR, "AliasList", args);
			if (IsGlobalSetModified())
			{
				if (SelectedAliasCollection != null && SelectedAliasCollection.Count > 0)
				{
					ProgressBar.ShowProgressBar(Translator.Translate.Translate("DeleteUserALiasList").ToString());
					foreach (Object obj in SelectedAliasCollection)
					{
						listItem = (UserAlias)obj;
						// UIUpdateRequired is true only around each removal and is reset before
						// the alias is disposed.
						CommonFunctionalities.UIUpdateRequired = true;
						AliasCollection.Remove(listItem);
						bool delSts = CurrentPersonalityModel.RemoveListItems<UserAliasModel>(CurrentUserAliasListModel, listItem.CurrentUserAliasModel);
						CommonFunctionalities.UIUpdateRequired = false;
						listItem.Dispose();
					}
					ProgressBar.StopProgressbar();
					RaisePropertyChanged("IsAliasCountReached");
				}
				object[] args2 = new object[1];
				args2[0] = "DeleteAliases()";
				RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.SCREEN__ERROR, "AliasList", args2);
			}
		}

		public void DuplicateAliases()
		{
			object[] args = new object[1];
			args[0] = "DuplicateAliases()";
			RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.SCREEN_WIDGET, "AliasList", args);
			DuplicateAliases(false);
			object[] args2 = new object[1];
			args2[0] = "DuplicateAliases()";
			RPM2_Utilities.Logger.TraceExitMethod(RPM2_Utilities.Logger.ScreenType.SCREEN_WIDGET, "AliasList", args2);
		}
		/// <summary>
		/// Asynchronous counterpart of DuplicateAlias. It checks editing rights and the limit on
		/// the UI thread, then starts AsyncDuplicateAliasItems as a task. Early returns skip the
		/// exit trace, and an exception is logged rather than rethrown.
		/// </summary>
		public void DuplicateAliases([MarshalAs(UnmanagedType.U1)] bool bImportOperation)
		{
			object[] args = new object[1];
			args[0] = "DuplicateAliases(bool bImportOperation)";
			RPM2_Utilities.Logger.TraceEnterMethod(RPM2_Utilities.Logger.ScreenType.SCREEN_WIDGET, "AliasList", args);
			System.Threading.CancellationToken cancelSource = System.Threading.CancellationToken.None;
			try
			{
				if (IsGlobalSetModified())
				{
					if (this.SelectedAliasCollection != null && this.SelectedAliasCollection.Count > 0)
					{
						int maxCount = CommonFunctionalities.MaxUserAliasCount;
						int tempCount = AliasCollection.Count;
						// Same all-or-nothing rule as DuplicateAlias: e.g. 2990 existing plus 20
						// selected against a limit of 3000 is refused outright and nothing is
						// started.
						if ((SelectedAliasCollection.Count <= maxCount) && ((tempCount + SelectedAliasCollection.Count) <= maxCount))
						{
							// The copying runs on a worker thread. AsyncDuplicateEnd is queued on
							// the UI synchronization context and runs only if that work completes
							// without faulting.
							// The selection is copied here, on the UI thread, so the worker does not
							// enumerate the collection that the view changes.
							List<object> selectedAliases = System.Linq.Enumerable.ToList(this._selectedAliasCollection);
							System.Threading.Tasks.Task.Factory.StartNew(new Func<String>(() => this.AsyncDuplicateAliasItems(selectedAliases))).// To Start Heavy duty processes in Background.
								ContinueWith(new Action<System.Threading.Tasks.Task<String>>(this.AsyncDuplicateEnd), cancelSource,
								 System.Threading.Tasks.TaskContinuationOptions.OnlyOnRanToCompletion,
								 System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());//To End Heavy duty process by setting the values in the UI thread.

							String message;
							if (bImportOperation)
							{
								message = Translator.Translate.Translate("ImportUserAliasLists").ToString();
							}
							else
							{
								message = Translator.Translate.Translate("DuplicateSelectedUserAliasLists").ToString();
							}
							ProgressBar.ShowProgressBarInUIThread(message);
						}
						else
						{
							RPMMessageBox.Show(String.Format(Translator.Translate.Translate("TryToExceedUserAliasLimit").ToString(), maxCount), "Radio Personality Manager 2", MessageBoxButton.OK);
							return;
						}
					}
				}
				else
				{
					return;
				}
			}
			catch (Exception ex)
			{
				Object[] args1 = new Object[2];
				args1[0] = "DuplicateAliases(bool bImportOperation)";
				args1[1] = ex.Source;
				Logger.Error(Logger.ScreenType.SCREEN_WIDGET, "AliasList", args1);
			}
			finally
			{
				ProgressBar.StopProgressbar();
			}
			Object[] args2 = new Object[1];
			args2[0] = "DuplicateAliases(bool bImportOperation)";
			Logger.TraceExitMethod(Logger.ScreenType.SCREEN_WIDGET, "AliasList", args2);
		}

		/// <summary>
		/// Runs after a rename of a saved global list, once the name holder has been updated. Yes
		/// copies the list through a temporary grid view model and gives the copy the new name. No
		/// renames this list, saves it and deletes the file saved under the previous name. Any
		/// other answer puts the holder back to previousName and the stored list name. Exceptions
		/// are logged, not rethrown.
		/// </summary>
		private void NameChangeValidation(string value, [MarshalAs(UnmanagedType.U1)] bool iseditedList, string previousName)
		{
			try
			{
				BaseList baseList = Baselist as BaseList;
				UserAliasListGridViewModel gridViewModel = new UserAliasListGridViewModel(CurrentPersonalityModel, _dockAwareWindowManager);
				gridViewModel.Baselist = baseList;
				MessageBoxResult result = RPMMessageBox.Show(String.Format(Translator.Translate.Translate("SetListRenaming").ToString(), "List"), Translator.Translate.Translate("GlobalUserAliasListSave").ToString(), MessageBoxButton.YesNo);
				if (result == MessageBoxResult.Yes)
				{
					NameHolder tempNameHolder = _nameHolder;
					if (tempNameHolder != null)
					{
						// On Yes, _noErrName takes the holder's previous name, the holder's
						// previous name goes back to the one captured before the setter overwrote
						// it, and the current name returns to the stored list name.
						_noErrName = tempNameHolder._prviousName;
						tempNameHolder._prviousName = previousName;
						_nameHolder._currentName = _userAliasListName;
					}
					gridViewModel.SelectedUserAliasLists.Clear();
					gridViewModel.SelectedUserAliasLists.Add(this);
					gridViewModel.AsyncDuplicateSets();
					gridViewModel.Baselist.PublishIndexPage(ListType.USERALIAS);
					if (gridViewModel.RenamingList != null)
					{
						gridViewModel.RenamingList._currentUserAliasListModel.Name = value;
					}
					if (!iseditedList)
					{
						IsEdited = false;
					}
					gridViewModel.SelectedUserAliasLists.Clear();
				}
				else if (result == MessageBoxResult.No)
				{
					_currentUserAliasListModel.Name = value;
					ProgressBar.ShowProgressBar(Translator.Translate.Translate("GlobalUserAliasListSaveMsg").ToString());
					string extension = ".ulx";
					// The old file path is built from the previous name before saving. If
					// SaveGlobalList throws, the catch below skips the delete, so the old file
					// stays.
					GlobalSetFilePath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + _nameHolder._prviousName + extension;
					gridViewModel.SelectedList = this;
					gridViewModel.Baselist.SaveGlobalList(ListType.USERALIAS);
					if (System.IO.File.Exists(GlobalSetFilePath))
					{
						CommonFunctionalities.DeleteFile(GlobalSetFilePath);
					}
					ProgressBar.StopProgressbar();
				}
				else
				{
					NameHolder tempNameHolder = _nameHolder;
					if (tempNameHolder != null)
					{
						tempNameHolder._prviousName = previousName;
						_nameHolder._currentName = _userAliasListName;
					}
					_noErrName = _userAliasListName;
					// IsEdited is reset only when the list was not already edited before the
					// rename began.
					if (!iseditedList)
					{
						IsEdited = false;
					}
				}
			}
			catch (Exception ex)
			{
				object[] args = new object[2];
				args[0] = "NameChangeValidation(System::String ^ value, bool iseditedList, System::String^ previousName)";
				args[1] = ex.Source;
				Logger.Error(Logger.ScreenType.SCREEN__ERROR, "AliasList", args);
			}
		}

		/// <summary>
		/// Start Heavy duty Background process
		/// </summary>
		String AsyncDuplicateAliasItems(List<object> selectedAliases)
		{
			// Runs on the worker task. Each copy is built here and handed to UpdateAliasList on
			// the UI thread. The method returns null in every path, including after a logged
			// exception.
			UserAlias newAlias = null;
			Exception exception = null;
			try
			{
				// The selection was copied before the task started, so changes to the collection
				// on the UI thread do not disrupt this loop.
				foreach (UserAlias obj in selectedAliases)
				{
					// Dispatcher.Invoke below blocks until UpdateAliasList has added the previous
					// copy, so this count includes the copies made so far.
					if (_aliasCollection.Count < CommonFunctionalities.MaxUserAliasCount)
					{
						UserAlias sourceAlias = obj;
						UserAliasModel aliasModel = CurrentPersonalityModel.DuplicateListItem<UserAliasModel>(CurrentUserAliasListModel, sourceAlias.CurrentUserAliasModel, ImportViewModel.ImportInitiated, "UALS") as UserAliasModel;
						newAlias = new UserAlias(aliasModel);
						newAlias.CurrentPersonalityModel = CurrentPersonalityModel;
						newAlias.ParentObject = this;
						newAlias.IsUnitIdPresent -= new EventHandler<ValidateSubGroupOfMGEventArgs>(IsUnitIdPresent);
						newAlias.IsUnitIdPresent += new EventHandler<ValidateSubGroupOfMGEventArgs>(IsUnitIdPresent);
						newAlias.UnitId = sourceAlias.UnitId;
						// isErrorUIUpdateNeeded is off only while the name is generated and
						// assigned, and is switched back on before the copy is handed to the UI
						// thread.
						CurrentPersonalityModel.isErrorUIUpdateNeeded = false;
						newAlias.Name = Generate_UniqueName();
						CurrentPersonalityModel.isErrorUIUpdateNeeded = true;
						Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<UserAlias>(UpdateAliasList), newAlias);
					}
				}
			}
			catch (Exception ex)
			{
				exception = ex;
				object[] args = new object[2];
				args[0] = "AsyncDuplicateAliasItems()";
				args[1] = exception.Source;
				Logger.Error(Logger.ScreenType.SCREEN__ERROR, "AliasList", args);
			}
			return null;
		}

		/// <summary>
		/// End of Background processing
		/// </summary>
		void AsyncDuplicateEnd(System.Threading.Tasks.Task<string> value)
		{
			try
			{
				ProgressBar.StopProgressBarInUIThread();
				ProgressBar.StopProgressbar();

				if (value.Result != null)
				{
					String s = value.Result.ToString();
					s.Insert(0, Translator.Translate.Translate("AADsiteDuplicate").ToString() + "\n");
					RPMMessageBox.Show(s.ToString(), "AAC Duplicate", MessageBoxButton.OK);
				}
			}
			catch (Exception ex)
			{
				Object[] args = new Object[2];
				args[0] = "AsyncDuplicateEnd(Task<String^>^ value)";
				args[1] = ex.Source;
				Logger.Error(Logger.ScreenType.SCREEN__ERROR, "AliasList", args);
			}
		}

		/// <summary>
		/// Runs on the UI thread through the dispatcher, so the collection and its notifications
		/// change on that thread.
		/// </summary>
		void UpdateAliasList(UserAlias list)
		{
			try
			{
				this._aliasCollection.Add(list);
				RaisePropertyChanged("IsAliasCountReached");
				ItemsCount = this._aliasCollection.Count.ToString();
				return;
			}
			catch (Exception ex)
			{
				Object[] args = new Object[2];
				args[0] = "UpdateAliasList(UserAlias^ list)";
				args[1] = ex.Source;
				Logger.Error(Logger.ScreenType.SCREEN__ERROR, "AliasList", args);
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Rpm2_ViewModel.AliasList.DoesNameImplyGlobalList;System.String;")]
		public bool IsAliasCountReached
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get {
				int temp;
				// True while the collection is null or holds fewer than MaxUserAliasCount aliases;
				// false once the limit is reached.
				if (!(_aliasCollection != null && _aliasCollection.Count >= CommonFunctionalities.MaxUserAliasCount))
				{
					temp = 1;
				}
				else
				{
					temp = 0;
				}
				return (temp != 0);
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool InComplete
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get {
				int temp;
				// Computed from the current errors, independent of the cached _inComplete.
				if (null != this._errors && this._errors.Count > 0)
				{
					temp = 1;
				}
				else
				{
					temp = 0;
				}
				return (temp != 0);
			}
		}

		/// <summary>
		/// When the collection holds more than MaxUserAliasCount aliases, the getter keeps only the
		/// first ones, in order: with a limit of 4 and 6 aliases, aliases 1 to 4 remain. The field
		/// then refers to a new collection, so handlers attached to the old one by SubscribeEvents
		/// are not carried over.
		/// </summary>
		public ObservableCollection<Object> AliasCollection
		{
			get
			{
				//we can handle this by validation but this can also handle in UI to restrict the Max Data view
				if (_aliasCollection.Count > CommonFunctionalities.MaxUserAliasCount)
				{
					ObservableCollection<object> TempCollection = new ObservableCollection<object>();
					int Count = 1;
					foreach (UserAlias objTemp in this._aliasCollection)
					{
						if (Count <= CommonFunctionalities.MaxUserAliasCount)
						{

							TempCollection.Add(objTemp);
							Count++;
						}
						else
							break;
					}
					_aliasCollection = TempCollection;
				}
				return _aliasCollection;
			}
			set
			{
				this._aliasCollection = value;
				NotifyOfPropertyChange("AliasCollection");
			}
		}

		/// <summary>
		/// The getter counts the model's ListItem entries, not _itemsCount; the setter stores its
		/// value in _itemsCount and raises ItemsCount and IsAliasCountReached.
		/// </summary>
		[DefaultValue("0")]
		public string ItemsCount
		{
			get
			{
				return this.CurrentUserAliasListModel.ListItem.Count.ToString();
			}
			set
			{
				_itemsCount = value;
				RaisePropertyChanged("ItemsCount");
				NotifyOfPropertyChange("IsAliasCountReached");
			}
		}

		/// <summary>
		/// Without a model, the name lives in _userAliasListName; the setter stores it there as
		/// given, without uppercasing or checks.
		/// </summary>
		[DefaultValue("")]
		public string Name
		{
			get
			{
				if (_currentUserAliasListModel != null)
				{
					return _currentUserAliasListModel.Name;
				}
				return _userAliasListName;
			}

			set
			{
				string previousName = null;
				if (_currentUserAliasListModel != null)
				{
					// A null or empty value keeps the model's current name; whitespace-only text
					// passes on and trims to an empty string below.
					if (string.IsNullOrEmpty(value) && string.IsNullOrWhiteSpace(value))
					{
						value = _currentUserAliasListModel.Name;
					}
					// During import the name is processed even when it equals the current one, so
					// it is still normalised and recorded in the name holder.
					if (ImportViewModel.ImportInitiated || value != _currentUserAliasListModel.Name)
					{
						// Names are stored uppercased and trimmed: " list2 " becomes "LIST2".
						if (value != null)
						{
							value = value.ToUpper().Trim();
						}
						_noErrName = value;
						BaseList baseList = Baselist as BaseList;
						// If the base list reports the name as taken, the model name and the name
						// holder are left as they were and no notification is raised.
						if (ImportViewModel.ImportInitiated || baseList == null || baseList.IsNameUnique(this, value))
						{
							NameHolder tempNameHolder = _nameHolder;
							if (tempNameHolder != null)
							{
								// previousName captures the holder's earlier previous name before
								// it is overwritten, so NameChangeValidation can put it back.
								if (tempNameHolder._prviousName != null)
								{
									previousName = _nameHolder._prviousName;
								}
								_nameHolder._prviousName = _currentUserAliasListModel.Name;
								_nameHolder._guid = Guid;
								_nameHolder._currentName = value;
							}

							// The save prompt applies only on the global page, outside import and
							// page loading. Example: renaming "LIST1" to "LIST2" with LIST1.ulx
							// present, a supported-language name and the model name reported
							// unique asks the user. Otherwise the model takes the new name
							// directly.
							if (baseList != null && baseList.IsGlobalPage && !IsLoadingGlobalPage)
							{
								if (!ImportViewModel.ImportInitiated)
								{
									bool temp = true;
									tempNameHolder = _nameHolder;
									if (tempNameHolder != null && tempNameHolder._prviousName != null)
									{
										// temp stays true when the holder has no previous name, so
										// the file check only blocks the prompt when a previous
										// name exists and its .ulx file does not.
										temp = System.IO.File.Exists(CommonFunctionalities.DefaultGlobalSetDir + "\\" + _nameHolder._prviousName + ".ulx");
									}
									if (_currentUserAliasListModel.Name != null && !string.IsNullOrEmpty(_nameHolder._currentName)
										&& !string.IsNullOrEmpty(_nameHolder._prviousName))
									{
										tempNameHolder = _nameHolder;
										if (tempNameHolder._prviousName != tempNameHolder._currentName && RaiseIsNameUnique(_currentUserAliasListModel.Name) && CommonFunctionalities.IsInSupportedLanguage(_nameHolder._prviousName) && temp)
										{
											NameChangeValidation(value, IsEdited, previousName);
										}
										else
										{
											_currentUserAliasListModel.Name = value;
										}
									}
									else
									{
										_currentUserAliasListModel.Name = value;
									}
								}
								else
								{
									_currentUserAliasListModel.Name = value;
								}
							}
							else
							{
								_currentUserAliasListModel.Name = value;
							}
							// _validationflag chooses between the two notification methods;
							// InComplete is notified either way.
							if (_validationflag)
							{
								NotifyOfPropertyChange("Name");
							}
							else
							{
								RaisePropertyChanged("Name");
							}
							NotifyOfPropertyChange("InComplete");
						}
					}
				}
				else
				{
					_userAliasListName = value;
				}
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public UserAlias SelectedAlias
		{
			get
			{
				return _selectedAlias;
			}
			set
			{
				this._selectedAlias = value;
				NotifyOfPropertyChange("SelectedAlias");
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public ObservableCollection<Object> SelectedAliasCollection
		{
			get
			{
				return _selectedAliasCollection;
			}
			set
			{
				_selectedAliasCollection = value;
				RaisePropertyChanged("SelectedAliasCollection");
			}
		}
		[YamlSerialize(YamlSerializeMethod.Never)]
		public GlobalSetsPersonality GlobalSetsObj
		{
			get
			{
				return GlobalSetsPersonality.Instance;
			}
		}

		/// <summary>
		/// The reader of a saved personality sets the list it read, aliases and all: that list takes
		/// the place of the empty one AliasList() added to the personality's user alias lists.
		/// </summary>
		public UserAliasListModel CurrentUserAliasListModel
		{
			get
			{
				return _currentUserAliasListModel;
			}
			set
			{
				if (value != _currentUserAliasListModel)
				{
					ObservableCollection<ListChildModel> lists = CurrentPersonalityModel.GetList<UserAliasListGridModel>(ModelListType.USERALIAS).ListCollection;
					int index = lists.IndexOf(_currentUserAliasListModel);
					if (index >= 0)
					{
						lists[index] = value;
						CurrentElement = value;
					}
				}
				_currentUserAliasListModel = value;
			}
		}

		public override void ViewModelDeactivate()
		{
			base.ViewModelDeactivate();
		}

		public bool IsItemsCountExceeded
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return _itemsCountExceeded;
			}
		}

		public string ItemsCountExceededMsg
		{
			get
			{
				return _itemsCountExceededMsg;
			}
		}

		internal override void UpdateDataErrorDictionary()
		{
			// Replaces any earlier entry, so "ListItem" maps to exactly one name, "ItemsCount".
			this._dataErrors["ListItem"] = new List<String>();
			this._dataErrors["ListItem"].Add("ItemsCount");
		}

		//Member Variables
		[YamlSerialize(YamlSerializeMethod.Never)]
		public NameHolder _nameHolder;
		/// <summary>
		/// Public so that UserAlias copies made by the copy constructor can be given this list's
		/// holder; it records the previous and current list names used when renaming.
		/// </summary>
		ObservableCollection<Object> _selectedAliasCollection;
		bool _limitExceeded;
		/// <summary>
		/// The name to fall back to in RevertNameIfError; written by the Name setter and
		/// NameChangeValidation.
		/// </summary>
		String _noErrName;
		/// <summary>
		/// Set by AddAlias when the limit blocks an add and cleared when an add succeeds; read by
		/// AddData and IsItemsCountExceeded.
		/// </summary>
		bool _itemsCountExceeded;
		String _itemsCountExceededMsg;

		ObservableCollection<Object> _aliasCollection;
		/// <summary>
		/// Cached incomplete state; CheckInComplete and RaiseErrorsChangedChild publish only when
		/// it changes.
		/// </summary>
		bool _inComplete;
		/// <summary>
		/// Holds the list name while no list model is attached.
		/// </summary>
		String _userAliasListName;
		UserAlias _selectedAlias;

		UserAliasListModel _currentUserAliasListModel;
		/// <summary>
		/// Written by the ItemsCount setter; the getter ignores it and reads the model, and the
		/// copy constructor copies it from the source list.
		/// </summary>
		String _itemsCount;
	}
}
