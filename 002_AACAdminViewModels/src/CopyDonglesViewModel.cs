/*
 * Holds the candidate destination dongles and the command that picks some of them. CopyCommand
 * takes the list's selection as its parameter; it is enabled only for a non-empty list, and on
 * execute it stores a copy of the selection and raises RequestPerformCopy.
 * CreateCopyDonglesProgressViewModel must come after that, since it hands the dispatcher, the
 * source dongle and that stored selection to a new CopyDonglesProgressViewModel.
 */
using AACComponent;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;

namespace AACAdmin.ViewModels
{
    /// <summary>
    /// View model for the dialog that chooses the distribution dongles the selected dongle's settings
    /// are copied to.
    /// </summary>
    public sealed class CopyDonglesViewModel : ViewModel
    {
        private ICommand copyCommand;
        private Dispatcher dispatcher;
        private ObservableCollection<LicenseViewModel> destinationDongles;
        private IList<LicenseViewModel> chosenDongles;
        private ILicense sourceDongle;
        public EventHandler RequestPerformCopy;

        public CopyDonglesViewModel(Dispatcher dispatcher, ILicense sourceDongle, IList<LicenseViewModel> destinationDongles)
        {
            this.dispatcher = dispatcher;
            this.sourceDongle = sourceDongle;
            // Copied into a new collection, so later changes to the caller's list do not show
            // here.
            this.destinationDongles = new ObservableCollection<LicenseViewModel>(destinationDongles);
        }

        public CopyDonglesProgressViewModel CreateCopyDonglesProgressViewModel()
        {
            return new CopyDonglesProgressViewModel(dispatcher, sourceDongle, chosenDongles);
        }

        public ObservableCollection<LicenseViewModel> DestinationDongles
        {
            get
            {
                return destinationDongles;
            }
        }

        public ICommand CopyCommand
        {
            get
            {
                if (copyCommand == null)
                {
                    // Created on first access and then reused, so every binding gets the same
                    // instance.
                    copyCommand = new RelayCommand(OnCopy, OnCanCopy);
                }
                return copyCommand;
            }
        }

        private bool OnCanCopy(object obj)
        {
            IList chosenDongles = obj as IList;
            return (chosenDongles != null) && (chosenDongles.Count > 0);
        }

        private void OnCopy(object obj)
        {
            IList chosenDongles = obj as IList;
            if ((chosenDongles != null) && (chosenDongles.Count > 0))
            {
                // Cast throws InvalidCastException if any chosen item is not a LicenseViewModel;
                // ToList snapshots the selection so that later selection changes do not alter it.
                this.chosenDongles = chosenDongles.Cast<LicenseViewModel>().ToList();
                if (RequestPerformCopy != null)
                {
                    RequestPerformCopy(this, EventArgs.Empty);
                }
            }
        }
    }
}
