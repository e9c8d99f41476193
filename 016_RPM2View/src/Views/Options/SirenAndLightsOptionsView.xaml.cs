/*
 * Code-behind for the siren and lights options screen. It shows or hides columns and rows of a
 * custom grid according to flags on the view model, and it takes the grid down when the view model
 * deactivates. On load it locates the view model and subscribes to its deactivation, hide and
 * radio-change events. It then sets column visibility and the row visibility that matches
 * IsXLMobileSelected. The same column and row routines run again whenever the matching event
 * fires, and Closing detaches the grid and data context, logging any exception instead of
 * rethrowing it.
 */
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_View.CustomControl;
using RPM2_ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace RPM2_View.Views.Options
{
    /// <summary>
    /// Interaction logic for SirenAndLightsOptionsView.xaml
    /// </summary>
    public partial class SirenAndLightsOptionsView : UserControl
    {
        #region Private Members
        /// <summary>
        /// Located again on every Loaded and replaced by the event sender in Closing;
        /// SetFunctionColumnVisibilty reads its flags.
        /// </summary>
        private SirenAndLightsOptionsViewModel viewModel;
        /// <summary>
        /// Located only on the first Loaded; it drives the row logic and the RadioChanged
        /// subscription.
        /// </summary>
        private SirenAndLightsOptionsViewModel _model;
        #endregion
        #region Constructor
        public SirenAndLightsOptionsView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(SirenAndLightsOptionsView_Loaded);
            // Field 0 stays hidden for the life of the view, since SetFunctionColumnVisibilty only
            // toggles fields 1 to 3.
            SirenAndLightsGrid.FieldCollection[0].Visibility = Visibility.Hidden;
            SirenAndLightsGrid.ToolBarBorder.Visibility = Visibility.Hidden;
        }
        #endregion

        /// <summary>
        /// Event for when the list gets set to visible
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SirenAndLightsOptionsView_HideEvent(object sender, EventArgs e)
        {
            // Re-reads the view model flags each time HideEvent is raised, so the column choice
            // follows later changes.
            SetFunctionColumnVisibilty();
        }

        /// <summary>
        /// This event is raised when the view is loaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SirenAndLightsOptionsView_Loaded(object sender, RoutedEventArgs e)
        {
            if (_model == null)
                _model = (SirenAndLightsOptionsViewModel)ViewModelLocator.LocateForView(this);
            viewModel = (SirenAndLightsOptionsViewModel)ViewModelLocator.LocateForView(this);
            viewModel.AttemptingDeactivation += new EventHandler<DeactivationEventArgs>(Closing);
            this.viewModel.HideEvent+=new EventHandler(SirenAndLightsOptionsView_HideEvent);
            RPMFocusManager.SetFocus();
            SetFunctionColumnVisibilty();
            // This only sets the rows for the selection at load time; later changes arrive through
            // RadioChanged.
            if (_model.IsXLMobileSelected )
            {
                HideWailForMobile();
            }
            else
            {
                DisplayWailForPortable();
            }
            _model.RadioChanged += new SirenScreenUpdateDelegate(_model_RadioChanged);
        }
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.Space))
            {
                // Marking the preview event handled stops Space from reaching the control, so no
                // space character is entered.
                e.Handled = true;
            }
        }
        void _model_RadioChanged(bool _isXLMobile)
        {
           if (_isXLMobile)
           {
               HideWailForMobile();
           }
           else
           {
               DisplayWailForPortable();
           }
        }
        void HideWailForMobile()
        {
            // The null check and the Count check make this a no-op before the first load or when
            // the grid has no records.
            if (_model != null)
            {
                if (SirenAndLightsGrid.RPMGenericGrid.Records.Count > 0)
                {
                    for (int i = 0; i < this.SirenAndLightsGrid.RPMGenericGrid.Records.Count; i++)
                    {
                        // Example: with 5 records, indexes 0 and 1 become Hidden and 2 to 4
                        // Visible; with a single record only index 0 is hidden. Hidden rows still
                        // keep their layout space.
                        if (i.Equals(0) || i.Equals(1))
                        {
                            SirenAndLightsGrid.RPMGenericGrid.Records[i].Visibility = Visibility.Hidden;

                        }
                        else
                        {
                            SirenAndLightsGrid.RPMGenericGrid.Records[i].Visibility = Visibility.Visible;
                        }
                    }
                }
            }
        }
        void DisplayWailForPortable()
        {
            if (_model != null)
            {
                if (SirenAndLightsGrid.RPMGenericGrid.Records.Count > 0)
                {
                    for (int i = 0; i < this.SirenAndLightsGrid.RPMGenericGrid.Records.Count; i++)
                    {
                        // Shows every record, which undoes the two rows hidden by
                        // HideWailForMobile.
                        SirenAndLightsGrid.RPMGenericGrid.Records[i].Visibility = Visibility.Visible;
                    }
                }
            }

        }
        /// <summary>
        /// Function to hide function if controller is not enabled for it
        /// </summary>
        void SetFunctionColumnVisibilty()
        {
            // Exactly one of fields 1, 2 and 3 ends up visible. IsFunctionEnableforEdit is checked
            // first, so it wins when both flags are true.
            if (viewModel.IsFunctionEnableforEdit)
            {
                SirenAndLightsGrid.FieldCollection[1].Visibility = Visibility.Hidden;
                SirenAndLightsGrid.FieldCollection[2].Visibility = Visibility.Visible;
                SirenAndLightsGrid.FieldCollection[3].Visibility = Visibility.Hidden;
            }
            else if (viewModel.IsFunctionEnableforEditCH721)
            {
                SirenAndLightsGrid.FieldCollection[1].Visibility = Visibility.Visible;
                SirenAndLightsGrid.FieldCollection[2].Visibility = Visibility.Hidden;
                SirenAndLightsGrid.FieldCollection[3].Visibility = Visibility.Hidden;
            }
            else
            {
                SirenAndLightsGrid.FieldCollection[1].Visibility = Visibility.Hidden;
                SirenAndLightsGrid.FieldCollection[2].Visibility = Visibility.Hidden;
                SirenAndLightsGrid.FieldCollection[3].Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Event to close the window
        /// </summary>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                // The sender replaces the stored reference, so the unsubscribe and deactivation
                // act on the instance that raised the event.
                viewModel = (SirenAndLightsOptionsViewModel)sender;
                // A new delegate for the same method and target compares equal, so this removes
                // the subscription added in Loaded.
                viewModel.AttemptingDeactivation -= new EventHandler<DeactivationEventArgs>(Closing);
                viewModel.ViewModelDeactivate();
                this.SirenAndLightsGrid.DataSource = null;
                // The Contains check means the name is only unregistered and the grid only removed
                // while the grid is still a child of the panel.
                if (grdSirenAndLightsOPtions.Children.Contains(SirenAndLightsGrid))
                {
                    grdSirenAndLightsOPtions.UnregisterName("SirenAndLightsGrid");
                    grdSirenAndLightsOPtions.Children.Remove(SirenAndLightsGrid);
                }
                this.DataContext = null;
            }
            catch (Exception exp)
            {
                // Any teardown failure is logged with its message and stack trace and is not
                // rethrown.
                Logger.Error(Logger.ScreenType.ErrorLogger, "Siren and Light Options View", exp.Message.ToString(), exp.StackTrace.ToString());
            }
        }
        
    }
}
