/*
 * Shows the error and warning grid, filters it by the radio type picked in the combo box, keeps
 * the view model's ErrorCount text in step with the rows, and styles or blinks the docked pane's
 * tab while errors exist. The constructor wires the combo, record and view-change events. The
 * first Loaded resolves the view model, parent ContentPane, tab item, style and animation, and
 * later Loaded calls only refresh the tab. Record changes and combo selection run through
 * VerifyHasErrorFlag, then BlinkStatusPane, then BlinkStatusTab. Every new instance overwrites the
 * static grid field that the static Save and Print use.
 */
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.DockManager;
using Infragistics.Windows.Reporting;
using Microsoft.Win32;
using RPM2_Utilities;
using RPM2_View.Helper;
using RPM2_ViewModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Infragistics.Windows.Helpers;
using System.Collections.Specialized;
using VoiceAnnunciationUtilities;
using Caliburn.Micro;

namespace RPM2_View.Views.ErrorPanel
{
    /// <summary>
    /// Interaction logic for ErrorsPanel.xaml
    /// </summary>
    public partial class ErrorsPanelView : UserControl
    {
        static Infragistics.Windows.Reporting.EmbeddedVisualReportSection section;
        /// <summary>
        /// Static, so it holds the grid of the last constructed view, and Save and Print act on
        /// that grid.
        /// </summary>
        static XamDataGrid xDataGrid;
        /// <summary>
        /// Set from Parent on first load and reset to the sender on every ExecutedCommand;
        /// BlinkStatusPane does nothing while it is null.
        /// </summary>
        Infragistics.Windows.DockManager.ContentPane errorPane;
        Infragistics.Windows.DockManager.PaneTabItem errorPaneTab;

        //Added to highlight status dockpane tab 
        Style blinkErrorStyle;

        /// <summary>
        /// Built on the first Loaded, so it and blinkErrorStyle are null until then.
        /// </summary>
        DoubleAnimation blinkAnimation;
        /// <summary>
        /// hasError is recomputed by VerifyHasErrorFlag; callErrorCount decides whether that method
        /// may write ErrorCount.
        /// </summary>
        Boolean hasError = false, callErrorCount = false;

        /// <summary>
        /// Null until the first Loaded, which uses the null value to tell a first load from a later
        /// one.
        /// </summary>
        ErrorsPanelViewModel model;

        /// <summary>
        /// Used only to turn the combo's selected text into a radio id for the filter condition.
        /// </summary>
        AddRadioTypesAndBandSplitsViewModel appRef;

        #region Constructor
        /// <summary>
        /// Constructor for ErrorPanelView
        /// </summary>
        public ErrorsPanelView()
        {
            this.InitializeComponent();

            appRef = new AddRadioTypesAndBandSplitsViewModel();

            RadioTypeCombo.SelectionChanged += new SelectionChangedEventHandler(RadioTypeCombo_SelectionChanged);
            // Adding or removing grid records recomputes the error flag and tab state.
            xamDataGrid1.Records.CollectionChanged += new NotifyCollectionChangedEventHandler(Records_CollectionChanged);
            xamDataGrid1.RecordsInViewChanged += new EventHandler<RecordsInViewChangedEventArgs>(xamDataGrid1_RecordsInViewChanged);
            this.Loaded += ErrorsPanelView_Loaded;

            // Gives the combo a default selection once its items change and nothing is selected.
            RadioTypeCombo.Items.CurrentChanged += new EventHandler(Items_CurrentChanged);


            section = new Infragistics.Windows.Reporting.EmbeddedVisualReportSection(xamDataGrid1);
            // Each new view replaces the grid that the static Save and Print use.
            xDataGrid = xamDataGrid1;
        }
        #endregion
               

        #region Error Panel view
        /// <summary>
        /// view function for highlighting the blink for errors and warnings in error panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCommandExecuted(object sender, Infragistics.Windows.Controls.Events.ExecutedCommandEventArgs e)
        {
            // The cast throws InvalidCastException if the sender is not a ContentPane.
            errorPane = (Infragistics.Windows.DockManager.ContentPane)sender;
            // Uses the blinking style whenever a command leaves the pane unpinned, without
            // checking hasError.
            if (!errorPane.IsPinned)
            {
                BlinkStatusTab(blinkErrorStyle, blinkAnimation);
            }

        }

        /// <summary>
        /// BlinkStatusTabForStatusBar
        /// </summary>
        /// <param name="style"></param>
        /// <param name="blinkAnimation"></param>
        private void BlinkStatusTab(Style style, DoubleAnimation blinkAnimation)
        {
            // The tab control is found only when the parent pane's logical parent is a TabControl;
            // otherwise the tab item cached earlier is reused.
            var tabControl = LogicalTreeHelper.GetParent(this.Parent as ContentPane) as System.Windows.Controls.TabControl;

            if (tabControl != null)
            {
                errorPaneTab = tabControl.ItemContainerGenerator.ContainerFromItem(this.Parent as ContentPane) as PaneTabItem;
            }

            if (errorPaneTab != null)
            {
                // A null style clears the highlight, and a null animation removes any running
                // Opacity animation, so BlinkStatusTab(null, null) returns the tab to normal.
                errorPaneTab.Style = style;
                errorPaneTab.BeginAnimation(UIElement.OpacityProperty, blinkAnimation);
            }
        }

        /// <summary>
        /// blinkstatus pane if it is not pinned
        /// </summary>
        void BlinkStatusPane()
        {
            // Unpinned with errors blinks unless the model is marked pinned, in which case only
            // the style is set. Pinned marks the model and sets the style only if there are
            // errors. Without errors the tab is cleared, and with no pane nothing happens.
            if (errorPane != null && !errorPane.IsPinned)
            {
                if (hasError)
                {
                    if (!model.ErrorPannelIsPinned)//Added to blink only when it is not pinned
                        //Blink called only when warning is shown and errorPanel is not pinned.
                        BlinkStatusTab(blinkErrorStyle, blinkAnimation);
                    else
                        BlinkStatusTab(blinkErrorStyle, null);
                }
                else
                    BlinkStatusTab(null, null);
            }
            else if (errorPane != null && errorPane.IsPinned)//Added to indicate that the this panel is pinned
            {
                // Stays true until VerifyHasErrorFlag finds errors and sets it back to false.
                model.ErrorPannelIsPinned = true;
                if (hasError)
                    BlinkStatusTab(blinkErrorStyle, null);
                else
                    BlinkStatusTab(null, null);
            }
        }

        /// <summary>
        /// To set the layout age view for ErrorPanel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ErrorsPanelView_Loaded(object sender, RoutedEventArgs e)
        {
            // Focuses the grid only when no cell is active, so an active cell keeps its focus.
            if (xamDataGrid1 != null && xamDataGrid1.ActiveCell == null)
            {
                xamDataGrid1.Focus();
            }
            if (model == null)
            {
                model = (ErrorsPanelViewModel)ViewModelLocator.LocateForView(this);

                // Assumes the view is hosted directly in a ContentPane; any other parent makes
                // this cast throw.
                errorPane = (Infragistics.Windows.DockManager.ContentPane)this.Parent;
                errorPane.ExecutedCommand += new EventHandler<Infragistics.Windows.Controls.Events.ExecutedCommandEventArgs>(OnCommandExecuted);
                var tabControl = LogicalTreeHelper.GetParent(errorPane) as System.Windows.Controls.TabControl;

                if (tabControl != null)
                {
                    errorPaneTab = tabControl.ItemContainerGenerator.ContainerFromItem(errorPane) as PaneTabItem;
                }

                blinkErrorStyle = (Style)FindResource("BlinkErrorStyle");
                // Fades the tab's opacity from 1 to 0.3 and back without end. FillBehavior.Stop
                // drops the animated value once the animation is removed.
                blinkAnimation = new DoubleAnimation
                {
                    FillBehavior = FillBehavior.Stop,
                    From = 1,
                    To = 0.3,
                    AutoReverse = true,
                    RepeatBehavior = RepeatBehavior.Forever,

                };

                blinkAnimation.Completed += (s, a) =>
                {
                    // Reads errorPaneTab when the handler runs, so it resets whatever tab is
                    // cached at that moment.
                    errorPaneTab.Opacity = 1.0;// Line Added to stop the animation on completion
                };
            }
            else
            {
                BlinkStatusPane();
            }
        }
        #endregion

        #region Filter the record based on the Filter Coode selected
        /// <summary>
        /// SelectionChanged event for Filter by radio type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RadioTypeCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Filtering runs first, but VerifyHasErrorFlag counts the model's list and may then
            // overwrite the ErrorCount that the filter set.
            FilterTheRecord();
            VerifyHasErrorFlag();
        }

        /// <summary>
        /// Function to filter the records
        /// </summary>
        void FilterTheRecord()
        {
            // Resolves the view model through the locator instead of the model field, so this
            // works even before the first Loaded.
            ErrorsPanelViewModel Model = ViewModelLocator.LocateForView(this) as ErrorsPanelViewModel;
            Model.ValidateRadio();
            // Only one filter is active at a time, and it is always applied to the first field
            // layout.
            xamDataGrid1.FieldLayouts[0].RecordFilters.Clear();
            // Index 0 keeps every record whose RadioConnType is not the empty string; any other
            // selection keeps records whose SupportedRadioTypes flags cover the chosen radio.
            if (RadioTypeCombo.SelectedIndex == 0)
            {
                RecordFilter recordFilter = new RecordFilter();
                recordFilter.FieldName = "RadioConnType";
                recordFilter.Conditions.Add(new ComparisonCondition(ComparisonOperator.NotEquals, string.Empty));
                xamDataGrid1.FieldLayouts[0].RecordFilters.Add(recordFilter);
            }
            else
            {
                if (RadioTypeCombo.SelectedItem != null)
                {
                    RecordFilter recordFilter = new RecordFilter();
                    recordFilter.FieldName = "SupportedRadioTypes";
                    // The selected item's text is what GetRadioId uses to find the id.
                    int radioId = appRef.GetRadioId(RadioTypeCombo.SelectedItem.ToString());
                    recordFilter.Conditions.Add(new RadioComparisonForErrorGrid(radioId));
                    xamDataGrid1.FieldLayouts[0].RecordFilters.Add(recordFilter);
                }
            }

            // Counted after the new filter is in place, so the number shown matches the visible
            // rows.
            Model.ErrorCount = (xamDataGrid1.RecordManager.GetFilteredInDataRecords().Count()).ToString();
        }

        /// <summary>
        /// To recalculate the ErrorCount after grid refresh
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void xamDataGrid1_RecordsInViewChanged(object sender, RecordsInViewChangedEventArgs e)
        {
            ErrorsPanelViewModel Model = ViewModelLocator.LocateForView(this) as ErrorsPanelViewModel;
            Model.ErrorCount = (xamDataGrid1.RecordManager.GetFilteredInDataRecords().Count()).ToString();
        }

        /// <summary>
        /// This function is use for to set the defalut selected index of Combo box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Items_CurrentChanged(object sender, EventArgs e)
        {
            // Selecting index 0 raises SelectionChanged, which applies the index-0 filter.
            if (RadioTypeCombo.SelectedIndex == -1)
                RadioTypeCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// This will be called when a new message is added on to the aggregator from somewhere else
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            VerifyHasErrorFlag();
        }

        /// <summary>
        /// To display the errors and warnings present in the file based on the Radiotypefilter
        /// </summary>
        void VerifyHasErrorFlag()
        {
            if (model != null)
            {
                int errorCount = 0;

                // Counts entries with a non-empty RadioType that either list the selected radio
                // type or are marked "All"; the grid filter plays no part in this count.
                errorCount = model.ListOfErrors.Where(err => !string.IsNullOrEmpty(err.RadioType) && (err.RadioTypes.Contains(model.SelectedRadioType) || err.RadioType == "All")).ToList().Count;

                if (errorCount > 0)
                {
                    hasError = true;
                    model.ErrorPannelIsPinned = false;
                }
                else
                    hasError = false;
                // ErrorCount is written once and then held until the count drops to 0 or 1. For
                // example, counts 0, 4, 6 write "0" and skip 4 and 6, while a later 1 resets the
                // flag and writes "1".
                if (errorCount == 0 || errorCount == 1)
                    callErrorCount = false;
                if (!callErrorCount)
                {
                    model.ErrorCount = errorCount.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    callErrorCount = true;
                }

            }
            // Runs even when the model is still null; the tab state then depends only on the pane
            // and the last hasError.
            BlinkStatusPane();
        }

        void RecordFilters_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ErrorsPanelViewModel Model = ViewModelLocator.LocateForView(this) as ErrorsPanelViewModel;
            // Recomputes ErrorCount from the records that pass the current grid filter.
            Model.ErrorCount = (xamDataGrid1.RecordManager.GetFilteredInDataRecords().Count()).ToString();
        }

        /// <summary>
        /// Navigates to the corresponding pages on click of the name field.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void NameFieldClick(object sender, MouseButtonEventArgs e)
        {
            // Only the first click of a sequence navigates; the second click of a double-click has
            // ClickCount 2 and is ignored.
            if (e.ClickCount == 1)
            {
                // Returns without navigating when the write-only license check fails.
                if (!AACUtility.Instance.CheckForWriteOnlyLicense())
                    return;
                var dataRecord = xamDataGrid1.ActiveRecord as DataRecord;
                if (dataRecord != null)
                {
                    ErrorsPanelViewModel Model = ViewModelLocator.LocateForView(this) as ErrorsPanelViewModel;
                    if (Model != null)
                    {
                        // The active row's data item must be an ErrorPanelFields, or the cast
                        // throws.
                        object pageModel = Model.OpenClickPage((ErrorPanelFields)dataRecord.DataItem);
                        if (pageModel != null)
                        {
                            UserControl View = null;
                            // Takes the page's view directly when it is a UserControl; when it is
                            // a ContentPane, takes the first UserControl found inside it.
                            if (pageModel is IViewAware)
                            {
                                View = (pageModel as IViewAware).GetView(null) as UserControl;
                                if (View == null)
                                {
                                    var viewFound = CommonFunctionalities.FindVisualChildren<UserControl>((((IViewAware)pageModel).GetView(null) as ContentPane));
                                    foreach (UserControl lChild in viewFound)
                                    {
                                        View = lChild;
                                        break;
                                    }
                                }
                            }
                            // Forces a layout pass on the page that was opened.
                            if (View != null)
                                View.UpdateLayout();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For disabling Del key in Error grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void XamDataGrid1_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                // Marking the key handled stops the grid from deleting records with Delete.
                e.Handled = true;
            }

        }
        #endregion

        /// <summary>
        /// Static function which performs saving functionality to CSV on IEcecutable command calling from model
        /// </summary>
        public static void Save()
        {
            // Cancelling the dialog writes nothing; on OK the static grid is exported to the
            // chosen file.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.DefaultExt = "csv";
            dlg.Filter = "CSV files (*.csv)|*.csv";
            dlg.FilterIndex = 1;
            Nullable<bool> result = dlg.ShowDialog();
            if (result == true)
            {
                Helper.Utilities.GridToCSV(dlg.FileName, xDataGrid, null);
            }
        }


        /// <summary>
        /// Prints the grid of the most recently created view (like Save, it needs one).
        /// </summary>
        public static void Print()
        {
            // Passes the static grid and the text "Errors" to the shared print helper.
            Helper.Utilities.Print(xDataGrid, "Errors");
        }
    }

    /// <summary>
    /// Grid filter condition on a record's SupportedRadioTypes flags. It matches when the flags are
    /// None, when the chosen radio is ID_None, or when every bit of the chosen radio's mask is set.
    /// For example, mask 0100 with flags 0110 gives 0100 and matches, and flags 0010 gives 0000 and
    /// does not.
    /// </summary>
    class RadioComparisonForErrorGrid : ICondition
    {
        public RadioComparisonForErrorGrid(int radioID)
        {
            _radioID = radioID;
        }
        int _radioID;
        public Boolean IsMatch(object value, Infragistics.Windows.Controls.ConditionEvaluationContext context)
        {
            // The cell value must be an ErrorHandlingForRadios value, or the cast throws.
            ErrorHandlingForRadios errorRadios = (ErrorHandlingForRadios)value;

            if (errorRadios == ErrorHandlingForRadios.None || _radioID == (int)Radios.ID_None) // Some error is applied to all Radios
                return true;

            Radios actualRadio = (Radios)_radioID;
            if ((errorRadios & ErrorHandleHelper.SupportedRadioTypes[actualRadio]) == ErrorHandleHelper.SupportedRadioTypes[actualRadio])
            {
                return true;
            }

            return false;
        }

        #region ICloneable Members
        public object Clone()
        {
            // Returns the same instance rather than a copy; its only state is the radio id set in
            // the constructor.
            return this;
        }
        #endregion
    }
}
