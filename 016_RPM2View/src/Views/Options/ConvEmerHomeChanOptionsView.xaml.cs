using System;
using System.Windows.Controls;
using System.Windows.Input;
using RPM2_Utilities;
using RPM2_ViewModel;
using Caliburn.Micro;

namespace RPM2_View.Views.Options
{
    public partial class ConvEmerHomeChanOptionsView
    {
        private bool ispageloaded = false;
        ConvEmerHomeChanOptionsViewModel _convEmerHomeChanOptionsViewModel;

        /// <summary>
        /// This is the constructor of the ConvEmerHomeChanOptionsView Class
        /// </summary>
        public ConvEmerHomeChanOptionsView()
        {
            InitializeComponent();
            Loaded += ConvEmerHomeChanOptionsView_Loaded;
            cmboEDACSEmerGroupHeader.SelectionChanged += (a, d) =>
            {
                // This clears a SelectedValue holding an EDACSGroup that matches no item in the
                // list, so the box does not keep a value it cannot show. The single & evaluates
                // both sides, which is harmless here because neither side has side effects.
                if ((cmboEDACSEmerGroupHeader.SelectedItem == null) & (cmboEDACSEmerGroupHeader.SelectedValue != null)
                    && (cmboEDACSEmerGroupHeader.SelectedValue is EDACSGroup))
                {
                    cmboEDACSEmerGroupHeader.SelectedValue = null;
                }
            };
        }

        /// <summary>
        /// This method is used to load the view when user tries to navigate
        /// the Conventional Emergency Home Channel Options Screen
        /// </summary>
        /// <param name="sender">This contains information about the control that raised the event and it also contains the event data.</param>
        /// <param name="e">e parameter of the RoutedEventArgs type</param>
        void ConvEmerHomeChanOptionsView_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // This throws a NullReferenceException on the next line if the located view model is
            // not this type.
            _convEmerHomeChanOptionsViewModel = ViewModelLocator.LocateForView(this) as ConvEmerHomeChanOptionsViewModel;
            _convEmerHomeChanOptionsViewModel.AttemptingDeactivation += Closing;

            RPMFocusManager.SetFocus();
            ispageloaded = true;
        }

        /// <summary>
        /// This method is used to trap the space key, so the start delay, emergency repeat, GSTAR ID,
        /// AlphaNumeric Troop and AlphaNumeric vehicle ID text boxes could not have space
        /// </summary>
        /// <param name="sender">sender parameter of the object type</param>
        /// <param name="e">e parameter of the KeyEventArgs type</param>

        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

      
        /// <summary>
        /// This method is used to trap the space key pressed event and any key pressed with the shift key
        /// so AlphaNumeric Zone could not have spaces
        /// </summary>
        /// <param name="sender">sender parameter of the object type</param>
        /// <param name="e">e parameter of the KeyEventArgs type</param>
        private void txt_PreviewKeyDownAlphaNumericZone(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }

            // Any Shift combination is blocked, so capital letters and shifted symbols cannot be
            // typed into the Zone field. Text entered by paste is not filtered here.
            if (Keyboard.Modifiers == ModifierKeys.Shift) //Shift + key pressed event trap
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// This method is used to select the IndexChanged event for the Combo Box selection
        /// </summary>
        /// <param name="sender">sender parameter of the object type</param>
        /// <param name="e">e parameter of the SelectionChangedEventArgs type</param>
        private void cmboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes raised while bindings fill the combo box before Loaded are
            // ignored, so the first population cannot trigger a restore.
            if (ispageloaded)
            {
                var combo = e.Source as ComboBox;

                if (_convEmerHomeChanOptionsViewModel == null)
                {
                    // This is a fallback for a selection change that arrives before the locator
                    // result is stored.
                    _convEmerHomeChanOptionsViewModel =
                        cmboEDACSEmerGroupHeader.DataContext as ConvEmerHomeChanOptionsViewModel;
                }

                if (combo != null)
                {
                    if (_convEmerHomeChanOptionsViewModel != null && !_convEmerHomeChanOptionsViewModel.IsEdacsGroupSelectionCanceled)
                    {
                        _convEmerHomeChanOptionsViewModel.IsEdacsGroupSelectionCanceled = false;
                    }
                    else
                    {
                        // The else branch also runs when the view model is null, so this line can
                        // throw a NullReferenceException if DataContext was not a
                        // ConvEmerHomeChanOptionsViewModel.
                        var selectedGroup = _convEmerHomeChanOptionsViewModel.SelectedEdacsGroup;
                        var selectedindex = 0;
                        if (selectedGroup != null)
                        {
                            // IndexOf returns -1 when the stored group is no longer in Items,
                            // which leaves the combo box with no selection.
                            selectedindex = combo.Items.IndexOf(selectedGroup);
                        }

                        // Setting SelectedIndex raises SelectionChanged again and re-enters this
                        // handler; with the cancel flag still set it resolves to the same index,
                        // so the control does not change again.
                        combo.SelectedIndex = selectedindex;
                    }
                }
            }
        }

        /// <summary>
        /// This function is responsible to perform the closing operations when user
        /// tries to navigate to other application screen views.
        /// </summary>
        /// <param name="sender">Caliburn expect the view parameter of the object type</param>
        /// <param name="closing">closing parameter of the DeactivationEventArgs type</param>
        private void Closing(object sender, DeactivationEventArgs closing)
        {
            try
            {
                if (_convEmerHomeChanOptionsViewModel != null)
                {
                    // The handler is detached before deactivating, so a view model that is reused
                    // does not call a discarded view.
                    _convEmerHomeChanOptionsViewModel.AttemptingDeactivation -= Closing;
                    _convEmerHomeChanOptionsViewModel.ViewModelDeactivate();
                }

                // Clearing DataContext releases the bindings to the view model once the screen is
                // left.
                DataContext = null;
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ConvEmerHomeChannelOption, "Conv Emer Home Channel Options View", ex.Message.ToString(), ex.StackTrace.ToString());
            }
        }
    }
}
