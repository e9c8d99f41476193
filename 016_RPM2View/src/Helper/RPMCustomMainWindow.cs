/*
 * A WPF window base class that draws its own chrome from the template in the
 * "RPMCustomMainWindowStyle" resource and routes menu, toolbar and shortcut commands to listeners.
 * The constructor applies that style and subscribes the window events. SourceInitialized adds a
 * native message hook that fits the maximized size to the monitor's work area. OnApplyTemplate
 * wires the template's eight border strips for mouse resizing, the caption for dragging and
 * maximizing, the three caption buttons and the menu items. A drag records a snap target in
 * LocationChanged, and the left-button-up handler applies it. The enable/disable methods look up
 * template parts by name, so they need the template applied, and the view model that Loaded
 * locates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows;
using System.Collections;
using System.Windows.Media;
using System.Runtime.InteropServices;
using static RPM2_Utilities.Translator;
using RPM2_Utilities.Properties;


namespace RPM2_View.Helper
{
    public class RPMCustomMainWindow : Window
    {
        /// <summary>
        /// Sequential layout with two 32-bit ints in X, Y order matches the native point that
        /// GetCursorPos fills in screen pixels.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;

            /// <summary>
            /// Converts to a WPF Point with the same numbers, so the result is still in device
            /// pixels, not device-independent units.
            /// </summary>
            public static implicit operator Point(POINT point)
            {
                return new Point(point.X, point.Y);
            }
        }
        /// <summary>
        /// Four ints in sequential order, in the left, right, top, bottom field order of the native
        /// margins structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MARGINS
        {
            public int cxLeftWidth;
            public int cxRightWidth;
            public int cyTopHeight;
            public int cyBottomHeight;
        }
        #region Private Members And Constants
        /// <summary>
        /// SendMessage is synchronous: it returns only after the target window has processed the
        /// message. WindowDrag relies on this.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// The "A" entry points are the ANSI variants. With GWL_STYLE they read and write the
        /// window's style bits as one int.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLongA")]
        private static extern int GetWindowLong(IntPtr hwnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongA")]
        private static extern int SetWindowLong(IntPtr hwnd, int nIndex, int
        dwNewLong);
        

        /// <summary>
        /// Distance from the pointer to the window edge being dragged, in window coordinates. It is
        /// set on a border's mouse-down and read by that border's MouseMove to turn pointer
        /// positions into a new size.
        /// </summary>
        public Point cursorOffset;
        /// <summary>
        /// Pointer position inside the window at the last caption press. restoreTop is read when a
        /// drag starts from the maximized state.
        /// </summary>
        private double restoreTop;
        private double restoreLeft;
        private FrameworkElement borderLeft;
        private FrameworkElement borderTopLeft;
        private FrameworkElement borderTop;
        private FrameworkElement borderTopRight;
        private FrameworkElement borderRight;
        public FrameworkElement borderBottomRight;
        private FrameworkElement borderBottom;
        private FrameworkElement borderBottomLeft;
        private FrameworkElement caption;
        private FrameworkElement frame;
        private Button minimizeButton;
        private Button maximizeButton;
        private Button closeButton;
        private IntPtr handle;
        [DllImport("user32.dll")]
        public static extern bool GetCursorPos(out POINT lpPoint);
        private Menu mainMenu;
        private Menu mainToolBar;
        /// <summary>
        /// GWL_STYLE selects the style word in GetWindowLong and SetWindowLong. The three WS_
        /// constants are style bits of that word.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x00080000;
        private const int WS_MAXIMIZEBOX = 0x10000;
        private const int WS_MINIMIZEBOX = 0x20000;
        /// <summary>
        /// Assigned in the Loaded handler. SaveAllButtonEnableDisable dereferences it without a
        /// null test, so that method needs Loaded to have run first.
        /// </summary>
        private RPM2_ViewModel.RPMShellViewModel rpmShellViewmodel;
        /// <summary>
        /// Assigned at the end of RegisterMenu. They are toggled each time the Radio submenu opens.
        /// </summary>
        private MenuItem fssmainMenu;
        private MenuItem splashScreenMainMenu;
        /// <summary>
        /// Set only when SaveAllButtonEnableDisable runs. The Ctrl+Shift+S shortcut reads it.
        /// </summary>
        private MenuItem saveAllToolMenuItem;
        private MenuItem mainMenuerror;
        /// <summary>
        /// Width and height, in device-independent units, that each Register…Button method gives
        /// its caption button.
        /// </summary>
        private const double _winButtonsize = 30d;
      
        #endregion

        #region Public Members

        /// <summary>
        /// Raised for menu, toolbar and shortcut commands after SelectedMenuItem is set to the
        /// item's Name, so a handler reads that property to learn which command fired.
        /// </summary>
        public event RoutedEventHandler MenuItemClick;

        #endregion

        #region SubClass Definition

        /// <summary>
        /// One value per template border strip. RegisterBorderEvents switches on it to pick the
        /// resize cursor and the edges a drag moves.
        /// </summary>
        private enum WindowBorderEdge
        {
            Left = 0,
            TopLeft = 1,
            Top = 2,
            TopRight = 3,
            Right = 4,
            BottomRight = 5,
            Bottom = 6,
            BottomLeft = 7
        }

        /// <summary>
        /// Holds the Name of the item that triggered the latest MenuItemClick. It has no default
        /// value, so it reads null until the first command.
        /// </summary>
        public static readonly DependencyProperty SelectedMenuItemProperty = DependencyProperty.Register("SelectedMenuItem", typeof(string), typeof(RPMCustomMainWindow), new PropertyMetadata());

        public string SelectedMenuItem
        {
            get { return (string)GetValue(SelectedMenuItemProperty); }
            set { SetValue(SelectedMenuItemProperty, value); }
        }

        /// <summary>
        /// Typed as object, so any collection or value can be bound. Both list properties default
        /// to null.
        /// </summary>
        public static readonly DependencyProperty PersonalityListProperty = DependencyProperty.Register("PersonalityList", typeof(object), typeof(RPMCustomMainWindow), new PropertyMetadata());

        public object PersonalityList
        {
            get
            {
                return this.GetValue(PersonalityListProperty);
            }

            set
            {
                this.SetValue(PersonalityListProperty, value);
            }
        }

        public static readonly DependencyProperty UserProfileListProperty = DependencyProperty.Register("UserProfileList", typeof(object), typeof(RPMCustomMainWindow), new PropertyMetadata());

        public object UserProfileList
        {
            get
            {
                return this.GetValue(UserProfileListProperty);
            }

            set
            {
                this.SetValue(UserProfileListProperty, value);
            }
        }

        #endregion

        #region CTOR
        
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr DefWindowProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// The Style is applied here before the template exists. The template parts are wired
        /// later, in OnApplyTemplate.
        /// </summary>
        public RPMCustomMainWindow()
        {
            // The native handle exists only from SourceInitialized onward, so the hook and the
            // style call have to wait for this event.
            SourceInitialized += (sender, e) =>
            {
                // Get window handle for later conversion to WPF
                this.handle = new WindowInteropHelper(this).Handle;

                // Attach window event handler
                HwndSource.FromHwnd(this.handle).AddHook(new HwndSourceHook(this.WndProc));

                // Reads the current style bits. The same value is then passed to SetWindowLong.
                int windowStyle = GetWindowLong(this.handle, GWL_STYLE);

                SetWindowLong(this.handle, GWL_STYLE, windowStyle );
            };

            // TryFindResource returns null when the key is not found. The window then has no
            // custom template, and OnApplyTemplate's part lookups fail.
            this.Style = (Style)this.TryFindResource("RPMCustomMainWindowStyle");
            this.PreviewKeyDown += RPMCustomMainWindow_PreviewKeyDown;
            // Preview (tunnelling) routing makes this handler run for left-button releases
            // anywhere in the window. That includes the end of a caption drag, which is when the
            // snap target is applied.
            this.PreviewMouseLeftButtonUp += OnMouseLeftButtonUp;
            this.LocationChanged += RPMCustomMainWindow_LocationChanged;
            // The same handler is subscribed twice, so it runs twice for each key press. The
            // second run sees e.Handled already set by the first and returns at once.
            this.PreviewKeyDown += RPMCustomMainWindow_PreviewKeyDown;
            this.Loaded += RPMCustomMainWindow_Loaded;
            
            
        }

        /// <summary>
        /// Asks Caliburn.Micro for the view model bound to this view. The direct cast throws if the
        /// located object is of another type.
        /// </summary>
        void RPMCustomMainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            rpmShellViewmodel = (RPM2_ViewModel.RPMShellViewModel)Caliburn.Micro.ViewModelLocator.LocateForView(this);
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Set only by SaveButtonEnableDisable. The Ctrl+S shortcut reads it.
        /// </summary>
        private MenuItem saveToolMenuItem;
        /// <summary>
        /// Order matters for the handlers, not the lookups. The caption handlers read mainMenu and
        /// mainToolBar, which RegisterMenu fills last, so caption clicks work only once the whole
        /// sequence has finished. Each Register method shows the critical-issue box and rethrows,
        /// so one failing part aborts the rest.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            RegisterFrame();
            RegisterBorders();
            RegisterCaption();
            RegisterMinimizeButton();
            RegisterMaximizeButton();
            RegisterCloseButton();
            RegisterMenu();
        }

        /// <summary>
        /// Template parts are looked up again on each call. A missing "SaveAllTool" or "SaveAll"
        /// part gives a null reference when IsEnabled is set.
        /// </summary>
        public void SaveAllButtonEnableDisable(bool isEnable)
        {
            saveAllToolMenuItem = (MenuItem)GetTemplateChild("SaveAllTool");

            MenuItem menuItemSaveAll = (MenuItem)GetTemplateChild("SaveAll");

            // A read in progress overrides the caller. For example, isEnable true while
            // IsReadOperationInProgress is true gives false, so both items are disabled and
            // dimmed.
            isEnable = isEnable && !(rpmShellViewmodel.IsReadOperationInProgress);
            saveAllToolMenuItem.IsEnabled = isEnable;
            menuItemSaveAll.IsEnabled = isEnable;

            if (isEnable)
            {
                saveAllToolMenuItem.Opacity = 1.0;
                menuItemSaveAll.Opacity = 1.0;
                // When enabled, only the toolbar item carries the translated "SaveAllS" tip. The
                // menu item's tip is cleared.
                saveAllToolMenuItem.ToolTip =
                    Translate.Translate("SaveAllS")
                    .ToString();
                menuItemSaveAll.ToolTip = null;
            }
            else
            {
                saveAllToolMenuItem.Opacity = 0.6;
                menuItemSaveAll.Opacity = 0.6;

                // Disabled because of a read: both items explain it with the "ReadOpInProgress"
                // text. Disabled by the caller: both tips are cleared.
                if (rpmShellViewmodel.IsReadOperationInProgress)
                {
                    saveAllToolMenuItem.ToolTip = menuItemSaveAll.ToolTip =
                    Translate.Translate("ReadOpInProgress").ToString();
                }
                else
                {
                    saveAllToolMenuItem.ToolTip = menuItemSaveAll.ToolTip = null;
                }
                
            }
            
        }

        /// <summary>
        /// Enables or disables the error-panel toolbar item and dims it to 0.6 opacity when off. It
        /// also stores that item in mainMenuerror.
        /// </summary>
        public void ErrorIconEnableDisable(bool iserrorenable)
        {
            mainMenuerror = (MenuItem)GetTemplateChild("ErrorPanelTool");
            mainMenuerror.IsEnabled = iserrorenable;

            if (iserrorenable)
            {
                mainMenuerror.Opacity = 1.0;
            }
            else
            {
                mainMenuerror.Opacity = 0.6;

            }

        }


        /// <summary>
        /// Runs twice per key press because of the double subscription. Each branch sets e.Handled
        /// after firing, so later branches and the second run skip the key.
        /// </summary>
        private void RPMCustomMainWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }
            /* Code added for save all in header menueBar and ToolBar */
            if (e.Key == Key.S)
            {
                // Left or right Ctrl both count. The state is read from Keyboard at the moment of
                // the event, not from e.
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    // Ctrl+Shift+S also holds Ctrl, so the save block below skips the key while
                    // Shift is down. Only save all can fire for this key press.
                    if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                    {
                        // saveAllToolMenuItem and saveToolMenuItem are assigned only when
                        // SaveAllButtonEnableDisable and SaveButtonEnableDisable have run. Before
                        // that, these shortcuts dereference null. MenuItemClick must have a
                        // subscriber.
                        if (saveAllToolMenuItem.IsEnabled == true)
                        {
                            this.SelectedMenuItem = saveAllToolMenuItem.Name.ToString();
                            this.MenuItemClick(sender, e);
                            e.Handled = true;
                        }
                    }
                }
            }
            /* End Code added for save all in header menueBar and ToolBar */

            /* Code added for save in header menueBar and ToolBar */
            if (e.Key == Key.S && !(Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)))
            {
                // Plain Ctrl+S. The save-all block above has already excluded the Shift case by
                // the outer test.
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {

                    if (saveToolMenuItem.IsEnabled == true)
                    {
                        this.SelectedMenuItem = saveToolMenuItem.Name.ToString();
                        this.MenuItemClick(sender, e);
                        e.Handled = true;
                    }
                }
            }
            /* End Code added for save in header menueBar and ToolBar */


            /* Code added for Open Personality in header menueBar and ToolBar */
            if (e.Key == Key.O)
            {
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    MenuItem menuItemOpenPersonality = (MenuItem)GetTemplateChild("OpenPersonality");
                    if (menuItemOpenPersonality != null)
                    {
                        // Open goes only through the virtual MenuandToolBarItemClick hook. It does
                        // not raise MenuItemClick.
                        MenuandToolBarItemClick(menuItemOpenPersonality, e);
                        e.Handled = true;
                    }
                }
            }
            /* End Code added for Open Personality in header menueBar and ToolBar */

            /* Code added for save as in header menueBar and ToolBar */
            if (e.Key == Key.F12)
            {
                // F12 is matched without a modifier test, so Shift+F12 or Ctrl+F12 also trigger
                // save-as. The "SaveAs" part is fetched on each press and must be enabled.
                MenuItem mainMenuSaveas = (MenuItem)GetTemplateChild("SaveAs");
                if (mainMenuSaveas != null && mainMenuSaveas.IsEnabled == true)
                {
                    this.SelectedMenuItem = mainMenuSaveas.Name.ToString();
                    // Unlike the click bindings, this call has no null test, so save-as by F12
                    // also needs a MenuItemClick subscriber.
                    this.MenuItemClick(sender, e);
                    e.Handled = true;
                }
            }
            /* End Code added for save as in header menueBar and ToolBar */
        }

        /// <summary>
        /// Re-evaluated each time the Radio submenu opens. Fss and SplashScreen are therefore
        /// blocked only while a radio operation is running at that moment. If the view model has
        /// not been located yet, both items keep their last state.
        /// </summary>
        private void menuItemRadio_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            if (rpmShellViewmodel != null)
            {
                if (rpmShellViewmodel.IsRadioOperationInProgress)
                {
                    fssmainMenu.IsEnabled = splashScreenMainMenu.IsEnabled = false;
                    fssmainMenu.ToolTip = splashScreenMainMenu.ToolTip = "Radio operation in progress";
                }
                else
                {
                    fssmainMenu.IsEnabled = splashScreenMainMenu.IsEnabled = true;
                    fssmainMenu.ToolTip = splashScreenMainMenu.ToolTip = null;
                }
            }
        }

        /// <summary>
        /// Save, Save As, Save All and their toolbar copies all follow isEnable alone. No
        /// read-in-progress check is made here, so whichever of this method and
        /// SaveAllButtonEnableDisable ran last decides the save-all pair.
        /// </summary>
        public void SaveButtonEnableDisable(bool isEnable,bool isOverrideNotLocked)
        {
            #region get all menu items

            MenuItem menuItemSave = (MenuItem)GetTemplateChild("Save");
            saveToolMenuItem = (MenuItem)GetTemplateChild("SaveTool");
            MenuItem menuItemSaveAs = (MenuItem)GetTemplateChild("SaveAs");
            MenuItem menuItemOverrideLid = (MenuItem)GetTemplateChild("OverrideLidAndSaveAs");
            MenuItem menuItemSaveAll = (MenuItem)GetTemplateChild("SaveAll");
            MenuItem menuItemSaveAllTool = (MenuItem)GetTemplateChild("SaveAllTool");
            #endregion

            #region isEnable settings
            menuItemSaveAllTool.IsEnabled = menuItemSaveAll.IsEnabled = isEnable;
            menuItemSaveAs.IsEnabled = saveToolMenuItem.IsEnabled = menuItemSave.IsEnabled = isEnable;
            // Override-LID needs both flags. For example, isEnable true with isOverrideNotLocked
            // false leaves Save at opacity 1.0 and Override-LID disabled at 0.6.
            menuItemOverrideLid.IsEnabled = isEnable && isOverrideNotLocked;
            #endregion

            #region isEnable opacity

            menuItemOverrideLid.Opacity = menuItemSave.Opacity = isEnable ? 1.0 : 0.6;
            menuItemSaveAllTool.Opacity = isEnable ? 1.0 : 0.6;
            menuItemSaveAll.Opacity = isEnable ? 1.0 : 0.6;
            saveToolMenuItem.Opacity = menuItemSaveAs.Opacity = isEnable ? 1.0 : 0.6;
            // This assignment replaces the Override-LID opacity set a few lines up, so that item's
            // opacity follows both flags, not just isEnable.
            menuItemOverrideLid.Opacity = (isEnable && isOverrideNotLocked) ? 1.0 : 0.6;

            #endregion

          
        }

        /// <summary>
        /// Disables and dims the Override-LID and error-panel items together.
        /// </summary>
        public void ToggleControlsForVA()
        {
            MenuItem menuItemOverrideLid = (MenuItem)GetTemplateChild("OverrideLidAndSaveAs");
          
             // This local shadows the mainMenuerror field, so the field keeps whatever
             // ErrorIconEnableDisable last stored.
             MenuItem mainMenuerror = (MenuItem)GetTemplateChild("ErrorPanelTool");
           
            menuItemOverrideLid.IsEnabled = false;
            mainMenuerror.IsEnabled = false;
           
            menuItemOverrideLid.Opacity = 0.6;
            mainMenuerror.Opacity = 0.6;
        }
        #endregion

        #region Event Helper Methods

        /// <summary>
        /// Only the menu walk sits inside the try. The Radio, Fss and SplashScreen lookups after
        /// the catch have no message box on failure.
        /// </summary>
        private void RegisterMenu()
        {
            try
            {

                MenuItem mainMenuHelp = (MenuItem)GetTemplateChild("RPM2HelpContents");

                // Opens the compiled help file through Windows Forms Help with no parent control.
                // The path comes from HelpFilePath for "RPM2.chm".
                mainMenuHelp.Click += (sender, e) =>
                {
                    System.Windows.Forms.Help.ShowHelp(null, RPM2_Utilities.CommonFunctionalities.HelpFilePath("RPM2.chm"));
                };



                mainMenu = (Menu)GetTemplateChild("MainMenu");


                mainToolBar = (Menu)GetTemplateChild("MainToolBar");

                // The main menu walk binds the two levels below each top-level item. Top-level
                // items themselves and deeper levels get no Click binding.
                if (mainMenu != null)
                {
                    foreach (object mItem in mainMenu.Items)
                    {

                        // This is an exact type comparison, so subclasses of MenuItem are not
                        // walked.
                        if (mItem.GetType() == typeof(MenuItem))
                        {
                            if (((MenuItem)mItem).Items.Count > 0)
                            {
                                foreach (var imtItem in ((MenuItem)mItem).Items)
                                {


                                    // MenuEventBinding casts without checking, so every child of a
                                    // top-level menu item must be a MenuItem. A separator or other
                                    // element there throws an InvalidCastException and goes to the
                                    // catch.
                                    MenuEventBinding(imtItem);
                                    if (imtItem.GetType() == typeof(MenuItem))
                                    {
                                        if (((MenuItem)imtItem).Items.Count > 0)
                                        {
                                            foreach (var imtItem1 in ((MenuItem)imtItem).Items)
                                            {
                                                MenuEventBinding(imtItem1);

                                            }
                                        }
                                    }

                                }

                            }

                        } 
                    }
                }


                // The toolbar walk binds each top-level item and its direct children. Items that
                // are not MenuItem are passed in and skipped by the as-cast.
                if (mainToolBar != null)
                {
                    // The binding method returns its argument unchanged before any mouse event
                    // fires, so this variable stays false. Each item's actual flag lives in the
                    // closure of its own binding call.
                    bool _mousedownflag = false;
                    foreach (object mItem in mainToolBar.Items)
                    {

                        _mousedownflag = ToolBarMenuEventBinding(_mousedownflag, mItem);




                        if (mItem.GetType() == typeof(MenuItem))
                        {

                            if (((MenuItem)mItem).Items.Count > 0)
                            {
                                foreach (var imtItem in ((MenuItem)mItem).Items)
                                {
                                    _mousedownflag = ToolBarMenuEventBinding(_mousedownflag, imtItem);

                                }

                            }
                        }
                    }
                }
            }
            catch
            {
                // Shows the shell critical-issue message, then rethrows, so template application
                // stops with the original exception.
                RPM2_ViewModel.RPMMessageBox.Show(RPM2_Utilities.Properties.Resources.ShellCriticalIssue);
                throw;
            }


            // The template must contain "menuItemRadio". The Fss and SplashScreen items must exist
            // before that submenu first opens.
            MenuItem mainMenuRadio = (MenuItem)GetTemplateChild("menuItemRadio");
            mainMenuRadio.SubmenuOpened += new RoutedEventHandler(this.menuItemRadio_SubmenuOpened);

            fssmainMenu = (MenuItem)GetTemplateChild("Fss");
            splashScreenMainMenu = (MenuItem)GetTemplateChild("SplashScreen");
        }

        /// <summary>
        /// On click, the virtual MenuandToolBarItemClick hook runs first. Then, if MenuItemClick
        /// has subscribers, SelectedMenuItem gets the clicked item's Name and the event is raised.
        /// </summary>
        private void MenuEventBinding(object imtItem)
        {
            ((MenuItem)imtItem).Click += (sender, e) =>
            {
                MenuandToolBarItemClick(sender, e);
                if (this.MenuItemClick != null)
                {
                    this.SelectedMenuItem = ((MenuItem)sender).Name.ToString();
                    this.MenuItemClick(sender, e);
                }
            };
        }
        /// <summary>
        /// The parameter is captured by both lambdas. Each call gets its own flag shared only by
        /// that item's PreviewMouseDown and Click handlers. The return value is just the flag
        /// before any event, which is the value passed in.
        /// </summary>
        private bool ToolBarMenuEventBinding(bool _mousedownflag, object mtItem)
        {
            MenuItem menuitem = mtItem as MenuItem;
            if (menuitem != null)
            {
                // Marks that a real mouse press reached this item. A Click arriving without one,
                // such as from the keyboard, is ignored below.
                menuitem.PreviewMouseDown += (sender, e) =>
                {
                    _mousedownflag = true;
                };
                menuitem.Click += (sender, e) =>
                {
                    if (_mousedownflag)
                    {
                        MenuandToolBarItemClick(sender, e);
                        if (this.MenuItemClick != null)
                        {
                            this.SelectedMenuItem = ((MenuItem)sender).Name.ToString();
                            this.MenuItemClick(sender, e);
                        }
                    }
                    // Reset after every click, so each mouse press enables exactly one command.
                    _mousedownflag = false;
                };
            }

            return _mousedownflag;
        }


        /// <summary>
        /// Empty here; derived windows override it. It runs before MenuItemClick for menu and
        /// toolbar clicks, and it is the only path for Ctrl+O.
        /// </summary>
        public virtual void MenuandToolBarItemClick(object sender, RoutedEventArgs e)
        {
        }

        private void RegisterCloseButton()
        {
            try
            {
                this.closeButton = (Button)GetTemplateChild("PART_WindowCaptionCloseButton");
                // The size is set before the null test, so a missing close-button part throws here
                // and is logged and reported by the catch.
                this.closeButton.Height = _winButtonsize;
                this.closeButton.Width = _winButtonsize;
                if (this.closeButton != null)
                {
                    this.closeButton.Click += (sender, e) =>
                    {
                        Close();
                    };
                }
            }
            catch (Exception ex)
            {
                // The log entry holds the message, the inner exception and the stack trace, each
                // under a label.
                string debugText = "Error in RPMCustomMainWindow::RegisterCloseButton()" + "\n" + ex.Message + "\n" + "Inner Exception :" + "\n" +
                       ex.InnerException + "\n" + "Stack Trace : " + "\n" + ex.StackTrace;
                RPM2_Utilities.Logger.Log(RPM2_Utilities.RPMLogType.Error, "RPMCustomMainWindow", debugText);
                RPM2_ViewModel.RPMMessageBox.Show(RPM2_Utilities.Properties.Resources.ShellCriticalIssue);
                throw;
            }
        }

        private void RegisterMaximizeButton()
        {
            try
            {
                this.maximizeButton = (Button)GetTemplateChild("PART_WindowCaptionMaximizeButton");
                this.maximizeButton.Height = _winButtonsize;
                this.maximizeButton.Width = _winButtonsize;
                if (this.maximizeButton != null)
                {


                    // Toggles between Maximized and Normal. Minimized counts as not Normal, so
                    // clicking while minimized restores to Normal.
                    this.maximizeButton.Click += (sender, e) =>
                    {

                        if (this.WindowState == WindowState.Normal)
                        {
                            this.WindowState = WindowState.Maximized;
                        }
                        else
                        {
                            this.WindowState = WindowState.Normal;
                            // After restoring, the window is grown to at least 1000×500. For
                            // example, a restored size of 900×420 becomes 1000×500, while 1200×700
                            // is left as is.
                            if (this.Height < 500)
                            {
                                this.Height = 500;
                            }
                            if (this.Width < 1000)
                            {
                                this.Width = 1000;
                            }
                        }

                    };
                }
            }
            catch
            {
                RPM2_ViewModel.RPMMessageBox.Show(RPM2_Utilities.Properties.Resources.ShellCriticalIssue);
                throw;
            }
        }

        /// <summary>
        /// Wires the minimize caption button, which must exist, to set WindowState to Minimized.
        /// </summary>
        private void RegisterMinimizeButton()
        {
            try
            {
                this.minimizeButton = (Button)GetTemplateChild("PART_WindowCaptionMinimizeButton");
                this.minimizeButton.Height = _winButtonsize;
                this.minimizeButton.Width = _winButtonsize;
                if (this.minimizeButton != null)
                {
                    this.minimizeButton.Click += (sender, e) =>
                    {

                        this.WindowState = WindowState.Minimized;

                    };
                }
            }
            catch
            {
                RPM2_ViewModel.RPMMessageBox.Show(RPM2_Utilities.Properties.Resources.ShellCriticalIssue);
                throw;
            }
        }

        /// <summary>
        /// Each strip gets four handlers: enter sets the cursor, press captures the mouse, move
        /// resizes, release ends capture. All resizing is skipped while the window is maximized.
        /// </summary>
        private void RegisterBorderEvents(WindowBorderEdge borderEdge, FrameworkElement border)
        {
            try
            {
                // While maximized, the strip shows the normal arrow, so there is no resize cue
                // where resizing is blocked.
                border.MouseEnter += (sender, e) =>
                {
                    if (this.WindowState != WindowState.Maximized)
                    {
                        switch (borderEdge)
                        {
                            case WindowBorderEdge.Left:
                            case WindowBorderEdge.Right:
                                border.Cursor = Cursors.SizeWE;
                                break;
                            case WindowBorderEdge.Top:
                            case WindowBorderEdge.Bottom:
                                border.Cursor = Cursors.SizeNS;
                                break;
                            case WindowBorderEdge.TopLeft:
                            case WindowBorderEdge.BottomRight:
                                border.Cursor = Cursors.SizeNWSE;
                                break;
                            case WindowBorderEdge.TopRight:
                            case WindowBorderEdge.BottomLeft:
                                border.Cursor = Cursors.SizeNESW;
                                break;
                        }
                    }
                    else
                    {
                        border.Cursor = Cursors.Arrow;
                    }
                };
                border.MouseLeftButtonDown += (sender, e) =>
                {
                    if (this.WindowState != WindowState.Maximized)
                    {
                        // The offset records how far the pointer is from the edge being moved. For
                        // left and top edges that is the pointer's own coordinate. For right and
                        // bottom edges it is Width or Height minus that coordinate.
                        Point position = e.GetPosition(this);
                        Point offset = new Point();
                        switch (borderEdge)
                        {
                            case WindowBorderEdge.Left:
                                offset.X = position.X;
                                break;
                            case WindowBorderEdge.TopLeft:
                                offset.X = position.X;
                                offset.Y = position.Y;
                                break;
                            case WindowBorderEdge.Top:
                                offset.Y = position.Y;
                                // Double-clicking the top strip gives full work-area height at Top
                                // 0 and half the work-area width, but never less than 1024. For
                                // example, a 1920-wide work area gives 960, raised to 1024. Left
                                // is not changed.
                                if (e.ClickCount == 2)
                                {
                                    double w = SystemParameters.WorkArea.Width / 2;
                                    if (w < 1024) w = 1024;
                                    this.Width = w;
                                    this.Height = SystemParameters.WorkArea.Height;
                                    this.Top = 0;


                                }
                                break;
                            case WindowBorderEdge.TopRight:
                                // Example: Width 1000 and a press at X 996 give offset.X 4. Moving
                                // to X 1046 later yields a new width of 1050.
                                offset.X = this.Width - position.X;
                                offset.Y = position.Y;
                                break;
                            case WindowBorderEdge.Right:
                                offset.X = this.Width - position.X;
                                break;
                            case WindowBorderEdge.BottomRight:
                                offset.X = this.Width - position.X;
                                offset.Y = this.Height - position.Y;
                                break;
                            case WindowBorderEdge.Bottom:
                                offset.Y = this.Height - position.Y;
                                break;
                            case WindowBorderEdge.BottomLeft:
                                offset.X = position.X;
                                offset.Y = this.Height - position.Y;
                                break;
                        }
                        this.cursorOffset = offset;
                        // Capture keeps MouseMove arriving on this thin strip after the pointer
                        // leaves it. The move handler acts only while the capture is held.
                        border.CaptureMouse();
                    }
                };
                border.MouseMove += (sender, e) =>
                {
                    if (this.WindowState != WindowState.Maximized && border.IsMouseCaptured)
                    {
                        Point position = e.GetPosition(this);
                        // deltaLeft and deltaTop are how far the pointer has moved from its grab
                        // point on a left or top edge. width and height are the new size for a
                        // right or bottom edge.
                        double deltaLeft = position.X - this.cursorOffset.X;
                        double width = position.X + this.cursorOffset.X;
                        double deltaTop = position.Y - this.cursorOffset.Y;
                        double height = position.Y + this.cursorOffset.Y;
                        switch (borderEdge)
                        {
                            case WindowBorderEdge.Left:
                                // Example: offset.X 3 and the pointer at X -17 give deltaLeft -20.
                                // Left moves 20 to the left and Width grows by 20. The move is
                                // applied only while the result stays above MinWidth.
                                if (this.Width - deltaLeft > this.MinWidth)
                                {
                                    this.Left = this.Left + deltaLeft;
                                    this.Width = this.Width - deltaLeft;
                                }
                                break;
                            case WindowBorderEdge.TopLeft:
                                // On left-hand corners the vertical change is nested inside the
                                // horizontal test. Once the width limit is reached, the corner
                                // stops resizing in both directions.
                                if (this.Width - deltaLeft > this.MinWidth)
                                {
                                    this.Left = this.Left + deltaLeft;
                                    this.Width = this.Width - deltaLeft;
                                    if (this.Height - deltaTop > this.MinHeight)
                                    {
                                        this.Top = this.Top + deltaTop;
                                        this.Height = this.Height - deltaTop;
                                    }
                                }
                                break;
                            case WindowBorderEdge.Top:
                                if (this.Height - deltaTop > this.MinHeight)
                                {
                                    this.Top = this.Top + deltaTop;
                                    this.Height = this.Height - deltaTop;
                                }
                                break;
                            case WindowBorderEdge.TopRight:
                                if (width > this.MinWidth)
                                {
                                    this.Width = width;
                                    if (this.Height - deltaTop > this.MinHeight)
                                    {
                                        this.Top = this.Top + deltaTop;
                                        this.Height = this.Height - deltaTop;
                                    }
                                }
                                break;
                            case WindowBorderEdge.Right:
                                if (width > this.MinWidth)
                                {
                                    this.Width = width;
                                }
                                break;
                            case WindowBorderEdge.BottomRight:
                                if (width > this.MinWidth)
                                {
                                    this.Width = width;
                                    if (height > this.MinHeight)
                                    {
                                        this.Height = height;
                                    }
                                }
                                break;
                            case WindowBorderEdge.Bottom:
                                if (height > this.MinHeight)
                                {
                                    this.Height = height;
                                }
                                break;
                            case WindowBorderEdge.BottomLeft:
                                if (this.Width - deltaLeft > this.MinWidth)
                                {
                                    this.Left = this.Left + deltaLeft;
                                    this.Width = this.Width - deltaLeft;
                                    if (height > this.MinHeight)
                                    {
                                        this.Height = height;
                                    }
                                }
                                break;
                        }
                    }
                };
                // Releasing the button ends the capture, so later moves over the strip no longer
                // resize.
                border.MouseLeftButtonUp += (sender, e) =>
                {
                    border.ReleaseMouseCapture();
                };
            }
            catch
            {
                RPM2_ViewModel.RPMMessageBox.Show(RPM2_Utilities.Properties.Resources.ShellCriticalIssue);
                throw;
            }
        }
        /// <summary>
        /// Hit-test codes used by WndProc1. HTLEFT also serves as the 10-unit snap distance in
        /// LocationChanged.
        /// </summary>
        int HTLEFT = 10;
        int HTRIGHT = 11;
        int HTTOP = 12;
        int HTTOPLEFT = 13;
        int HTTOPRIGHT = 14;
        int HTBOTTOM = 15;
        int HTBOTTOMLEFT = 16;
        int HTBOTTOMRIGHT = 17;
        int HTBORDER = 18;
        /// <summary>
        /// Message number of the non-client hit test that WndProc1 answers.
        /// </summary>
        const int WM_NCHITTEST = 0x0084;
        /// <summary>
        /// Snap target recorded by LocationChanged during a drag. The left-button-up handler
        /// consumes it and then resets it to noloc.
        /// </summary>
        snaploc loc;
        /// <summary>
        /// Set when a caption double-click has already toggled the window state, so a top snap at
        /// button-up does not maximize again.
        /// </summary>
        bool isWindowStatehandled;

        /// <summary>
        /// Reads the native MINMAXINFO from lParam, rewrites its maximized position and size, and
        /// writes it back to the same memory.
        /// </summary>
        private void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
        {
            try
            {
                MINMAXINFO mmi =
                          (MINMAXINFO)Marshal.PtrToStructure(
                                               lParam, typeof(MINMAXINFO));

                // Adjust the maximized size and position to fit the work area
                // of the correct monitor
                const int MONITOR_DEFAULTTONEAREST = 0x00000002;
                // Uses the monitor nearest the window, so maximizing on a second monitor uses that
                // monitor's work area.
                IntPtr monitor = NativeMethods.MonitorFromWindow(
                                            hwnd, MONITOR_DEFAULTTONEAREST);

                if (monitor != IntPtr.Zero)
                {
                    MONITORINFO monitorInfo = new MONITORINFO();
                    NativeMethods.GetMonitorInfo(monitor, monitorInfo);
                    RECT workArea = monitorInfo.rcWork;
                    RECT monitorArea = monitorInfo.rcMonitor;
                    // The maximized position is the work area's offset inside its monitor, and the
                    // size is the work area itself. Example: a 1920×1080 monitor with a 40-pixel
                    // bar at the bottom gives position 0,0 and size 1920×1040.
                    mmi.ptMaxPosition.x =
                               Math.Abs(workArea.left - monitorArea.left);
                    mmi.ptMaxPosition.y =
                               Math.Abs(workArea.top - monitorArea.top);
                    mmi.ptMaxSize.x = Math.Abs(workArea.right - workArea.left);
                    mmi.ptMaxSize.y = Math.Abs(workArea.bottom - workArea.top);
                }
                // If no monitor was found, the structure is written back unchanged. The true
                // argument frees the old unmanaged contents first.
                Marshal.StructureToPtr(mmi, lParam, true);
            }
            catch
            {
                RPM2_ViewModel.RPMMessageBox.Show(RPM2_Utilities.Properties.Resources.ShellCriticalIssue);
                throw;
            }
        }

        /// <summary>
        /// Applies the snap chosen during a drag. Sender and e are not used, which lets WindowDrag
        /// call it with nulls. When there is no snap target, it adjusts the window against
        /// non-primary screens instead.
        /// </summary>
        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Minimum width, in device-independent units, for a snapped half-screen window.
            double menuwidth = 1024;

            // Snapping applies only to a Normal window that LocationChanged marked during the
            // drag.
            if (WindowState == WindowState.Normal && loc != snaploc.noloc)
            {

                if (loc == snaploc.left)
                {
                    // Left snap fills the left half of the work area at full height, widened to at
                    // least 1024.
                    double w = SystemParameters.WorkArea.Width / 2;
                    if (w < menuwidth) w = menuwidth;
                    this.Width = w;
                    this.Height = SystemParameters.WorkArea.Height;
                    this.Left = 0;
                    this.Top = 0;
                }

                else if (loc == snaploc.right)
                {
                    // Right snap keeps the right edge on the work area edge. Example: a 1600-wide
                    // work area gives half 800, raised to 1024, so Left is 1600 minus 1024, or
                    // 576.
                    double w = SystemParameters.WorkArea.Width / 2;
                    double deltaLeft = SystemParameters.WorkArea.Width / 2;
                    if (w < menuwidth)
                    {
                        w = menuwidth;
                        deltaLeft = SystemParameters.WorkArea.Width - menuwidth;
                    }
                    this.Width = w;
                    this.Height = SystemParameters.WorkArea.Height;
                    this.Left = deltaLeft;
                    this.Top = 0;
                }

                else if (loc == snaploc.top)
                {
                    // A top snap maximizes unless a caption double-click already handled the state
                    // on this press.
                    if (!isWindowStatehandled)
                        this.WindowState = WindowState.Maximized;
                }

                else if (loc == snaploc.bottom)
                {
                    // A bottom snap places the window's top 40 units above the work area's bottom,
                    // leaving a strip of the window visible.
                    this.Top = Math.Abs(SystemParameters.WorkArea.Bottom) - 40;
                }

                // Cleared so the same target is not applied again on the next release.
                loc = snaploc.noloc;
                
            }
            else
            {
                // Without a snap target, each non-primary screen is checked against the window's
                // Left. Screen values come from Windows Forms, while the window properties are WPF
                // units.
                foreach (System.Windows.Forms.Screen screen in System.Windows.Forms.Screen.AllScreens)
                {
                    if (!screen.Primary)
                    {
                        // Matches a window whose Left equals this screen's right edge minus half
                        // the primary work-area width. Example: secondary Right 3840 with a 1920
                        // primary gives Left 2880. Width then becomes 960, raised to 1024, with
                        // Left 3840 minus 1024, or 2816.
                        if ((screen.WorkingArea.Right > 0) &&
                            (screen.WorkingArea.Right - SystemParameters.WorkArea.Width / 2) == this.Left)
                        {

                            double w = screen.WorkingArea.Width / 2;
                            double deltaLeft = screen.WorkingArea.Right / 2;
                            if (w < menuwidth)
                            {
                                w = menuwidth;
                                deltaLeft = screen.WorkingArea.Right - menuwidth;
                            }
                            this.Width = w;
                            this.Left = deltaLeft;
                            // A screen that matched the right-edge case skips the left-edge test
                            // below.
                            continue;
                        }
                    }
                    if (!screen.Primary)
                    {
                        // A screen to the left of the primary (Left below 0) whose left edge
                        // equals the window's Left only has the width set: half that screen's
                        // width, at least 1024.
                        if ((screen.WorkingArea.Left < 0) &&
                         (screen.WorkingArea.Left == this.Left))
                        {

                            double w = screen.WorkingArea.Width / 2;
                            if (w < menuwidth) w = menuwidth;
                            this.Width = w;
                        }
                    }
                }

            }
        }

        private void RegisterBorders()
        {
            try
            {
                this.borderLeft = (FrameworkElement)GetTemplateChild("PART_WindowBorderLeft");
                this.borderTopLeft = (FrameworkElement)GetTemplateChild("PART_WindowBorderTopLeft");
                this.borderTop = (FrameworkElement)GetTemplateChild("PART_WindowBorderTop");
                this.borderTopRight = (FrameworkElement)GetTemplateChild("PART_WindowBorderTopRight");
                this.borderRight = (FrameworkElement)GetTemplateChild("PART_WindowBorderRight");
                this.borderBottomRight = (FrameworkElement)GetTemplateChild("PART_WindowBorderBottomRight");
                this.borderBottom = (FrameworkElement)GetTemplateChild("PART_WindowBorderBottom");
                this.borderBottomLeft = (FrameworkElement)GetTemplateChild("PART_WindowBorderBottomLeft");

                // Each strip is wired with its edge value. A missing part makes
                // RegisterBorderEvents fail on the null element and abort template application.
                RegisterBorderEvents(WindowBorderEdge.Left, this.borderLeft);
                RegisterBorderEvents(WindowBorderEdge.TopLeft, this.borderTopLeft);
                RegisterBorderEvents(WindowBorderEdge.Top, this.borderTop);
                RegisterBorderEvents(WindowBorderEdge.TopRight, this.borderTopRight);
                RegisterBorderEvents(WindowBorderEdge.Right, this.borderRight);
                RegisterBorderEvents(WindowBorderEdge.BottomRight, this.borderBottomRight);
                RegisterBorderEvents(WindowBorderEdge.Bottom, this.borderBottom);
                RegisterBorderEvents(WindowBorderEdge.BottomLeft, this.borderBottomLeft);
            }
            catch
            {
                RPM2_ViewModel.RPMMessageBox.Show(RPM2_Utilities.Properties.Resources.ShellCriticalIssue);
                throw;
            }
        }

        private void RegisterCaption()
        {
            try
            {
                this.caption = (FrameworkElement)GetTemplateChild("PART_WindowCaption");
                if (this.caption != null)
                {

                    // Presses over the menu or toolbar, which sit inside the caption area, are
                    // left to those controls.
                    this.caption.MouseLeftButtonDown += (sender, e) =>
                    {
                        // Cleared on every press, so only a double-click on this press can block
                        // the top-snap maximize.
                        isWindowStatehandled = false;
                        if (!(mainToolBar.IsMouseOver || mainMenu.IsMouseOver))
                        {
                            this.restoreTop = e.GetPosition(this).Y;
                            this.restoreLeft = e.GetPosition(this).X;

                            // Double-click toggles maximize unless ResizeMode is CanMinimize.
                            if (e.ClickCount == 2 &&
                                e.ChangedButton == MouseButton.Left && this.ResizeMode != ResizeMode.CanMinimize)
                            {
                                isWindowStatehandled = true;
                                if (this.WindowState != WindowState.Maximized)
                                {
                                    this.WindowState = WindowState.Maximized;

                                }
                                else
                                {
                                    this.WindowState = WindowState.Normal;
                                }
                            }
                            else if (e.ClickCount == 1)
                            {

                                // A single press starts a window drag. Any snap from that drag is
                                // applied when WindowDrag returns.
                                WindowDrag(null, null);

                            }
                        }
                    };

                    // Dragging the caption of a maximized window first restores it to Normal, then
                    // moves it relative to the pointer and continues as a normal drag.
                    this.caption.MouseMove += (sender, e) =>
                    {
                        if (!(mainToolBar.IsMouseOver || mainMenu.IsMouseOver) &&
                            e.LeftButton == MouseButtonState.Pressed && caption.IsMouseOver
                             && this.WindowState == WindowState.Maximized && WindowState == WindowState.Maximized)
                        {
                            WindowState = WindowState.Normal;
                            Point cursorPosition = GetCursorPosition();
                            // Compares the window-relative pointer with the screen cursor from
                            // GetCursorPosition. Left is placed using restoreTop from the press
                            // handler, and Top is set 5 units above the pointer's window Y.
                            if (e.GetPosition(this).X < cursorPosition.X)
                                Left = e.GetPosition(this).X - this.restoreTop;

                            if (e.GetPosition(this).Y < cursorPosition.Y)
                                Top = e.GetPosition(this).Y - 5;

                            WindowDrag(null, null);
                        }
                    };
                }
            }
            catch
            {
                RPM2_ViewModel.RPMMessageBox.Show(RPM2_Utilities.Properties.Resources.ShellCriticalIssue);
                throw;
            }
        }

        /// <summary>
        /// Monitors window location changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RPMCustomMainWindow_LocationChanged(object sender, EventArgs e)
        {
            // Acts only while the left button is held on a Normal window, which is the case during
            // a drag. loc is reset first, so only the latest position counts.
            if ((Mouse.LeftButton == MouseButtonState.Pressed) && (this.WindowState == WindowState.Normal))
            {
                loc = snaploc.noloc;
                // GetCursorPos gives device pixels. The composition target's TransformFromDevice
                // converts them to the units of SystemParameters.WorkArea.
                Point mouse = GetCursorPosition();
                PresentationSource source = PresentationSource.FromVisual(this);
                if (source != null && source.CompositionTarget != null)
                {
                    mouse = source.CompositionTarget.TransformFromDevice.Transform(mouse);
                }

                // With HTLEFT at 10, the thresholds are under 10 units from the left or top edge
                // and under 20 from the right. For the bottom, the test uses the window's Top
                // within 40 units of the work-area bottom. The tests are tried in that order, and
                // the first match wins.
                int idelta = HTLEFT;
                if (Math.Abs(SystemParameters.WorkArea.Left - mouse.X) < idelta)
                {
                    loc = snaploc.left;
                }
                else
                    if (Math.Abs(SystemParameters.WorkArea.Right - mouse.X) < idelta + HTLEFT)
                    {
                        loc = snaploc.right;
                    }
                    else
                        if (Math.Abs(SystemParameters.WorkArea.Top - mouse.Y) < idelta)
                        {
                            // This one will cause window to maximize
                            loc = snaploc.top;
                        }
                        else
                            if (Math.Abs(SystemParameters.WorkArea.Bottom - this.Top) <= (idelta + 30))
                            {
                                loc = snaploc.bottom;
                            }
            }
        }

        /// <summary>
        /// Stores the "PART_WindowFrame" element. No handler is attached to it here.
        /// </summary>
        private void RegisterFrame()
        {
            try
            {
                this.frame = (FrameworkElement)GetTemplateChild("PART_WindowFrame");

            }
            catch
            {
                RPM2_ViewModel.RPMMessageBox.Show(RPM2_Utilities.Properties.Resources.ShellCriticalIssue);
                throw;
            }
        }

        /// <summary>
        /// Hooked in SourceInitialized. It returns zero for every message and marks only
        /// WM_GETMINMAXINFO as handled, so all other messages still reach default processing.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam,
                                        IntPtr lParam, ref bool handled)
        {
            try
            {


                switch (msg)
                {
                    case 0x0024:  // WM_GETMINMAXINFO
                        WmGetMinMaxInfo(hwnd, lParam);
                        handled = true;
                        break;

                }
            }
            catch
            {
                RPM2_ViewModel.RPMMessageBox.Show(RPM2_Utilities.Properties.Resources.ShellCriticalIssue);
                throw;
            }
            return IntPtr.Zero;
        }

        #endregion


        #region "Snap to desktop"

        /// <summary>
        /// Returns the cursor position in screen device pixels through the implicit POINT
        /// conversion.
        /// </summary>
        public static Point GetCursorPosition()
        {
            POINT point;
            GetCursorPos(out point);
            return point;
        }

      

        /// <summary>
        /// Releases any mouse capture, sends a fixed native message to this window's handle and
        /// then applies the snap. Because SendMessage waits for processing, OnMouseLeftButtonUp
        /// runs only after the message has been handled.
        /// </summary>
        private void WindowDrag(object sender, MouseButtonEventArgs e)
        {
            ReleaseCapture();
            SendMessage(new WindowInteropHelper(this).Handle,
                        0xA1, (IntPtr)0x2, IntPtr.Zero);
            OnMouseLeftButtonUp(null, null);
        }

        private void WindowResize(object sender, MouseButtonEventArgs e)
        {
            // Looks up the HwndSource that hosts sender and sends it a fixed system message.
            // sender must be a Visual in an HwndSource, or the as-cast yields null and the Handle
            // read throws.
            SendMessage((PresentationSource.FromVisual((Visual)sender) as HwndSource).Handle,
                    0x112, (IntPtr)61448, IntPtr.Zero);

        }

        /// <summary>
        /// Answers only WM_NCHITTEST and leaves every other message unhandled with a zero result.
        /// </summary>
        private IntPtr WndProc1(IntPtr hwnd, int msg, IntPtr wParam,
                                        IntPtr lParam, ref bool handled)
        {
            if (msg == WM_NCHITTEST)
            {


                handled = true;
                // Gets the default hit-test code first. For example, 13 for a top-left corner
                // falls within 10 to 17 and is returned as 18.
                int ret = DefWindowProc(hwnd, msg, wParam, lParam).ToInt32();

                // Normalise hit test result (so that resize and move handlers are same width).
                if (ret >= HTLEFT && ret <= HTBOTTOMRIGHT)
                    ret = HTBORDER;

                return new IntPtr(ret);
            }
            return IntPtr.Zero;
        }
        #endregion
    }
}
