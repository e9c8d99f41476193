namespace RPM2_View.CustomControl
{
    using RPM2_Utilities;
    using RPM2_View.Views;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for GenericHeader.xaml
    /// </summary>
    public partial class GenericHeader : UserControl
    {
        /// <summary>
        /// Print Help String dependency property
        /// </summary>
        public static readonly DependencyProperty BtnprintHelpStringProperty =
        DependencyProperty.Register("PrintHelpString", typeof(string), typeof(GenericHeader));

        /// <summary>
        /// Export Help String dependency property
        /// </summary>
        public static readonly DependencyProperty BtnexportHelpStringProperty =
        DependencyProperty.Register("ExportHelpString", typeof(string), typeof(GenericHeader));

        /// <summary>
        /// Selected Navigate Menu Item dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedNavigateMenuItemProperty =
           DependencyProperty.Register("SelectedNavigateMenuItem", typeof(object), typeof(GenericHeader), new UIPropertyMetadata(false));

        /// <summary>
        /// The is detailed grid checked property.
        /// </summary>
        public static readonly DependencyProperty IsDetailedGridCheckedProperty =
            DependencyProperty.Register("IsDetailedGridChecked", typeof(bool), typeof(GenericHeader), new UIPropertyMetadata(false));

        /// <summary>
        /// The is Sys detailed grid checked property.
        /// </summary>
        public static readonly DependencyProperty IsSysDetailedGridCheckedProperty =
            DependencyProperty.Register("IsSysDetailedGridChecked", typeof(bool), typeof(GenericHeader), new UIPropertyMetadata(false));

        /// <summary>
        /// The is list view checked property.
        /// </summary>
        public static readonly DependencyProperty IsListCheckedProperty =
            DependencyProperty.Register("IsListChecked", typeof(bool), typeof(GenericHeader), new UIPropertyMetadata(false));

        /// <summary>
        /// Set Tool Bar Functionality property.
        /// </summary>
        public static readonly DependencyProperty SetToolBarFunctioanalityProperty =
            DependencyProperty.Register("SetToolBarFunctioanality", typeof(List<ViewModelFunctionalityEnum>), typeof(GenericHeader));

        /// <summary>
        /// Set Delete Button visibility
        /// </summary>
        public static readonly DependencyProperty DeleteButtonVisibilityProperty =
            DependencyProperty.Register("DeleteButtonVisibility", typeof(Visibility), typeof(GenericHeader));

        /// <summary>
        /// Set Export Button visibility
        /// </summary>
        public static readonly DependencyProperty ExportButtonVisibilityProperty =
            DependencyProperty.Register("ExportButtonVisibility", typeof(Visibility), typeof(GenericHeader));

        /// <summary>
        /// Set Import Button visibility
        /// </summary>
        public static readonly DependencyProperty ImportButtonVisibilityProperty =
            DependencyProperty.Register("ImportButtonVisibility", typeof(Visibility), typeof(GenericHeader));

        /// <summary>
        /// Set Import Button IsEnabled boolean property
        /// </summary>
        public static readonly DependencyProperty ImportButtonIsEnableProperty =
            DependencyProperty.Register("ImportButtonIsEnable", typeof(bool), typeof(GenericHeader));

        /// <summary>
        /// Set gridToggle Button visibility
        /// </summary>
        public static readonly DependencyProperty gridToggleButtonVisibilityProperty =
            DependencyProperty.Register("gridToggleButtonVisibility", typeof(Visibility), typeof(GenericHeader));

        /// <summary>
        /// Set systemgridToggle Button visibility
        /// </summary>
        public static readonly DependencyProperty SysgridToggleButtonVisibilityProperty =
            DependencyProperty.Register("sysgridToggleButtonVisibility", typeof(Visibility), typeof(GenericHeader));

        /// <summary>
        /// Set LimittedDetiledToggle Button visibility
        /// </summary>
        public static readonly DependencyProperty LimittedDetiledToggleButtonVisibilityProperty =
            DependencyProperty.Register("LimittedDetiledToggleButtonVisibility", typeof(Visibility), typeof(GenericHeader));

        /// <summary>
        /// Set Print Button visibility
        /// </summary>
        public static readonly DependencyProperty PrintButtonVisibilityProperty =
            DependencyProperty.Register("PrintButtonVisibility", typeof(Visibility), typeof(GenericHeader));

        /// <summary>
        /// Set Make Global Button visibility
        /// </summary>
        public static readonly DependencyProperty MakeGlobalButtonVisibilityProperty =
            DependencyProperty.Register("MakeGlobalButtonVisibility", typeof(Visibility), typeof(GenericHeader));

        /// <summary>
        /// Make Global Button IsEnabled boolean property
        /// </summary>
        public static readonly DependencyProperty MakeGlobalButtonEnableProperty =
            DependencyProperty.Register("MakeGlobalButtonEnable", typeof(bool), typeof(GenericHeader));

        /// <summary>
        /// Set Use Global Button visibility
        /// </summary>
        public static readonly DependencyProperty UseGlobalButtonVisibilityProperty =
            DependencyProperty.Register("UseGlobalButtonVisibility", typeof(Visibility), typeof(GenericHeader));

        /// <summary>
        /// Set Make Local Button visibility
        /// </summary>
        public static readonly DependencyProperty MakeLocalButtonVisibilityProperty =
            DependencyProperty.Register("MakeLocalButtonVisibility", typeof(Visibility), typeof(GenericHeader));

        /// <summary>
        /// The Personlization header 1 content property.
        /// </summary>
        public static readonly DependencyProperty Pers1ContentProperty =
            DependencyProperty.Register("Pers1Content", typeof(string), typeof(GenericHeader));

        /// <summary>
        /// The Personlization header 2 content property.
        /// </summary>
        public static readonly DependencyProperty Pers2ContentProperty =
            DependencyProperty.Register("Pers2Content", typeof(string), typeof(GenericHeader));

        /// <summary>
        /// The Personlization header 3 content property.
        /// </summary>
        public static readonly DependencyProperty Pers3ContentProperty =
            DependencyProperty.Register("Pers3Content", typeof(string), typeof(GenericHeader));

        /// <summary>
        /// The Personlization header 4 content property.
        /// </summary>
        public static readonly DependencyProperty Pers4ContentProperty =
            DependencyProperty.Register("Pers4Content", typeof(string), typeof(GenericHeader));

        /// <summary>
        /// Navigation property for the content that will be changed first.
        /// </summary>
        public static readonly DependencyProperty CurrentMenuListProperty =
            DependencyProperty.Register("CurrentMenuList", typeof(ObservableCollection<object>), typeof(GenericHeader));

        /// <summary>
        /// Tool Tip content for make global menu
        /// </summary>
        public static readonly DependencyProperty MakeGlobalBtnHelpProperty =
            DependencyProperty.Register("MakeGlobalBtnHelpString", typeof(string), typeof(GenericHeader));

        /// <summary>
        /// Tool Tip content for use global menu
        /// </summary>
        public static readonly DependencyProperty UseGlobalBtnHelpProperty =
            DependencyProperty.Register("UseGlobalBtnHelpString", typeof(string), typeof(GenericHeader));

        /// <summary>
        /// Tool Tip content for make local menu
        /// </summary>
        public static readonly DependencyProperty MakeLocalBtnHelpProperty =
            DependencyProperty.Register("MakeLocalBtnHelpString", typeof(string), typeof(GenericHeader));

        /// <summary>
        /// Is Global Sets boolean property
        /// </summary>
        public static readonly DependencyProperty IsGlobalSetsProperty =
            DependencyProperty.Register("IsGlobalSets", typeof(bool), typeof(GenericHeader));

        /// <summary>
        /// GenericHeader SetButtonVisibility Property
        /// </summary>
        public static readonly DependencyProperty SetButtonVisibilityProperty =
              DependencyProperty.Register("SetButtonVisibility", typeof(string[]), typeof(GenericHeader));

        /// <summary>
        /// The navigation context menu
        /// </summary>
        private ContextMenu cm;

        /// <summary>
        /// The context search
        /// </summary>
        private TextBox contxsearch;

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericHeader"/> class.
        /// </summary>
        public GenericHeader()
        {
            // Every toolbar button and toggle grid starts collapsed, and the import label starts
            // hidden. The host decides what to show.
            InitializeComponent();
            this.lblImport.Visibility = Visibility.Hidden;
            this.SetToolBarItemHidden();
        }

        /// <summary>
        /// Handles the Loaded event of the Window control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void Window_Loaded(object sender = null, RoutedEventArgs e = null)
        {
          
            // Checking a radio button raises its Checked handler, which writes the setting back,
            // updates the flags and raises the toggle event to the host. WPF raises Checked only
            // when the value changes, so a button that is already checked raises nothing here.
            if (Properties.Settings.Default.ListGridView)
            {
                this.TG4.IsChecked = true;
            }
            else
            {
                this.TG3.IsChecked = true;
            }

            if (Properties.Settings.Default.DetailedGridView)
            {
                this.TG6.IsChecked = true;
            }
            else
            {
                this.TG5.IsChecked = true;
            }

            if (Properties.Settings.Default.SystemsGridView)
            {
                this.TG8.IsChecked = true;
            }
            else
            {
                this.TG7.IsChecked = true;
            }
        }

        /// <summary>
        /// Occurs when personalization first content clicked.
        /// </summary>
        public event RoutedEventHandler pers1ContentClick;

        /// <summary>
        /// Occurs when personalization second content clicked.
        /// </summary>
        public event RoutedEventHandler pers2ContentClick;

        /// <summary>
        /// Occurs when personalization third content clicked.
        /// </summary>
        public event RoutedEventHandler pers3ContentClick;

        /// <summary>
        /// Occurs when personalization fourth content clicked.
        /// </summary>
        public event RoutedEventHandler pers4ContentClick;

        /// <summary>
        /// Occurs when print button clicked
        /// </summary>
        public event RoutedEventHandler PrintClick;

        /// <summary>
        /// Occurs when import button clicked
        /// </summary>
        public event RoutedEventHandler ImportClick;

        /// <summary>
        /// Occurs when export button clicked
        /// </summary>
        public event RoutedEventHandler ExportClick;

        /// <summary>
        /// Occurs when Delete button clicked
        /// </summary>
        public event RoutedEventHandler DeleteClick;

        /// <summary>
        /// Occurs when MakeLocal button clicked
        /// </summary>
        public event RoutedEventHandler MakeLocalClick;

        /// <summary>
        /// Occurs when UseGlobal button clicked
        /// </summary>
        public event RoutedEventHandler UseGlobalClick;

        /// <summary>
        /// Occurs when MakeGlobal button clicked
        /// </summary>
        public event RoutedEventHandler MakeGlobalClick;

        /// <summary>
        /// Occurs when gridToggle is clicked.
        /// </summary>
        public event RoutedEventHandler GridToggleClick;

        /// <summary>
        /// Occurs when systemgridToggle is clicked
        /// </summary>
        public event RoutedEventHandler SystemGridToggleClick;

        /// <summary>
        /// Occurs when limitted toggled button clicked
        /// </summary>
        public event RoutedEventHandler LimittedGridClick;

        /// <summary>
        /// Occurs when the menu item for navigation on any button is clicked.
        /// </summary>
        public event RoutedEventHandler NavigateMenuItemClick;

        /// <summary>
        /// Gets the attachable grid button visibility.
        /// </summary>
        public string[] SetButtonVisibility
        {
            get
            {
                // Read-only in code; the value can only be set through the dependency property,
                // for example from XAML.
                return (string[])this.GetValue(SetButtonVisibilityProperty);
            }
        }

        /// <summary>
        /// Handles the Checked event of the GridToggle control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void GridToggle_Checked(object sender, RoutedEventArgs e)
        {
            // TG3 and TG4 share this handler, so it runs for whichever one became checked. TG3
            // checked means list view is off, and either way the print button ends up disabled.
            if (TG3.IsChecked == true)
            {
                IsListChecked = false;
                Properties.Settings.Default.ListGridView = false;
                btnPrint.IsEnabled = false;
                this.GetHelpString(this.TG3);
            }
            else
            {
                IsListChecked = true;
                Properties.Settings.Default.ListGridView = true;
                btnPrint.IsEnabled = false;
            }

            if (TG4.IsChecked == true)
            {
                this.GetHelpString(this.TG4);
            }

            // The event's sender is the boolean true, not the radio button, so handlers must read
            // the state from IsListChecked.
            if (GridToggleClick != null)
            {
                GridToggleClick(true, e);
            }
        }

        /// <summary>
        /// Handles the Checked event of the SystemGridToggle control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        public void SystemGridToggle_Checked(object sender, RoutedEventArgs e)
        {
            // With global sets, the flags, print state and saved setting are left unchanged, but
            // the host is still notified below.
            if (this.IsGlobalSets == false)
            {
                if (TG7.IsChecked == true)
                {
                    IsSysDetailedGridChecked = false;
                    btnPrint.IsEnabled = true;
                    Properties.Settings.Default.SystemsGridView = false;
                    this.GetHelpString(this.TG7);
                }
                else
                {
                    IsSysDetailedGridChecked = true;
                    btnPrint.IsEnabled = false;
                    Properties.Settings.Default.SystemsGridView = true;
                }

                if (TG8.IsChecked == true)
                {
                    this.GetHelpString(this.TG8);
                }
            }

            // The sender is the boolean true; handlers read IsSysDetailedGridChecked for the
            // state.
            if (SystemGridToggleClick != null)
            {
                SystemGridToggleClick(true, e);
            }
        }

        /// <summary>
        /// IsVisibleChanged event of the toggle grids
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Whenever any toggle grid is shown or hidden, the saved view settings are applied to
            // the radio buttons again, so a grid that comes back shows the stored choice.
            this.Window_Loaded();
        }

        /// <summary>
        /// Handles the Checked event of the GridLimitted control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        public void GridLimitted_Checked(object sender, RoutedEventArgs e)
        {
            // TG5 and TG6 share this handler. TG5 means the limited grid, which enables print. TG6
            // means the detailed grid, which disables it.
            if (TG5.IsChecked == true)
            {
                IsDetailedGridChecked = false;
                btnPrint.IsEnabled = true;
                Properties.Settings.Default.DetailedGridView = false;
                this.GetHelpString(this.TG5);
            }
            else
            {
                IsDetailedGridChecked = true;
                btnPrint.IsEnabled = false;
                Properties.Settings.Default.DetailedGridView = true;
            }

            if (TG6.IsChecked == true)
            {
                GetHelpString(this.TG6);
            }

            // The sender is the boolean true; handlers read IsDetailedGridChecked for the state.
            if (LimittedGridClick != null)
            {
                LimittedGridClick(true, e);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnPrint control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void PrintButClick(object sender, RoutedEventArgs e)
        {
            PrintClick(sender, e);
        }

        /// <summary>
        /// Handles the Click event of the btnImport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ImportButClick(object sender, RoutedEventArgs e)
        {
            // Only the start time is logged for import; the end is not logged here.
            if (CommonFunctionalities.PersTimeLoggingEnable == true)
            {
                Logger.Log(RPMLogType.Info, "Import start time : ", DateTime.Now.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }

            // The import label is shown before the host handles the import. It stays visible until
            // a level button's visibility changes, except for the screen named below.
            this.lblImport.Visibility = Visibility.Visible;
            ImportClick(sender, e);
            // For this screen only, the label is hidden again as soon as the import handlers
            // return.
            if (this.Pers3Content == "Radio TextLink Messages")
            {
                this.lblImport.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnExport Button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ExportButClick(object sender, RoutedEventArgs e)
        {
            if (CommonFunctionalities.PersTimeLoggingEnable == true)
            {
                Logger.Log(RPMLogType.Info, "Export start time : ", DateTime.Now.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }

            // Handlers run synchronously, so the end time logged below covers only the work they
            // do before returning.
            ExportClick(sender, e);
            if (CommonFunctionalities.PersTimeLoggingEnable == true)
            {
                Logger.Log(RPMLogType.Info, "Export end time : ", DateTime.Now.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Handles the Click event of the btnDelete Button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void DeleteButClick(object sender, RoutedEventArgs e)
        {
            DeleteClick(sender, e);
        }

        /// <summary>
        /// Handles the Click event of the btnMakeLocal Button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void MakeLocalButClick(object sender, RoutedEventArgs e)
        {
            MakeLocalClick(sender, e);
        }

        /// <summary>
        /// Handles the Click event of the btnUseGlobal Button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void UseGlobalButClick(object sender, RoutedEventArgs e)
        {
            UseGlobalClick(sender, e);
        }

        /// <summary>
        /// Handles the Click event of the btnMakeGlobal Button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void MakeGlobalButClick(object sender, RoutedEventArgs e)
        {
            MakeGlobalClick(sender, e);
        }

        /// <summary>
        /// Gets or sets the NavigateMenuItem. Navigate Toolbar Button selected menu item for Grid.
        /// </summary>
        public object SelectedNavigateMenuItem
        {
            get { return this.GetValue(SelectedNavigateMenuItemProperty); }
            set { this.SetValue(SelectedNavigateMenuItemProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether it is detailed grid is checked.
        /// </summary>
        public bool IsDetailedGridChecked
        {
            get
            {
                return (bool)this.GetValue(GenericHeader.IsDetailedGridCheckedProperty);
            }

            set
            {
                this.SetValue(GenericHeader.IsDetailedGridCheckedProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the property to get and set print help string
        /// </summary>
         public string PrintHelpString
        {
            get
            {
                return (string)this.GetValue(BtnprintHelpStringProperty);
            }

            set
            {
                this.SetValue(GenericHeader.BtnprintHelpStringProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the property to get and set export help string
        /// </summary>
       public string ExportHelpString
        {
            get
            {
                return (string)this.GetValue(BtnexportHelpStringProperty);
            }

            set
            {
                this.SetValue(GenericHeader.BtnexportHelpStringProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether it is Sys detailed grid is checked.
        /// </summary>
        public bool IsSysDetailedGridChecked
        {
            get
            {
                return (bool)this.GetValue(GenericHeader.IsSysDetailedGridCheckedProperty);
            }

            set
            {
                this.SetValue(GenericHeader.IsSysDetailedGridCheckedProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether it is list view checked.
        /// </summary>
        public bool IsListChecked
        {
            get
            {
                return (bool)this.GetValue(GenericHeader.IsListCheckedProperty);
            }

            set
            {
                this.SetValue(GenericHeader.IsListCheckedProperty, value);
            }
        }

        /// <summary>
        /// Pres the header first level click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void pers1LevelClick(object sender, RoutedEventArgs e)
        {
            if (this.pers1ContentClick != null)
            {
                this.pers1ContentClick(sender, e);
            }
        }

        /// <summary>
        /// Pres the header second level click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void pers2LevelClick(object sender, RoutedEventArgs e)
        {
            if (this.pers2ContentClick != null)
            {
                // The second level is clickable only while a deeper level (l4 or l6) or the import
                // label is showing. Otherwise it is already the current level and the click does
                // nothing.
                if (this.l4.Visibility == Visibility.Visible || this.l6.Visibility == Visibility.Visible || this.lblImport.Visibility == Visibility.Visible)
                {
                    this.pers2ContentClick(sender, e);
                }
            }
        }

        /// <summary>
        /// Pres the header third level click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void pers3LevelClick(object sender, RoutedEventArgs e)
        {
            if (this.pers3ContentClick != null)
            {
                this.pers3ContentClick(sender, e);
            }
        }

        /// <summary>
        /// Pres the header fourth level click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void pers4LevelClick(object sender, RoutedEventArgs e)
        {
            if (this.pers4ContentClick != null)
            {
                this.pers4ContentClick(sender, e);
            }
        }

        /// <summary>
        /// Navigate item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void NavigateItemClick(object sender, RoutedEventArgs e)
        {
            // The menu item's DataContext is the entry from CurrentMenuList. It is stored before
            // the event so handlers can read SelectedNavigateMenuItem.
            this.SelectedNavigateMenuItem = (sender as FrameworkElement).DataContext;
            if (this.NavigateMenuItemClick != null)
            {
                this.NavigateMenuItemClick(sender, e);
            }
        }

        /// <summary>
        /// Handles the Click event of the Navigate3 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void Navigate3Click(object sender, RoutedEventArgs e)
        {
            if (this.IsGlobalSets == true)
            {
                // FindResource returns the one shared menu instance, so the placement target is
                // set again on every click to anchor it to this button.
                var cm = this.FindResource("NavigateContextMenu") as ContextMenu;
                cm.PlacementTarget = sender as Button;
                cm.ItemsSource = CurrentMenuList;
                // The template is applied when the menu opens, so the search box can only be found
                // after IsOpen is set.
                cm.IsOpen = true;
                (cm.Template.FindName("searchTxt", cm) as TextBox).Clear();
                (cm.Template.FindName("searchTxt", cm) as TextBox).Focus();
            }
        }       

        /// <summary>
        /// Handles the Click event of the Navigate4 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void Navigate4Click(object sender, RoutedEventArgs e)
        {
            // The shared menu is cached and its placement target is set only on the first click,
            // so it stays anchored to the first button that opened it.
            if (this.cm == null)
            {
                this.cm = this.FindResource("NavigateContextMenu") as ContextMenu;
                this.cm.PlacementTarget = sender as Button;
            }

            // Assigning the full list again clears any filter left by an earlier search.
            this.cm.ItemsSource = this.CurrentMenuList;
            // Opening the menu before the search box lookup is required because the template is
            // built on open.
            this.cm.IsOpen = true;
            // On the first open the search box is only cached and is neither cleared nor focused.
            // Later opens clear the old text and focus it.
            if (this.contxsearch == null)
            {
                this.contxsearch = cm.Template.FindName("searchTxt", cm) as TextBox;
            }
            else
            {
                this.contxsearch.Clear();
                this.contxsearch.Focus();
            }
        }

        private void OnSearchTxtPreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // The same shared menu instance as above is used.
            ContextMenu menu = this.FindResource("NavigateContextMenu") as ContextMenu;
            {
                // While focus stays inside the menu, for example moving to an item, the focus
                // change is cancelled so typing still goes to the search box.
                if (menu.IsKeyboardFocusWithin == true)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the searchTxt control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void MenuSearchTxtChanged(object sender, RoutedEventArgs e)
        {
            var searchText = (sender as TextBox).Text.ToUpper();
            var cm = this.FindResource("NavigateContextMenu") as ContextMenu;
            if (CurrentMenuList != null)
            {
                // Each item's Name property is read by reflection, so items of any type can be
                // listed. The search text is upper-cased and matched with Contains, so an empty
                // box keeps every item and the result is a lazy query over CurrentMenuList.
                cm.ItemsSource = CurrentMenuList.Where(a => a.GetType().GetProperty("Name").GetValue(a).ToString().ToUpper().Contains(searchText));
            }
        }

       /// <summary>
       /// Gets or sets the ToolBarFunctionality
       /// </summary>
       [CLSCompliant(false)]
       public List<ViewModelFunctionalityEnum> SetToolBarFunctioanality
        {
            get
            {
                return (List<ViewModelFunctionalityEnum>)this.GetValue(SetToolBarFunctioanalityProperty);
            }

            set
            {
                this.SetValue(SetToolBarFunctioanalityProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the DeleteButtonVisibility.
        /// </summary>
        public Visibility DeleteButtonVisibility
        {
            get { return (Visibility)this.GetValue(DeleteButtonVisibilityProperty); }
            set { this.SetValue(DeleteButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ExportButtonVisibility.
        /// </summary>
        public Visibility ExportButtonVisibility
        {
            get { return (Visibility)this.GetValue(ExportButtonVisibilityProperty); }
            set { this.SetValue(ExportButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ImportButtonVisibility.
        /// </summary>
        public Visibility ImportButtonVisibility
        {
            get { return (Visibility)this.GetValue(ImportButtonVisibilityProperty); }
            set { this.SetValue(ImportButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ImportButtonIsEnable.
        /// </summary>
        public bool ImportButtonIsEnable
        {
            get { return (bool)this.GetValue(ImportButtonIsEnableProperty); }
            set { this.SetValue(ImportButtonIsEnableProperty, value); }
        }

        /// <summary>
        /// Gets or sets the gridToggleButtonVisibility.
        /// </summary>
        public Visibility gridToggleButtonVisibility
        {
            get { return (Visibility)this.GetValue(gridToggleButtonVisibilityProperty); }
            set { this.SetValue(gridToggleButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the SysgridToggleButtonVisibility.
        /// </summary>
        public Visibility sysgridToggleButtonVisibility
        {
            get { return (Visibility)this.GetValue(SysgridToggleButtonVisibilityProperty); }
            set { this.SetValue(SysgridToggleButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the LimittedDetiledToggleButtonVisibility.
        /// </summary>
        public Visibility LimittedDetiledToggleButtonVisibility
        {
            get { return (Visibility)this.GetValue(LimittedDetiledToggleButtonVisibilityProperty); }
            set { this.SetValue(LimittedDetiledToggleButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the PrintButtonVisibility.
        /// </summary>
        public Visibility PrintButtonVisibility
        {
            get { return (Visibility)this.GetValue(PrintButtonVisibilityProperty); }
            set { this.SetValue(PrintButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the MakeGlobalButtonVisibility.
        /// </summary>
        public Visibility MakeGlobalButtonVisibility
        {
            get { return (Visibility)this.GetValue(MakeGlobalButtonVisibilityProperty); }
            set { this.SetValue(MakeGlobalButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the MakeGlobalButtonEnable.
        /// </summary>
        public bool MakeGlobalButtonEnable
        {
            get { return (bool)this.GetValue(MakeGlobalButtonEnableProperty); }
            set { this.SetValue(MakeGlobalButtonEnableProperty, value); }
        }

        /// <summary>
        /// Gets or sets the UseGlobalButtonVisibility.
        /// </summary>
        public Visibility UseGlobalButtonVisibility
        {
            get { return (Visibility)this.GetValue(UseGlobalButtonVisibilityProperty); }
            set { this.SetValue(UseGlobalButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the MakeLocalButtonVisibility.
        /// </summary>
        public Visibility MakeLocalButtonVisibility
        {
            get { return (Visibility)this.GetValue(MakeLocalButtonVisibilityProperty); }
            set { this.SetValue(MakeLocalButtonVisibilityProperty, value); }
        }

        #region Pers1

        /// <summary>
        /// Gets or sets the Pers1Content.
        /// </summary>
        public String Pers1Content
        {
            get { return (String)this.GetValue(GenericHeader.Pers1ContentProperty); }
            set { this.SetValue(GenericHeader.Pers1ContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Pers2Content.
        /// </summary>
        public String Pers2Content
        {
            get { return (String)this.GetValue(GenericHeader.Pers2ContentProperty); }
            set { this.SetValue(GenericHeader.Pers2ContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Pers3Content.
        /// </summary>
        public String Pers3Content
        {
            get { return (String)this.GetValue(GenericHeader.Pers3ContentProperty); }
            set { this.SetValue(GenericHeader.Pers3ContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Pers4Content.
        /// </summary>
        public String Pers4Content
        {
            get { return (String)this.GetValue(Pers4ContentProperty); }
            set { this.SetValue(GenericHeader.Pers4ContentProperty, value); }
        }
        #endregion

        #region Navigate

        /// <summary>
        /// Gets or sets the CurrentMenuList.
        /// </summary>
        public ObservableCollection<object> CurrentMenuList
        {
            get { return (ObservableCollection<object>)this.GetValue(CurrentMenuListProperty); }
            set { this.SetValue(CurrentMenuListProperty, value); }
        }
        #endregion

        /// <summary>
        /// Gets or sets the tool tip content of the make global button
        /// </summary>
        public String MakeGlobalBtnHelpString
        {
            get { return (String)this.GetValue(MakeGlobalBtnHelpProperty); }
            set { this.SetValue(MakeGlobalBtnHelpProperty, value); }
        }

        /// <summary>
        /// Gets or sets the tool tip content of the use global button
        /// </summary>
        public String UseGlobalBtnHelpString
        {
            get { return (String)this.GetValue(UseGlobalBtnHelpProperty); }
            set { this.SetValue(UseGlobalBtnHelpProperty, value); }
        }

        /// <summary>
        /// Gets or sets the tool tip content of the make local button
        /// </summary>
        public String MakeLocalBtnHelpString
        {
            get { return (String)this.GetValue(MakeLocalBtnHelpProperty); }
            set { this.SetValue(MakeLocalBtnHelpProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IsGlobalSets.
        /// </summary>
        public bool IsGlobalSets
        {
            get { return (bool)this.GetValue(IsGlobalSetsProperty); }
            set { this.SetValue(IsGlobalSetsProperty, value); }
        }

        /// <summary>
        /// Occurs when Pres1 button get changed
        /// </summary>
        public event RoutedEventHandler l1Changed;

        /// <summary>
        /// Occurs when Pres2 button get changed
        /// </summary>
        public event RoutedEventHandler l2Changed;

        /// <summary>
        /// Occurs when Pres3 button get changed
        /// </summary>
        public event RoutedEventHandler l3Changed;

        /// <summary>
        /// Handles the PropertyChanged event of the Level1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private void Level1(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Raised only when l2 itself is visible. The sender is the text of the level after it
            // (l3), and the event args are null.
            if (this.l1Changed != null && this.l2.Visibility == Visibility.Visible)
            {
                this.l1Changed(this.l3.Content, null);
            }

            // Any change of a level's visibility means the breadcrumb moved, so the import label
            // is hidden.
            this.lblImport.Visibility = Visibility.Hidden;
        }

       /// <summary>
       /// Handles the PropertyChanged event of the Level2 control.
       /// </summary>
       /// <param name="sender">The source of the event.</param>
       /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private void Level2(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Raised only when l4 is visible. The sender is the text of l5, and the event args are
            // null.
            if (this.l2Changed != null && this.l4.Visibility == Visibility.Visible)
            {
                this.l2Changed(this.l5.Content, null);
            }

            this.lblImport.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Handles the PropertyChanged event of the Level3 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private void Level3(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Raised only when l6 is visible. Unlike Level1 and Level2, the sender is l6's own
            // content, and the event args are null.
            if (this.l3Changed != null && this.l6.Visibility == Visibility.Visible)
            {
                this.l3Changed(this.l6.Content, null);
            }

            this.lblImport.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Sets the tool bar item hidden.
        /// </summary>
        private void SetToolBarItemHidden()
        {
            // Collapsed rather than Hidden, so hidden buttons take no space in the right-docked
            // panel.
            this.btnDelete.Visibility = Visibility.Collapsed;
            this.btnExport.Visibility = Visibility.Collapsed;
            this.btnImport.Visibility = Visibility.Collapsed;
            this.btnPrint.Visibility = Visibility.Collapsed;
            this.gridToggle.Visibility = Visibility.Collapsed;
            this.LimittedDetiledToggle.Visibility = Visibility.Collapsed;
            this.systemgridToggle.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Gets the help string.
        /// </summary>
        /// <param name="_objRadioButton">The object of radiobuttons.</param>
        private void GetHelpString(RadioButton _objRadioButton)
        {
            // The help page is changed only when the radio button has non-empty help text, so
            // otherwise the current page stays.
            string strHelp = Helper.HelpProvider.GetHelpString(_objRadioButton);
            if (!string.IsNullOrEmpty(strHelp))
            {                
                Views.Main.HelpView.SetHelpPage(strHelp);
            }
        }
    }
}
