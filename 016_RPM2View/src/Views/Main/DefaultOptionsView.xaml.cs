/*
 * Manages the list of default radio types with their band splits in the preferences screen, and
 * marks one entry as the default. On the first load, rows are built from three parallel saved
 * settings lists, and the saved default index is restored. On every load, the grid is bound to the
 * view model's collection and the effective band split is recalculated. The default row is tracked
 * by an index in the view model. The index is shown by disabling the button in the third column of
 * that row. Deleting, adding and choosing a default keep this index, the add button state and the
 * parent preferences view model's flags consistent with each other. Several handlers locate the
 * parent view model through the control's Parent element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Caliburn.Micro;
using RPM2_ViewModel;
using System.Collections.Generic;
using RPM2_View.Helper;
using RPM2_Utilities;
using RPM2_ModelHelper;
using System.Collections.ObjectModel;

namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for DefaultOptionsView.xaml
    /// </summary>
    public partial class DefaultOptionsView : UserControl
    {

        #region Private Declaration
        DefaultOptionsViewModel defOpt = null;
        /// <summary>
        /// Set only while btnDefaultRadio_Click has had to scroll the old default row into view,
        /// and cleared again before that method leaves its first branch.
        /// </summary>
        bool _inview;
        #endregion

        #region Constructor

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public DefaultOptionsView()
        {
            try
            {
                InitializeComponent();
                // The row-loading handler is attached in code so that column widths can be applied
                // as soon as the first row is generated.
                grdRadioTypeBandSplitDetails.LoadingRow += new EventHandler<DataGridRowEventArgs>(grdRadioTypeBandSplitDetails_LoadingRow);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Default radio type band split Options Load.
        /// </summary>
        private void DefaultOptionsLoad()
        {
            try
            {
                ObservableCollection<RadioBandSplitDefinitionViewModel> radioBandSplitDefinition = new ObservableCollection<RadioBandSplitDefinitionViewModel>();
                // IsPostBack lives on the view model, so the rows are built from settings only on
                // the first load; later loads keep whatever the user has added or deleted.
                if (!defOpt.IsPostBack)
                {
                    defOpt.IsPostBack = true;
                    // DefaultRadioTypes, DefaultRadioID and DefaultBandSplits are read at the same
                    // index r, so entry r of each list describes the same radio. The loop count is
                    // taken from DefaultRadioTypes alone.
                    for (int r = 0; r < RPM2_View.Properties.Settings.Default.DefaultRadioTypes.Count; r++)
                    {
                        RadioBandSplitDefinitionViewModel radioBandSplit = new RadioBandSplitDefinitionViewModel();
                        radioBandSplit.RadioName = RPM2_View.Properties.Settings.Default.DefaultRadioTypes[r].ToString();
                        // The ID is stored as text in the settings and converted to a 16-bit
                        // integer.
                        radioBandSplit.RadioID = Convert.ToInt16(RPM2_View.Properties.Settings.Default.DefaultRadioID[r].ToString());

                        RadioFrequency frquency = new RadioFrequency(RPM2_View.Properties.Settings.Default.DefaultBandSplits[r].ToString());
                        // Only the two listed XL200 radio IDs have their band split checked by
                        // ValidateXL200BandSplit; every other radio's frequency is added
                        // unchanged.
                        if (radioBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_ASTRO_XL200_V06) || radioBandSplit.RadioID == Convert.ToInt32(Radios.RADIO_ASTRO_XL200_PLUS))
                        {
                            ViewModelUtilities.ValidateXL200BandSplit(frquency);
                        }
                        radioBandSplit.RadioFrequencyList.Add(frquency);
                        radioBandSplitDefinition.Add(radioBandSplit);
                    }
                    defOpt.DefaultSelectedRadioTypesBandSplits = radioBandSplitDefinition;
                    grdRadioTypeBandSplitDetails.ItemsSource = defOpt.DefaultSelectedRadioTypesBandSplits;
                    // Restores the saved index of the default row; -1 means no default is set.
                    defOpt._defaultid = RPM2_View.Properties.Settings.Default.defaultEnabledID;
                    LoadDefaultButton();
                }
                else
                {
                    LoadDefaultButton();
                }
                if (defOpt.DefaultSelectedRadioTypesBandSplits.Count > 0)
                {
                    defOpt.HasDefaultRadios = true;
                }
                else
                {
                    defOpt.HasDefaultRadios = false;
                }
                // Rebinding on every load, not only the first, reattaches the grid to the view
                // model's collection after the control is recreated.
                grdRadioTypeBandSplitDetails.ItemsSource = defOpt.DefaultSelectedRadioTypesBandSplits;
                SetCellFormat();
                //Calculate effective band size based on the Radio Types and band splits selected.
                defOpt.CalculateEffectiveBandSplit();
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Loads button based on selected default radio bandsplit.
        /// </summary>
        private void LoadDefaultButton()
        {
            if (defOpt._defaultid > -1)
            {
                DataGridRow row = (DataGridRow)grdRadioTypeBandSplitDetails.ItemContainerGenerator.

                  ContainerFromIndex(defOpt._defaultid);
                // A virtualized DataGrid creates no row container for an off-screen item, so the
                // layout is updated and the item is scrolled into view before the container is
                // requested again.
                if (row == null)
                {
                    grdRadioTypeBandSplitDetails.UpdateLayout();
                    grdRadioTypeBandSplitDetails.ScrollIntoView(grdRadioTypeBandSplitDetails.Items[defOpt._defaultid]);
                    row = (DataGridRow)grdRadioTypeBandSplitDetails.ItemContainerGenerator.
                    ContainerFromIndex(defOpt._defaultid);
                }
                DataGridCellsPresenter presenter = GetVisualChild<System.Windows.Controls.Primitives.DataGridCellsPresenter>(row);
                if (presenter == null)
                {
                    // Scrolling to the third column makes its cell present, so the cell presenter
                    // and the button inside it can be found.
                    grdRadioTypeBandSplitDetails.ScrollIntoView(row, grdRadioTypeBandSplitDetails.Columns[2]);
                    presenter = GetVisualChild<System.Windows.Controls.Primitives.DataGridCellsPresenter>(row);
                }
                DataGridCell cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(2);
                Button btn = GetVisualChild<System.Windows.Controls.Button>(cell);
                if (btn != null)
                {
                    btn.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// DataGrid's loading row event.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Data Grid Row Event Argument</param>
        private void grdRadioTypeBandSplitDetails_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Widths are set when the first row loads, because SetCellFormat only acts once the
            // grid has items.
            if (e.Row.GetIndex() == 0)
            {
                SetCellFormat();
            }
        }

        /// <summary>
        /// Setting data grid cell's width.
        /// </summary>
        private void SetCellFormat()
        {
            // Widths are applied only when the grid has at least one item and at least two
            // columns, and they are set on the first two columns only.
            if (grdRadioTypeBandSplitDetails.Items.Count > 0 && grdRadioTypeBandSplitDetails.Columns.Count >= 2)
            {
                grdRadioTypeBandSplitDetails.Columns[0].Width = 195;
                grdRadioTypeBandSplitDetails.Columns[1].Width = 217;
            }
        }

        /// <summary>
        /// Delete button event.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Routed Ivent Argument </param>
        private void DeleteButtonIcon_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                defOpt.IsAddRadioBtnEnabled = true;
                if (defOpt.DefaultSelectedRadioTypesBandSplits.Count > 0)
                {
                    // The default index is adjusted before removal so it still points at the same
                    // radio afterwards. For example, with the default at 3, deleting row 1 moves
                    // it to 2, deleting row 5 leaves it at 3, and deleting row 3 itself makes row
                    // 0 the default.
                    if (grdRadioTypeBandSplitDetails.SelectedIndex == defOpt._defaultid)
                    {
                        defOpt._defaultid = 0;
                    }
                    else if (grdRadioTypeBandSplitDetails.SelectedIndex < defOpt._defaultid)
                    {
                        defOpt._defaultid--;
                    }
                }
                RadioBandSplitDefinitionViewModel bandSplit = (RadioBandSplitDefinitionViewModel)grdRadioTypeBandSplitDetails.SelectedItem;
                defOpt.DefaultSelectedRadioTypesBandSplits.Remove(bandSplit);
                // An empty list leaves no row to be the default, so the index becomes -1.
                if (defOpt.DefaultSelectedRadioTypesBandSplits.Count == 0)
                {
                    defOpt._defaultid = -1;
                }
                ApplicationPreferencesViewModel defDirViewModel = (ApplicationPreferencesViewModel)ViewModelLocator.LocateForView(Parent);

                if (defOpt.DefaultSelectedRadioTypesBandSplits.Count > 0)
                {
                    defOpt.HasDefaultRadios = true;
                    defOpt.NoRadios = false;
                    defDirViewModel.DefaultDirectoriesAndHasDefaultRad = true;
                }
                else
                {
                    // With no radios left, Scope is set on the parent view model, and both view
                    // models are told that no default radios exist.
                    defDirViewModel.Scope = true;
                    defOpt.HasDefaultRadios = false;
                    defDirViewModel.DefaultDirectoriesAndHasDefaultRad = false;
                    defOpt.NoRadios = true;

                }
                //Calculate effective bandsplit whenever a radiotype bandsplit gets added or removed
                defOpt.CalculateEffectiveBandSplit();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// User Control's loaded event.
        /// </summary>
        /// <param name="sender">Object </param>
        /// <param name="e">Routed Event Argument</param>
        private void DefaultOptions_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                defOpt = (DefaultOptionsViewModel)ViewModelLocator.LocateForView(this);
                DefaultOptionsLoad();
                ApplicationPreferencesViewModel appref = (ApplicationPreferencesViewModel)ViewModelLocator.LocateForView(Parent);
                appref.GetAddedRadiosCount();
                appref.CheckForErrors();
                // Adding is disabled when no band split slots remain. For example, with
                // NoOfBandSplit 4 and DisablebandSplitCount 4, the difference is 0 and the add
                // button is disabled.
                int bandcount = defOpt.DisablebandSplitCount;
                if (defOpt.NoOfBandSplit - bandcount < 1)
                {
                    defOpt.IsAddRadioBtnEnabled = false;
                }
                // When a default exists, its radio name becomes the parent's selected type. The
                // add button state set below replaces the one from the slot check above: false for
                // "radio02" (compared ignoring case) and true for any other name.
                if (defOpt._defaultid >= 0 && defOpt.DefaultSelectedRadioTypesBandSplits.Count > 0)
                {
                    appref.SelectedDefPrefRadioType = defOpt.DefaultSelectedRadioTypesBandSplits[defOpt._defaultid].RadioName;
                    if (!string.IsNullOrEmpty(appref.SelectedDefPrefRadioType) &&appref.SelectedDefPrefRadioType.ToLowerInvariant() == "radio02")
                    {
                        defOpt.IsAddRadioBtnEnabled = false;
                    }
                    else
                    {
                        defOpt.IsAddRadioBtnEnabled = true;
                    }
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Add Radio button click event.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Routed Event Argument</param>
        private void btnAddRadio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ApplicationPreferencesViewModel appref = (ApplicationPreferencesViewModel)ViewModelLocator.LocateForView(Parent);
                DefaultOptionsViewModel defaultOptions = (DefaultOptionsViewModel)ViewModelLocator.LocateForView(this);
                // AddRadioButtonClick reports whether a radio was added; only a successful add
                // updates the band split, the counts and the flags.
                if (appref.AddRadioButtonClick())
                {
                    defaultOptions.CalculateEffectiveBandSplit();
                    appref.GetAddedRadiosCount();
                    // Scrolls to the newly appended last row so it is visible.
                    grdRadioTypeBandSplitDetails.ScrollIntoView(grdRadioTypeBandSplitDetails.Items[grdRadioTypeBandSplitDetails.Items.Count - 1]);
                    int addedCount = defaultOptions.DisablebandSplitCount;
                    // The add button is disabled here only when the remaining slot count is
                    // exactly 0.
                    if (defaultOptions.NoOfBandSplit - addedCount == 0)
                    {
                        defaultOptions.IsAddRadioBtnEnabled = false;
                    }
                    if (defaultOptions.DefaultSelectedRadioTypesBandSplits.Count > 0)
                    {
                        defaultOptions.HasDefaultRadios = true;
                        defaultOptions.NoRadios = false;
                        appref.DefaultDirectoriesAndHasDefaultRad = true;
                    }
                    else
                    {
                        defaultOptions.HasDefaultRadios = false;
                        appref.DefaultDirectoriesAndHasDefaultRad = false;
                        defaultOptions.NoRadios = true;

                    }
                    // A "radio02" selection disables adding and makes the first row the default by
                    // running the default-radio handler with the same sender.
                    if (appref.SelectedDefPrefRadioType.ToLower().Equals("radio02"))
                    {
                        defaultOptions.IsAddRadioBtnEnabled = false;
                        btnDefaultRadio_Click(sender, e);
                    }
                    else
                    {
                        defaultOptions.IsAddRadioBtnEnabled = true;
                    }

                    appref.CheckForErrors();
                }
                else if (defaultOptions.DefaultSelectedRadioTypesBandSplits.Count == 0)
                {
                    // When nothing was added and the list is still empty, the handler calls itself
                    // again, so the add prompt repeats until a radio is added.
                    btnAddRadio_Click(sender, e);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Default Radio button click event.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Routed Event Argument</param>
        private void btnDefaultRadio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ApplicationPreferencesViewModel appref;
                // Row and cell containers are realized in the same way as in LoadDefaultButton,
                // because the old default row may be scrolled out of view.
                if (defOpt._defaultid > -1)
                {
                    DataGridRow row = (DataGridRow)grdRadioTypeBandSplitDetails.ItemContainerGenerator.

                      ContainerFromIndex(defOpt._defaultid);
                    if (row == null)
                    {
                        grdRadioTypeBandSplitDetails.UpdateLayout();
                        grdRadioTypeBandSplitDetails.ScrollIntoView(grdRadioTypeBandSplitDetails.Items[defOpt._defaultid]);
                        row = (DataGridRow)grdRadioTypeBandSplitDetails.ItemContainerGenerator.
                        ContainerFromIndex(defOpt._defaultid);
                        _inview = true;
                    }
                    DataGridCellsPresenter presenter = GetVisualChild<System.Windows.Controls.Primitives.DataGridCellsPresenter>(row);
                    if (presenter == null)
                    {
                        grdRadioTypeBandSplitDetails.ScrollIntoView(row, grdRadioTypeBandSplitDetails.Columns[2]);
                        presenter = GetVisualChild<System.Windows.Controls.Primitives.DataGridCellsPresenter>(row);
                    }
                    if (_inview)
                    {
                        // This extra scroll runs only when the old default row first had to be
                        // brought into view.
                        grdRadioTypeBandSplitDetails.ScrollIntoView(6, grdRadioTypeBandSplitDetails.Columns[2]);
                    }
                    DataGridCell cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(2);
                    Button btn = GetVisualChild<System.Windows.Controls.Button>(cell);
                    if (btn != null)
                    {
                        btn.IsEnabled = true;
                    }
                    _inview = false;
                }
                appref = (ApplicationPreferencesViewModel)ViewModelLocator.LocateForView(Parent);
                // For a "radio02" selection, row 0 always becomes the default, whichever row was
                // clicked.
                if (appref != null && appref.SelectedDefPrefRadioType.ToLowerInvariant().Equals("radio02"))
                {
                    DataGridRow firstrow = (DataGridRow)grdRadioTypeBandSplitDetails.ItemContainerGenerator.ContainerFromIndex(0);
                    DataGridCellsPresenter presenter = GetVisualChild<System.Windows.Controls.Primitives.DataGridCellsPresenter>(firstrow);
                    DataGridCell cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(2);
                    Button btn = GetVisualChild<System.Windows.Controls.Button>(cell);
                    if (btn != null)
                    {
                        btn.IsEnabled = false;
                    }
                    defOpt.SetDefault(0);
                }
                else
                {
                    ((Button)sender).IsEnabled = false;
                    // Otherwise, the clicked button is disabled and the grid's selected row index
                    // becomes the new default.
                    defOpt.SetDefault(grdRadioTypeBandSplitDetails.SelectedIndex);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Helper method to get grid's visual childern
        /// </summary>
        /// <typeparam name="T">Type</typeparam>
        /// <param name="parent">Visual</param>
        /// <returns>Type </returns>
        public static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T child = default(T);

            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    // Searches this child's own subtree before the search moves on to the next
                    // sibling.
                    child = GetVisualChild<T>(v);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }
    }
}
