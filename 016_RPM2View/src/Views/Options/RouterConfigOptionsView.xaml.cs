using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;

/// <summary>
/// RPM 2 Application
/// Purpose of this source file:  Used for viewing  global router configuration options
/// </summary>

namespace RPM2_View.Views.Options
{
  public partial class RouterConfigOptionsView : UserControl
  {
    #region "Variable Declaration"
    private RouterConfigOptionsViewModel routerConfigVM;
    #endregion "End of Variable Declaration"
    #region "Constructor"

    /// <summary>
    /// Constructor for RouterConfigOptionsView
    /// </summary>
    public RouterConfigOptionsView()
    {
      InitializeComponent();
      Loaded += RouterConfigOptionsView_Loaded;
      // Relies on each grid holding a field at index 0 straight after InitializeComponent.
      RouterForwardingGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
      MacDataGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
    }
    #endregion "End of Constructor"

    #region "Event Handler"

    /// <summary>
    /// Sets the focus and subscribes to the deactivation of the view model
    /// </summary>
    /// <param name="sender">selector object</param>
    /// <param name="e">arguments for loaded changed event</param>
    private void RouterConfigOptionsView_Loaded(object sender, RoutedEventArgs e)
    {
      RPMFocusManager.SetFocus();
      // If the located view model is missing or of another type, no close hook is made, so the
      // grids are never released.
      this.routerConfigVM = ViewModelLocator.LocateForView(this) as RouterConfigOptionsViewModel;
      if (this.routerConfigVM != null)
      {
        this.routerConfigVM.AttemptingDeactivation += Closing;
      }
    }
    #endregion "End of Event Handler"

    #region "Start of Method"

    /// <summary>
    /// Method under PreviewKeyDown event of IP address text boxes.
    /// This blocks the space key in the text box.
    /// </summary>
    /// <param name="sender">object sender parameter.</param>
    /// <param name="e">argument which contains the selected key(button) value.</param>
    void txt_PreviewKeyDown(object sender, KeyEventArgs e)
    {
            if (e.Key == Key.Space)
                e.Handled = true;
        }
    
    /// <summary>
    /// To call View Model Deactivate
    /// </summary>
    /// <param name="sender">Object in which event occurs</param>
    /// <param name="closing">closing event of window</param>
    private void Closing(object sender, DeactivationEventArgs closing)
    {
      try
      {
        if (this.routerConfigVM != null)
        {
          // Unhooking first means this handler runs once per subscription, even if deactivation is
          // attempted again.
          this.routerConfigVM.AttemptingDeactivation -= Closing;
          this.routerConfigVM.ViewModelDeactivate();
        }

        //Delete the data grid objects
        RouterForwardingGrid.DataSource = null;
        // The Contains check limits unregistering and removal to the first close. A later call
        // finds the grid already gone and skips both.
        if (this.RouterForwardingGridStack.Children.Contains(RouterForwardingGrid))
        {
          //this is to avoid "already has a name XX registered"
          this.RouterForwardingGridStack.UnregisterName("RouterForwardingGrid");
          this.RouterForwardingGridStack.Children.Remove(RouterForwardingGrid);
        }
        MacDataGrid.DataSource = null;
        if (this.MacDataGridStack.Children.Contains(MacDataGrid))
        {
          //this is to avoid "already has a name XX registered"
          this.MacDataGridStack.UnregisterName("MacDataGrid");
          this.MacDataGridStack.Children.Remove(MacDataGrid);
        }

        // Cleared last, after both grids have dropped their data sources.
        this.DataContext = null;
      }
      catch (Exception generalException)
      {
        // Any failure is logged and swallowed here, so the steps after the failing line are
        // skipped and the error never reaches the caller.
        Logger.Error(Logger.ScreenType.ViewScreen, "Router Config Options View", new string[] { generalException.Message.ToString(), generalException.StackTrace.ToString() });
      }
    }
    #endregion

  }
}
