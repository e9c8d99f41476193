/*
 * Shows the radio task status list held by the shared ConnectionManager in a Caliburn.Micro
 * screen, keeping no list of its own. Both list properties query the manager on every read, so the
 * view refreshes only when a change notification makes it re-read. That happens after the
 * IsInProgress filter changes, after tasks are removed, and when the manager raises
 * XMZImportCompleted.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_RadioOperations;

namespace RPM2_ViewModel
{
    [Export(typeof(StatusViewModel))]
    public class StatusViewModel : Screen
    {
        public StatusViewModel()
        {
            DisplayName = Translator.Translate.Translate("Status").ToString();
            // Subscribes to the shared manager's import-completed event, so each finished import
            // refreshes the filtered list.
            ConnectionManager.GetConnectionManager().XMZImportCompleted += new Action(UpdateStatusList);
        }

        private ObservableCollection<RadioTaskProgress> _currentStatus;
        private ObservableCollection<RadioTaskProgress> _CurrentFilteredStatus;
        private int _currentProgressCount;
        private bool _isInProgress;

        public ObservableCollection<RadioTaskProgress> CurrentStatus
        {
            get
            {
                return ConnectionManager.GetConnectionManager().StatusPanelProgressList;
            }

        }
        public ObservableCollection<RadioTaskProgress> CurrentFilteredStatus
        {
            get
            {
				// Asks the manager for a list filtered by the current IsInProgress value on every
				// read; nothing is cached in this view model.
				return ConnectionManager.GetConnectionManager().GetStatusTasks(IsInProgress);
            }
        }

        public bool IsInProgress
        {
            get { return _isInProgress; }
            set
            {
                _isInProgress = value;
                this.NotifyOfPropertyChange(() => this.IsInProgress);
                // Both list properties are notified so that bindings query the manager again with
                // the new filter.
                this.NotifyOfPropertyChange(() => this.CurrentStatus);
                this.NotifyOfPropertyChange(() => this.CurrentFilteredStatus);
            }
        }

        public int CurrentProgressCount
        {
            get
            {
                return _currentProgressCount;
            }
            set
            {
                _currentProgressCount = value;
                this.NotifyOfPropertyChange(() => this.CurrentProgressCount);
            }
        }

        public void RemoveStatus(RadioTaskProgress.ProgressStatusEnum val)
        {
            // The manager performs the removal; the notification then makes the view fetch the
            // filtered list again.
            ConnectionManager.GetConnectionManager().RemoveStatusTasks(val);
            this.NotifyOfPropertyChange(() => this.CurrentFilteredStatus);
        }
		public void RemoveSelectedStatusTasks(RadioTaskProgress task)
		{
            ConnectionManager.GetConnectionManager().RemoveSelectedStatusTasks(task);
            this.NotifyOfPropertyChange(() => this.CurrentFilteredStatus);
		}
        public event RoutedEventHandler EnableWriteToRadioOnFailure;
        /// <summary>
        /// Called when the XMZ import thread is returning
        /// </summary>
        public void UpdateStatusList()
        {
            this.NotifyOfPropertyChange(() => this.CurrentFilteredStatus);
        }
    }
 }
