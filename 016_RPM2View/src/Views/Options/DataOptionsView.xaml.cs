using System.Windows.Controls;
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;

namespace RPM2_View.Views.Options
{
	/// <summary>
	/// Interaction logic for DataOptionsView.xaml
	/// </summary>
	public partial class DataOptionsView : UserControl
	{
		private DataOptionsViewModel _currentScreenViewModel;

		public DataOptionsView()
		{
			InitializeComponent();
			Loaded += DataOptionsView_Loaded;
			//Hide the default fields in DNP3 Routing Grid
			DNP3RoutingGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
			//Hide the default fields in ST Table Grid
			STTableGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
		}

		#region Events

		void DataOptionsView_Loaded(object sender, RoutedEventArgs e)
		{
			// The cast yields null for any other view model type, and the next line would then
			// throw.
			_currentScreenViewModel = ViewModelLocator.LocateForView(this) as DataOptionsViewModel;
			_currentScreenViewModel.AttemptingDeactivation += Closing;
			RPMFocusManager.SetFocus();
		}

		/// <summary>
		/// Do not allow typing spaces
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Only the key press is blocked; pasted text can still contain spaces.
			if (e.Key == Key.Space)
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Closing the DataOptions screen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="closing"></param>
		private void Closing(object sender, DeactivationEventArgs closing)
		{
			// A throw here is logged and swallowed, so deactivation of the view model is never
			// blocked by view cleanup.
			try
			{
				// Unsubcribe from event if we are closing the screen
				if (_currentScreenViewModel != null)
				{
					// Unsubscribing first keeps this handler from running again if the view model
					// is deactivated a second time.
					_currentScreenViewModel.AttemptingDeactivation -= Closing;
					_currentScreenViewModel.ViewModelDeactivate();
				}

				// Clearing the grid source and DataContext drops the view's references to the view
				// model once the screen closes.
				DNP3RoutingGrid.DataSource = null;
				DataContext = null;
			}
			catch (Exception ex)
			{
				Logger.Error(Logger.ScreenType.RPM, "Data Options View", new[] { ex.Message, ex.StackTrace });
			}
		}
		#endregion
	}
}
