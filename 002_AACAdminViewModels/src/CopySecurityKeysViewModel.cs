/*
 * Offers a list of destination dongles and a copy command whose parameter is the selected items.
 * Running the command with a non-empty selection stores a snapshot of that selection and raises
 * RequestPerformCopy. A listener then calls CreateCopySecurityKeysProgressViewModel with the
 * passwords to build the object that performs the copy, so that call must come after the command
 * has run.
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
    public sealed class CopySecurityKeysViewModel : ViewModel
    {
        private ICommand copyCommand;
        private Dispatcher dispatcher;
        private ObservableCollection<LicenseViewModel> destinationDongles;
        private IList<LicenseViewModel> chosenDongles;
        private ILicense sourceDongle;
        public EventHandler RequestPerformCopy;

        public CopySecurityKeysViewModel(Dispatcher dispatcher, ILicense sourceDongle, IList<LicenseViewModel> destinationDongles)
        {
            this.dispatcher = dispatcher;
            this.sourceDongle = sourceDongle;
            // The constructor copies the given items, so later changes to the caller's list do not
            // show here.
            this.destinationDongles = new ObservableCollection<LicenseViewModel>(destinationDongles);
        }

        /// <summary>
        /// Uses chosenDongles, which stays null until OnCopy has run with a non-empty selection.
        /// </summary>
        public CopySecurityKeysProgressViewModel CreateCopySecurityKeysProgressViewModel(SecurityKeysPasswordsViewModel passwords)
        {
            return new CopySecurityKeysProgressViewModel(dispatcher, sourceDongle, chosenDongles, passwords);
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
                    copyCommand = new RelayCommand(OnCopy, OnCanCopy);
                }
                return copyCommand;
            }
        }

        /// <summary>
        /// Enabled only when the command parameter is an IList with at least one item. A null
        /// parameter or any other type disables it.
        /// </summary>
        private bool OnCanCopy(object obj)
        {
            bool result = false;
            IList chosenDongles = obj as IList;
            if ((chosenDongles != null) && (chosenDongles.Count > 0))
            {
                result = true;
            }

            return result;
        }

        private void OnCopy(object obj)
        {
            IList chosenDongles = obj as IList;
            if ((chosenDongles != null) && (chosenDongles.Count > 0))
            {
                // ToList takes a snapshot, so later selection changes do not alter the copy
                // targets. Cast throws if an item is not a LicenseViewModel.
                this.chosenDongles = chosenDongles.Cast<LicenseViewModel>().ToList();
                RaiseRequestPerformCopy();
            }
        }

        private void RaiseRequestPerformCopy()
        {
            if (RequestPerformCopy != null)
            {
                RequestPerformCopy(this, EventArgs.Empty);
            }
        }
    }
}
