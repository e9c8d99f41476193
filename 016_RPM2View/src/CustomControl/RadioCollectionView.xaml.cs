/*
 * Keeps the selection in a grid of radio connections in step with a view model that is located
 * lazily, in both directions. When the grid loads, the view subscribes to the view model's
 * RadioScreenUpdated event. For table lookups it also limits the grid to single selection and
 * selects a lone connection automatically. Selection changes the user makes are copied into
 * SelectedConnections, and each screen update writes that collection back onto the grid rows by
 * matching connection names.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;

using RPM2_Utilities;
using RPM2_ViewModel;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors.Events;
using Infragistics.Windows.Resizing;

namespace RPM2_View.CustomControl
{
    /// <summary>
    /// Interaction logic for RadioCollectionView.xaml
    /// </summary>
    public partial class RadioCollectionView : UserControl
    {
        #region Private Members
        private RadioCollectionViewModel _radioCollectionVM;
        #endregion

        /// <summary>
        /// Finds the view model through ViewModelLocator on first access and caches it; if the
        /// located object is not a RadioCollectionViewModel, the cast yields null and the lookup
        /// runs again on the next access.
        /// </summary>
        private RadioCollectionViewModel RadioCollectionVM
        {
            get
            {
                if (_radioCollectionVM == null)
                {
                    _radioCollectionVM = ViewModelLocator.LocateForView(this) as RadioCollectionViewModel;
                }
                return _radioCollectionVM;
            }
        }

        #region C'Tor
        public RadioCollectionView()
        {
            InitializeComponent();

            grdConnectionList.Loaded += grdConnectionList_Loaded;
        }
        #endregion

        #region Event Methods

        private void grdConnectionList_Loaded(object sender, RoutedEventArgs e)
        {
            RadioCollectionVM.RadioScreenUpdated += RadioCollectionView_RadioScreenUpdated;

            if (RadioCollectionVM.Type == RadioOperationType.RadioTableLookup)
            {
                grdConnectionList.FieldLayoutSettings.SelectionTypeRecord = SelectionType.Single;
                // A table lookup with exactly one connection selects it without user action, and
                // SelectedConnections is set to the ConnectionList instance itself.
                if (RadioCollectionVM.ConnectionList.Any() && RadioCollectionVM.ConnectionList.Count == 1)
                {
                    RadioCollectionVM.SelectedConnections = RadioCollectionVM.ConnectionList;
                    SetSelectedRadio();
                }
            }


        }

        void grdConnectionList_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            XamDataGrid curGrid = (XamDataGrid)sender;
            // Builds a new collection of every selected record on each change, so the view model
            // gets the full current selection rather than only what changed.
            ObservableCollection<RadioConnection> selectedConnectionList = new ObservableCollection<RadioConnection>();
            foreach (DataRecord dr in curGrid.SelectedItems.Records)
            {
                selectedConnectionList.Add((RadioConnection)dr.DataItem);
            }

            RadioCollectionVM.SelectedConnections = selectedConnectionList;
        }

        void RadioCollectionView_RadioScreenUpdated(object sender, EventArgs e)
        {
            SetSelectedRadio();
        }

        private void SetSelectedRadio()
        {
            if (grdConnectionList != null)
            {
                if(grdConnectionList.Records.Any())
                {
                    if (RadioCollectionVM.SelectedConnections != null && RadioCollectionVM.SelectedConnections.Any())
                    {
                        var selected = RadioCollectionVM.SelectedConnections.ToList();
                        // Clears every row first so rows dropped from SelectedConnections lose
                        // their selection. Each selected connection then marks only the first row
                        // with the same ConnectionName, so two rows named "A" leave just the first
                        // selected. A connection with no matching row is skipped.
                        grdConnectionList.Records.ToList().ForEach(a => { a.IsSelected = false; });
                        foreach (RadioConnection radioCollectionView in selected)
                        {
                            foreach (DataRecord row in grdConnectionList.Records)
                            {
                                if (((RadioConnection)row.DataItem).ConnectionName == radioCollectionView.ConnectionName)
                                {
                                    row.IsSelected = true;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A null or empty SelectedConnections clears all grid selection.
                        grdConnectionList.Records.ToList().ForEach(a => { a.IsSelected = false; });
                    }
                }
            }
        }
        #endregion
    }
}
