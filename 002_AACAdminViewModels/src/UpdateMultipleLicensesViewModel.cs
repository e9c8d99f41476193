/*
 * Lets the user choose licenses from UpdatableLicenses. UpdateCommand snapshots the selection and
 * raises RequestPerformUpdate, and a handler can then call
 * CreateUpdateMultipleLicensesProgressViewModel to get a progress view model over the chosen
 * licenses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Threading;

namespace AACAdmin.ViewModels
{
    public sealed class UpdateMultipleLicensesViewModel : ViewModel
    {
        private Dispatcher dispatcher;
        private IList<LicenseViewModel> updatableLicenses;
        private ICommand updateCommand;

        public event EventHandler RequestPerformUpdate;

        public UpdateMultipleLicensesViewModel(Dispatcher dispatcher, IList<LicenseViewModel> updatableLicenses)
        {
            this.dispatcher = dispatcher;
            this.updatableLicenses = updatableLicenses;
        }

        /// <summary>
        /// Uses ChosenLicenses, which stays null until OnUpdate has run with a non-empty selection.
        /// </summary>
        public UpdateMultipleLicensesProgressViewModel CreateUpdateMultipleLicensesProgressViewModel()
        {
            return new UpdateMultipleLicensesProgressViewModel(this.dispatcher, ChosenLicenses);
        }

        private IList<LicenseViewModel> ChosenLicenses
        {
            get;
            set;
        }

        /// <summary>
        /// The command parameter is expected to be an IList of selected items. Any other type, null
        /// or an empty list disables the command.
        /// </summary>
        private bool OnCanUpdate(object obj)
        {
            IList selected = obj as IList;

            return selected != null && selected.Count > 0;
        }

        private void OnUpdate(object obj)
        {

            IList selected = obj as IList;

            if (selected != null && selected.Count > 0)
            {
                // A fresh copy is taken so that later changes to the selection do not alter the
                // licenses passed on. Each item is cast to LicenseViewModel, so an item of another
                // type throws.
                ChosenLicenses = new List<LicenseViewModel>();

                foreach (LicenseViewModel item in selected)
                {
                    ChosenLicenses.Add(item);
                }
                this.RaiseRequestPerformUpdate();
            }
        }

        private void RaiseRequestPerformUpdate()
        {
            if (this.RequestPerformUpdate != null)
            {
                this.RequestPerformUpdate(this, EventArgs.Empty);
            }
        }

        public IList<LicenseViewModel> UpdatableLicenses
        {
            get
            {
                return this.updatableLicenses;
            }
        }

        public ICommand UpdateCommand
        {
            get
            {
                if (this.updateCommand == null)
                {
                    this.updateCommand = new RelayCommand(this.OnUpdate, this.OnCanUpdate);
                }
                return this.updateCommand;
            }
        }
    }
}
