/*
 * Hosts Caliburn.Micro view models as Infragistics ContentPanes inside a XamDockManager. A pane
 * can be docked to an edge as an unpinned tab, added as a document tab, or shown floating.
 * CreateDockable finds or wraps the view, binds it and attaches a DockableWindowConductor that
 * links the pane's closing to the view model's deactivation. SetImage then picks an icon and style
 * from the pane's Tag or DataContext type and records the special panes in fields. The document
 * host's event handlers share those fields and flags to keep Home, Global and Read as the first
 * three tabs, and to enable or disable the error pane depending on the selected tab.
 */
namespace RPM2_View.MVVMFramework
{
    using System;
    using System.Collections;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using Caliburn.Micro;
    using Infragistics.Windows.Controls.Events;
    using Infragistics.Windows.DockManager;
    using Infragistics.Windows.DockManager.Events;
    using System.Linq;
    using Helper;
    using System.Drawing;
    using System.Windows.Media.Imaging;
    using System.Windows.Input;
    using RPM2_ViewModel;
    /// <summary>
    /// A custom <see cref="IWindowManager"/> that places new windows
    /// inside of a <see cref="XamDockManager"/> control.
    /// </summary>
    [System.CLSCompliant(false)]
    public partial class DockWindowManager : WindowManager, IDockAwareWindowManagers
    {
        /// <summary>
        /// Window used to locate the dock manager when none was injected; null means the
        /// application's main window is used instead.
        /// </summary>
        readonly Window _window;
        /// <summary>
        /// Injected dock manager; when non-null it is always used and no window search happens.
        /// </summary>
        readonly XamDockManager _dockManager;
        /// <summary>
        /// The error, status and help panes are static, so they are shared by every
        /// DockWindowManager instance and by the static mouse handlers; SetImage assigns them.
        /// </summary>
        static ContentPane errorpane;
        static ContentPane statuspane;
        static ContentPane helppane;
        /// <summary>
        /// Set by host_SelectionChanged and read by the static PreviewMouseMove handler to swallow
        /// mouse moves over the disabled error tab.
        /// </summary>
        static bool isErrorPaneEnabled;
        ContentPane homepane;
        ContentPane readpane;
        ContentPane globalpane;
        /// <summary>
        /// Overwritten by every GetPaneTab call, so it holds the last tab item found, which is not
        /// necessarily the error pane's.
        /// </summary>
        static PaneTabItem errortabpane;
        /// <summary>
        /// Document TabGroupPane, resolved on the first ShowDocumentWindow call and reused
        /// afterwards; the reordering handlers work on it.
        /// </summary>
        TabGroupPane host;
        /// <summary>
        /// True only while a newly added document pane is being activated, so host_LayoutUpdated
        /// does not reorder tabs in the middle of an add.
        /// </summary>
        bool istabadding;
        /// <summary>
        /// Set after host_LayoutUpdated reorders the tabs and activates the fourth one; the next
        /// host_SelectionChanged takes its else branch and clears it.
        /// </summary>
        bool hostupdated;
        /// <summary>
        /// Set when a non-main tab is selected while Home is not first; it forces the next layout
        /// pass to reorder, and host_LayoutUpdated clears it.
        /// </summary>
        bool menuhandle;
        /// <summary>
        /// Guards the one-time hook on the main window's PreviewMouseDown.
        /// </summary>
        bool isset;

        /// <summary>
        /// Creates an instance of the <see cref="DockWindowManager"/> class.
        /// </summary>
        /// <param name="window">The window.</param>
        /// <param name="dockManager">The dock manager.</param>
        public DockWindowManager(Window window = null, XamDockManager dockManager = null)
        {
            // Both may be null; GetDockingManager resolves the actual dock manager lazily on each
            // use.
            _window = window;
            _dockManager = dockManager;
        }

        /// <summary>
        /// Docks a Window inside the <see cref="XamDockManager"/>.
        /// </summary>
        /// <param name="viewModel">The root model.</param>
        /// <param name="context">The view context.</param>
        /// <param name="selectWhenShown">Whether or not the panel gets selected by default.</param>
        public void ShowDockedWindow(object viewModel, object context, ValueType selectWhenShown, string location, string Name)
        {
            // The first call hooks the main window so that a click anywhere flies the status pane
            // back in; this requires Application.Current.MainWindow to exist at this point.
            if(!isset)
            {
                Application.Current.MainWindow.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(_dockManager_PreviewMouseDown);
                isset = true;
            }

            var pane = CreateDockable(viewModel, context);
            // Tag and Name both receive the caller's name, and SetImage later matches Tag by
            // substring to choose icon and style.
            pane.Tag = Name;
            pane.Name = Name;
            pane.ContextMenu = null;
            pane.AllowDockingFloating = false;
            pane.AllowFloatingOnly = false;
            pane.BorderThickness = new Thickness(0);
            // Any location other than exactly "Right", "Bottom" or "Top" (case-sensitive, null
            // included) docks left.
            var initialLocation = InitialPaneLocation.DockedLeft;

            // Each branch switches off docking on the other edges so the user cannot drag the pane
            // elsewhere; the Right branch also clears AllowDockingRight.
            if(location == "Right")
            {
                initialLocation = InitialPaneLocation.DockedRight;
                pane.AllowDockingLeft = false;
                pane.AllowDockingBottom = false;
                pane.AllowDockingTop = false;
                pane.AllowDockingRight = false;
            }
            else if(location == "Bottom")
            {
                initialLocation = InitialPaneLocation.DockedBottom;
                pane.AllowDockingLeft = false;
                pane.AllowDockingRight = false;
                pane.AllowDockingTop = false;
            }
            else if(location == "Top")
            {
                initialLocation = InitialPaneLocation.DockedTop;
                pane.AllowDockingLeft = false;
                pane.AllowDockingRight = false;
                pane.AllowDockingBottom = false;
            }
            else
            {
                pane.AllowDockingBottom = false;
                pane.AllowDockingRight = false;
                pane.AllowDockingTop = false;
            }
            // These settings apply to every location: no closing, no dropping, no document host
            // and no floating.
            pane.AllowClose = false;
            pane.AllowDrop = false;
            pane.AllowInDocumentHost = false;
            pane.AllowDockingFloating = false;

            // An existing top-level SplitPane at this location is reused, so all panes docked to
            // the same edge end up as tabs of one group; otherwise a new, still unattached split
            // pane is returned.
            var splitPane = XamDockManagerHelper.FindSplitPaneWithLocationOrCreate(
                this.GetDockingManager(_window),
                initialLocation);

            // A new split pane is empty, so a TabGroupPane is created; the cast on the next line
            // assumes Panes[0] is always a TabGroupPane.
            if(splitPane.Panes.Count == 0)
            {
                splitPane.Panes.Add(
                    new TabGroupPane());
            }

            ((TabGroupPane)splitPane.Panes[0]).Items.Add(pane);
            // Unpinned panes show only as a tab on the edge and fly out on demand.
            pane.IsPinned = false;
            pane.WindowPositionMenuVisibility = Visibility.Collapsed;

            // Only right-docked groups get a 4-pixel top margin.
            if(initialLocation == InitialPaneLocation.DockedRight)
            {
                ((TabGroupPane)splitPane.Panes[0]).Margin = new Thickness(0, 4, 0, 0);
            }
            // A split pane created above has no parent yet and is attached here exactly once; a
            // reused one is already in the dock manager.
            if(splitPane.Parent == null)
                DockManager.Panes.Add(splitPane);
            // With hover action None, an unpinned tab does not fly out on hover; it flies out on
            // click or through ActivatePanes.
            DockManager.UnpinnedTabHoverAction = Infragistics.Windows.DockManager.UnpinnedTabHoverAction.None;
            // selectWhenShown is a boxed bool; unboxing throws if any other value type is passed.
            if((bool)selectWhenShown)
                pane.Activate();

            // PaneDragOver is subscribed again on every call, so the handler is attached once per
            // docked pane shown.
            pane.ExecutedCommand += OnCommandExecuted;
            DockManager.PaneDragOver += DockManager_PaneDragOver;
            // SetImage must come after the pane is inside its TabGroupPane and SplitPane, because
            // the Error, Status and Help branches cast up that parent chain.
            SetImage(pane);
        }
        /// <summary>
        /// Swallows mouse moves only when the error pane exists, is currently disabled and the
        /// sender is its tab item, so the disabled tab gets no hover effects.
        /// </summary>
        public static void DockWindowManager_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var errorTab = GetPaneTab(errorpane);
            if(!isErrorPaneEnabled && sender != null && errorpane != null &&
                errorTab != null && sender == GetPaneTab(errorpane))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Finds the tab header for a pane through its logical parent TabControl; it returns null
        /// when the pane is not yet in a tab control or its container has not been generated. It
        /// also stores the result in the static errortabpane.
        /// </summary>
        private static PaneTabItem GetPaneTab(ContentPane pane)
        {
            if(pane != null)
            {
                TabControl tabControl1 = LogicalTreeHelper.GetParent(pane) as TabControl;
                if(tabControl1 != null)
                {
                    errortabpane = tabControl1.ItemContainerGenerator.ContainerFromItem(pane) as PaneTabItem;
                    return errortabpane;
                }
            }
            return null;
        }
        /// <summary>
        /// Where each pane may be dropped is fixed by the AllowDocking flags set when it is
        /// created; a drag over the dock manager needs no further check.
        /// </summary>
        private void DockManager_PaneDragOver(object sender, PaneDragOverEventArgs e)
        {
        }

        /// <summary>
        /// Reacts only to TogglePinnedState on the help or status pane, and then refreshes both
        /// icons; this means both helppane and statuspane must already exist.
        /// </summary>
        private void OnCommandExecuted(object sender, ExecutedCommandEventArgs e)
        {
            // The casts assume OriginalSource is a ContentPane; any other source type throws here.
            if((ContentPane)e.OriginalSource == helppane || (ContentPane)e.OriginalSource == statuspane)
            {
                if(e.Command == ContentPaneCommands.TogglePinnedState)
                {
                    // Pinned and unpinned icons come from the same brush and differ only in the
                    // last argument of BitmapSourceFromBrush (0 when pinned).
                    if(helppane.IsPinned)
                    {
                        DrawingBrush TabHelpIcon = (DrawingBrush)Application.Current.Resources["ToolbarHelpPanelIcon"];
                        helppane.Image = Utilities.BitmapSourceFromBrush(TabHelpIcon, 23, 22, 140, 110, -3, 0, 0);
                    }
                    else
                    {
                        DrawingBrush TabHelpIcon = (DrawingBrush)Application.Current.Resources["ToolbarHelpPanelIcon"];
                        helppane.Image = Utilities.BitmapSourceFromBrush(TabHelpIcon, 23, 22, 140, 110, -3, 0, -90);
                    }
                    if(statuspane.IsPinned)
                    {
                        DrawingBrush TabStatusIcon = (DrawingBrush)Application.Current.Resources["ToolbarStatusPanelIcon"];
                        statuspane.Image = Utilities.BitmapSourceFromBrush(TabStatusIcon, 24, 24, 130, 110, -2, 0, 0);
                        // Pinned stores IsActivePane in the setting, unpinned stores IsPinned
                        // (false); the value is only assigned in memory here.
                        Properties.Settings.Default.StateofStatusPanel = statuspane.IsActivePane;
                    }
                    else
                    {
                        DrawingBrush TabStatusIcon = (DrawingBrush)Application.Current.Resources["ToolbarStatusPanelIcon"];
                        statuspane.Image = Utilities.BitmapSourceFromBrush(TabStatusIcon, 24, 24, 130, 110, -2, 0, 270);
                        Properties.Settings.Default.StateofStatusPanel = statuspane.IsPinned;
                    }
                }
            }
        }



        /// <summary>
        /// Branches are tested in order and the first match wins: Tag substrings "Error", "Status",
        /// "Help", "AACP25", "AACLic", "SecurityKeys", then exact DataContext types. For example, a
        /// Tag of "HelpfulTips" takes the Help branch, and a subclass of HomeViewModel matches none
        /// of them.
        /// </summary>
        private void SetImage(ContentPane pane)
        {
            if(pane.Tag != null && pane.Tag.ToString().Contains("Error"))
            {
                DrawingBrush TabErrorIcon = (DrawingBrush)Application.Current.Resources["TabErrorIcon"];
                pane.Image = Utilities.BitmapSourceFromBrush(TabErrorIcon, 24, 28, 96, 170, 3, -6);
                pane.CloseButtonVisibility = Visibility.Hidden;
                Style paneStyle = DockManager.FindResource("ContentPaneStyle1") as Style;
                pane.Style = paneStyle;
                // Records the error pane for the selection logic and limits its split pane to
                // 150–500 pixels high; this requires the pane to already sit in a TabGroupPane
                // inside a SplitPane, as ShowDockedWindow arranges.
                errorpane = pane;
                ((SplitPane)((TabGroupPane)errorpane.Parent).Parent).MaxHeight = 500;
                ((SplitPane)((TabGroupPane)errorpane.Parent).Parent).MinHeight = 150;
                // Starts the error tab disabled with a tooltip, if its tab item already exists;
                // host_SelectionChanged re-enables it when a suitable tab is selected.
                SetErrorPaneTab("Error applicable only for personality tab");
            }
            else if(pane.Tag != null && pane.Tag.ToString().Contains("Status"))
            {
                Style paneStyle = DockManager.FindResource("dockPnlRightStyle") as Style;
                pane.Style = paneStyle;
                statuspane = pane;

                // The saved setting only ever pins the pane; when it is false the pane stays
                // unpinned as ShowDockedWindow left it.
                if(Properties.Settings.Default.StateofStatusPanel)
                {
                    statuspane.IsPinned = Properties.Settings.Default.StateofStatusPanel;
                }

                DrawingBrush TabStatusIcon = (DrawingBrush)Application.Current.Resources["ToolbarStatusPanelIcon"];
                if(statuspane.IsPinned)
                {
                    statuspane.Image = Utilities.BitmapSourceFromBrush(TabStatusIcon, 24, 24, 130, 110, -2, 0, 0);
                }
                else
                {
                    statuspane.Image = Utilities.BitmapSourceFromBrush(TabStatusIcon, 24, 24, 130, 110, -2, 0, 270);
                }

                ((SplitPane)((TabGroupPane)statuspane.Parent).Parent).MaxWidth = 500;
                ((SplitPane)((TabGroupPane)statuspane.Parent).Parent).MinWidth = 300;
                pane.CloseButtonVisibility = Visibility.Hidden;
            }
            else if(pane.Tag != null && pane.Tag.ToString().Contains("Help"))
            {
                Style paneStyle = DockManager.FindResource("dockPnlRightStyle") as Style;
                pane.Style = paneStyle;
                helppane = pane;

                // The help pane is restored from the same status-panel setting.
                if(Properties.Settings.Default.StateofStatusPanel)
                {
                    helppane.IsPinned = Properties.Settings.Default.StateofStatusPanel;
                }

                DrawingBrush TabHelpIcon = (DrawingBrush)Application.Current.Resources["ToolbarHelpPanelIcon"];
                if(helppane.IsPinned)
                {
                    helppane.Image = Utilities.BitmapSourceFromBrush(TabHelpIcon, 23, 22, 140, 110, -3, 0, 0);
                }
                else
                {
                    helppane.Image = Utilities.BitmapSourceFromBrush(TabHelpIcon, 23, 22, 140, 110, -3, 0, -90);
                }
                ((SplitPane)((TabGroupPane)statuspane.Parent).Parent).MaxWidth = 500;
                ((SplitPane)((TabGroupPane)statuspane.Parent).Parent).Width = 300;
                ((SplitPane)((TabGroupPane)statuspane.Parent).Parent).MinWidth = 300;
                pane.CloseButtonVisibility = Visibility.Hidden;
            }
            else if(pane.Tag != null && pane.Tag.ToString().Contains("AACP25"))
            {
                DrawingBrush TabAACP25Icon = (DrawingBrush)Application.Current.Resources["TreeSystemsIcon"];
                pane.Image = Utilities.BitmapSourceFromBrush(TabAACP25Icon, 24, 24, 96, 140, 3, -4);
                Style paneStyle = DockManager.FindResource("dockPnlBottomAACP25Style") as Style;
                pane.Style = paneStyle;
                pane.CloseButtonVisibility = Visibility.Hidden;
            }
            else if(pane.Tag != null && pane.Tag.ToString().Contains("AACLic"))
            {
                DrawingBrush TabAACLicIcon = (DrawingBrush)Application.Current.Resources["ToolbarLicensesIcon"];
                pane.Image = Utilities.BitmapSourceFromBrush(TabAACLicIcon, 24, 24, 96, 140, 3, -4);
                Style paneStyle = DockManager.FindResource("dockPnlBottomAACLicStyle") as Style;
                pane.Style = paneStyle;
                pane.CloseButtonVisibility = Visibility.Hidden;
            }
            else if(pane.Tag != null && pane.Tag.ToString().Contains("SecurityKeys"))
            {
                DrawingBrush TabKeyIcon = (DrawingBrush)Application.Current.Resources["SecurityKeyTabIcon"];
                pane.Image = Utilities.BitmapSourceFromBrush(TabKeyIcon, 24, 27, 96, 140, 3, -4);
                Style paneStyle = DockManager.FindResource("dockPnlBottomStyle") as Style;
                pane.Style = paneStyle;
                pane.CloseButtonVisibility = Visibility.Hidden;
            }
            else if(pane.DataContext != null && pane.DataContext.GetType() == typeof(HomeViewModel))
            {
                // The Home icon is converted from a GDI bitmap resource through its HBITMAP and
                // scaled to 16×16.
                ImageSource TabHomeIcon = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                    Properties.Resources.Home_Tab.GetHbitmap(),
                    IntPtr.Zero,
                    Int32Rect.Empty,
                    BitmapSizeOptions.FromWidthAndHeight(16, 16));
                pane.Image = TabHomeIcon;
                // homepane is needed by the tab-ordering and error-pane logic and must be set
                // before Global or Read is shown.
                homepane = pane;
            }
            else if(pane.DataContext != null && pane.DataContext.GetType() == typeof(RadioOperationViewModel))
            {
                DrawingBrush TabReadIcon = (DrawingBrush)Application.Current.Resources["MiscRadioIcon"];
                pane.Image = Utilities.BitmapSourceFromBrush(TabReadIcon, 23, 22, 140, 110, -3, 0, 0);
                readpane = pane;
            }
            else if(pane.DataContext != null && pane.DataContext.GetType() == typeof(GlobalViewModel))
            {
                // globalpane is used only to keep the Global tab in second place and to tag its
                // header.
                globalpane = pane;
                ImageSource tabGlobalIcon = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                    Properties.Resources.TabGlobalIcon.GetHbitmap(),
                    IntPtr.Zero,
                    Int32Rect.Empty,
                    BitmapSizeOptions.FromWidthAndHeight(20, 20));
                pane.Image = tabGlobalIcon;
            }
        }

        private void errorpane_SourceUpdated(object sender, DataTransferEventArgs e)
        {
        }

        private void errorpane_ExecutedCommand(object sender, ExecutedCommandEventArgs e)
        {
        }


        /// <summary>
        /// Docks a Window inside the <see cref="XamDockManager"/>.
        /// </summary>
        /// <param name="viewModel">The root model.</param>
        /// <param name="context">The view context.</param>
        /// <param name="selectWhenShown">Whether or not the panel gets selected by default.</param>
        public void ShowDocumentWindow(object viewModel, object context, ValueType selectWhenShown, ValueType close, string Name)
        {
            // Document tabs cannot dock to an edge, pin or float; whether they can be closed
            // depends on the close argument.
            var pane = CreateDockable(viewModel, context);
            pane.Tag = Name;
            pane.Name = Name;
            pane.AllowFloatingOnly = false;
            pane.AllowDocking = false;
            pane.AllowDockingBottom = false;
            pane.AllowDockingLeft = false;
            pane.AllowDockingTop = false;
            pane.AllowPinning = false;
            pane.AllowDockingFloating = false;
            // SetImage runs before the pane is added to the host, so the branches that walk the
            // parent chain (Error, Status, Help) cannot be used for document panes.
            SetImage(pane);
            pane.AllowClose = (bool)close;
            pane.BorderThickness = new Thickness(0);


            // The host is resolved only once: the first TabGroupPane of the first split pane in
            // the DocumentContentHost. The reordering and selection handlers are attached only in
            // this case.
            var dockManager = GetDockingManager();
            if(dockManager.HasDocumentContentHost && host == null)
            {
                var documentHost = dockManager.Content as
                    DocumentContentHost;
                host = documentHost.Panes[0].Panes[0]
                    as TabGroupPane;
                host.SelectionChanged += host_SelectionChanged;//sender === host
                host.LayoutUpdated += host_LayoutUpdated;//sender === host
            }

            // Only reached if there is no DocumentContentHost.
            if(host == null)
            {
                host = XamDockManagerHelper.FindTabGroupPane(
                    GetDockingManager());
            }
            // Subscribed on every call, so the middle-click handler runs once per document pane
            // added; setting Handled repeatedly has the same effect.
            host.PreviewMouseDown += host_PreviewMouseDown;
            host.Items.Add(pane);


            if((bool)selectWhenShown)
            {
                // The flag is set around Activate so that layout passes triggered by the
                // activation skip the reorder, unless menuhandle is also set.
                istabadding = true;
                pane.Activate();
                istabadding = false;
            }

            // Main tabs get their header tagged with their name, and their options menu is
            // emptied; other tabs keep only the close commands and route closing through
            // CloseDockPanel.
            if(Name == "Home")
            {
                var tabPane = GetPaneTab(pane);
                pane.OptionsMenuOpening += dockableWindow_OptionsMenuOpening2;
                if(tabPane != null)
                    tabPane.Tag = Name;
            }
            else if(Name == "Global" || Name == "Read")
            {
                var tabpane = GetPaneTab(pane);
                if(tabpane != null)
                    tabpane.Tag = Name;
                pane.OptionsMenuOpening += dockableWindow_OptionsMenuOpening2;

                // Showing Global or Read moves the selection back to Home; this requires the Home
                // pane to have been shown first.
                homepane.Activate();
                homepane.Activate();
            }
            else
            {
                // Closing is always cancelled in dockableWindow_Closing and forwarded to
                // CloseDockPanel subscribers.
                pane.Closing += dockableWindow_Closing;

                pane.OptionsMenuOpening += dockableWindow_OptionsMenuOpening;
            }
        }


        /// <summary>
        /// Runs on every layout pass of the host. It re-tags the three main tab headers, since
        /// their containers can be regenerated. It then puts Home, Global and Read back at the
        /// front, as traced below.
        /// </summary>
        void host_LayoutUpdated(object sender, EventArgs e)
        {
            if(homepane != null)
            {
                PaneTabItem tabItem = GetPaneTabForMainScreens(homepane);
                if(tabItem != null)
                    tabItem.Tag = "Home";
            }
            if(globalpane != null)
            {
                PaneTabItem tabItem = GetPaneTabForMainScreens(globalpane);
                if(tabItem != null)
                    tabItem.Tag = "Global";
            }
            if(readpane != null)
            {
                PaneTabItem tabItem = GetPaneTabForMainScreens(readpane);
                if(tabItem != null)
                    tabItem.Tag = "Read";
            }

            // Example: [A, Home, Global, Read] becomes [Home, Global, Read, A]. A is then
            // activated and hostupdated is set so the resulting selection change is absorbed. The
            // reorder expects all three main panes to exist.
            if(!istabadding || menuhandle)
            {
                if(host.Items.Count > 0 && host.Items.GetItemAt(0) != homepane)
                {
                    host.Items.Remove(homepane);
                    host.Items.Remove(globalpane);
                    host.Items.Remove(readpane);

                    host.Items.Insert(0, homepane);
                    host.Items.Insert(1, globalpane);
                    host.Items.Insert(2, readpane);
                    menuhandle = false;
                    if(host.Items.Count > 3)
                    {
                        ContentPane pane = (ContentPane)host.Items.GetItemAt(3);
                        pane.Activate();
                        hostupdated = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup as GetPaneTab but without writing the static errortabpane.
        /// </summary>
        static PaneTabItem GetPaneTabForMainScreens(ContentPane pane)
        {
            if(pane != null)
            {
                TabControl tabControl1 = LogicalTreeHelper.GetParent(pane) as TabControl;
                if(tabControl1 != null)
                {
                    return tabControl1.ItemContainerGenerator.ContainerFromItem(pane) as PaneTabItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Sums the ActualWidth of the panel's children; it returns 0 for an empty panel and throws
        /// if any child is not a PaneTabItem.
        /// </summary>
        public double GetTabPanelTabsWidth(DocumentTabPanel dtp)
        {
            double maxwidth = 0.0;
            foreach(Object o in (dtp.Children))
            {
                maxwidth += ((PaneTabItem)o).ActualWidth;
            }
            return maxwidth;
        }

        /// <summary>
        /// Sets the specified view as active.
        /// </summary>
        /// <param name="panel">The view.</param>
        public void Activate(object panel)
        {
            // The cast requires the view located for this model to be a ContentPane.
            var scrn = (ContentPane)ViewLocator.LocateForModel(panel, null, null);
            scrn.Activate();
        }

        /// <summary>
        /// Removes every item, so the options menu of a main tab opens empty.
        /// </summary>
        void dockableWindow_OptionsMenuOpening2(object sender, PaneOptionsMenuOpeningEventArgs e)
        {
            for(int i = e.Items.Count - 1; i >= 0; i--)
            {
                e.Items.RemoveAt(i);
            }

            RemoveUnneededSeparators(e.Items);
        }

        /// <summary>
        /// Iterates backwards so that removing an item does not shift the indices still to be
        /// visited; non-MenuItem entries such as separators are left for RemoveUnneededSeparators.
        /// </summary>
        void dockableWindow_OptionsMenuOpening(object sender, PaneOptionsMenuOpeningEventArgs e)
        {
            // Only the Close and Close All But This commands are kept.
            for(int i = e.Items.Count - 1; i >= 0; i--)
            {
                MenuItem item = e.Items[i] as MenuItem;
                if(item != null && item.Command != ContentPaneCommands.Close &&
                   item.Command != ContentPaneCommands.CloseAllButThis)
                {
                    // Remove the item.
                    e.Items.RemoveAt(i);
                }
                else if(item != null && item.Command == ContentPaneCommands.CloseAllButThis)
                {
                    // Close All But This is redirected to the static CloseAllButtonClick event,
                    // whose subscribers do the closing.
                    item.Click += mi_Click;
                }
            }

            RemoveUnneededSeparators(e.Items);
        }

        private void DockWindowManager_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {
            RPM2_ViewModel.RPMMessageBox.Show("Done");
        }

        /// <summary>
        /// Raised with the clicked menu item as sender; nothing is raised when there are no
        /// subscribers.
        /// </summary>
        public static event RoutedEventHandler CloseAllButtonClick;

        void mi_Click(object sender, RoutedEventArgs e)
        {
            // Marks the routed Click handled so that ancestor elements do not receive it.
            e.Handled = true;
            if(CloseAllButtonClick != null)
            {
                CloseAllButtonClick(sender, e);
            }
        }

        /// <summary>
        /// Removes groups of consecutive separators (only the first separator
        /// from each group is retained), as well as any separators that occur
        /// at the beginning or end of the menu.
        /// </summary>        
        static void RemoveUnneededSeparators(IList items)
        {
            // Tracks the index of the separator seen in the previous step; int.MaxValue never
            // equals i + 1, so the first separator found is always kept.
            int prevIndex = int.MaxValue;
            for(int i = items.Count - 1; i >= 0; i--)
            {
                if(items[i] is Separator)
                {
                    // Example: [A, S, S, B]. At i = 2 prevIndex becomes 2, at i = 1 the separator
                    // is removed, leaving [A, S, B]. A run of three separators collapses to one in
                    // the same way.
                    if(prevIndex == i + 1)
                    {
                        items.RemoveAt(i);
                    }

                    prevIndex = i;
                }
            }

            // See if the first item is a separator.
            if(items.Count > 0 && items[0] is Separator)
            {
                // Remove it.
                items.RemoveAt(0);
            }

            // See if the last item is a separator.
            if(items.Count > 0 && items[items.Count - 1] is Separator)
            {
                // Remove it.
                items.RemoveAt(items.Count - 1);
            }
        }

        /// <summary>
        /// Every close request on an ordinary document tab is cancelled; CloseDockPanel receives
        /// the PaneClosingEventArgs as its sender and null event args.
        /// </summary>
        void dockableWindow_Closing(object sender, PaneClosingEventArgs e)
        {
            // Handle the event so that the ContentPane doesn't get closed.
            e.Handled = true;

            // Cancel the closing.
            e.Cancel = true;
            if(CloseDockPanel != null)
            {
                CloseDockPanel(e, null);
            }
        }
        /// <summary>
        /// Static, so handlers subscribed here see close requests from all instances.
        /// </summary>
        public static event RoutedEventHandler CloseDockPanel;

        void dockableWindow_Closed(object sender, PaneClosedEventArgs e)
        {
        }

        /// <summary>
        /// Middle-button presses on the document host are marked handled before they reach the
        /// tabs.
        /// </summary>
        void host_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if(e.ChangedButton == MouseButton.Middle)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles tab selection: keeps the main tabs in place and enables or disables
        /// the error pane depending on the selected tab.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void host_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // When neither flag is set the selection is handled normally; otherwise a reorder is
            // in progress and the else branch forces the fourth tab.
            if(!menuhandle && !hostupdated)
            {
                // re-arranged the tabs on host
                if(e.AddedItems.Count > 0 && e.AddedItems[0] != homepane &&
                    e.AddedItems[0] != readpane && e.AddedItems[0] != globalpane && host.Items.GetItemAt(0) != homepane)
                {
                    // Selecting a non-main tab while Home is not first sets menuhandle, so the
                    // next layout pass reorders even while a tab is being added.
                    host.IsSynchronizedWithCurrentItem = true;
                    menuhandle = true;
                }
                ContentPane pane = null;
                // get the pane which is select based on the tab click
                if(e.AddedItems.Count > 0)
                {
                    pane = e.AddedItems[0] as ContentPane;
                }

                // The error pane is disabled when Home, Read or a pane whose DataContext is a
                // VACViewModel is selected; Global and all other tabs enable it.
                if((errorpane != null) && (e.AddedItems.Count > 0) &&
                   ((homepane != null && e.AddedItems[0] == homepane) || ((readpane != null && e.AddedItems[0] == readpane) ||
                     (pane != null && (pane.DataContext is VACViewModel)))))
// Disable error pane in home, read and VAC screens
                {
                    //Applies only for personality
                    isErrorPaneEnabled = false;
                    // If the error pane is pinned, every ContentPane in its group is unpinned so
                    // that it collapses to an edge tab before being disabled.
                    if(errorpane.IsPinned)
                    {
                        TabGroupPane tabGroupPane = ((TabGroupPane)errorpane.Parent);
                        foreach(var item in tabGroupPane.Items)
                        {
                            if(item.GetType() == typeof(ContentPane))
                            {
                                ((ContentPane)item).IsPinned = false;
                            }
                        }
                    }
                    // A non-empty translated text becomes the tooltip and disables the tab.
                    SetErrorPaneTab(RPM2_View.Localization.TranslationManager.Instance.Translate("HomeErrApp").ToString());
                }
                else
                {
                    // Enable error pane.
                    SetErrorPaneTab("");
                    // The enabled flag is set only when an error pane exists, so the static mouse
                    // handler stays inactive without one.
                    if(errorpane != null)
                        isErrorPaneEnabled = true;
                }
            }
            else
            {
                // Consumes the selection change caused by the reorder, clears hostupdated and
                // forces index 3; GetItemAt(3) requires at least four tabs. menuhandle is cleared
                // by host_LayoutUpdated, not here.
                e.Handled = true;
                hostupdated = false;
                host.SelectedIndex = 3;
                ContentPane pane = (ContentPane)host.Items.GetItemAt(3);
                pane.Activate();
            }
        }

        /// <summary>
        /// Non-empty text disables both the tab header and the pane, drops the header style and
        /// removes its opacity animation. Empty text re-enables them but leaves Style null. Nothing
        /// happens when the tab item cannot be found.
        /// </summary>
        private void SetErrorPaneTab(string text)
        {
            PaneTabItem tabPane = GetPaneTab(errorpane);
            if(tabPane != null)
            {
                if(text != "")
                {
                    tabPane.ToolTip = text;
                    tabPane.IsEnabled = false;
                    tabPane.Pane.IsEnabled = false;
                    tabPane.Style = null;
                    tabPane.BeginAnimation(UIElement.OpacityProperty, null);

                }
                else
                {
                    tabPane.ToolTip = null;
                    tabPane.IsEnabled = true;
                    tabPane.Pane.IsEnabled = true;
                    
                }
            }
        }

        /// <summary>
        /// Docks a Window inside the <see cref="XamDockManager"/>.
        /// </summary>
        /// <param name="viewModel">The root model.</param>
        /// <param name="context">The view context.</param>
        /// <param name="selectWhenShown">Whether or not the panel gets selected by default.</param>
        public void ShowFloatingWindow(object viewModel, object context, ValueType selectWhenShown)
        {
            // Each call creates its own floating-only split pane; no docking flags, icon or style
            // are applied.
            var pane = CreateDockable(viewModel, context);
            var splitPane = new SplitPane();
            XamDockManager.SetInitialLocation(splitPane,
                InitialPaneLocation.FloatingOnly);
            splitPane.Panes.Add(pane);
            DockManager.Panes.Add(splitPane);

            if((bool)selectWhenShown)
                pane.Activate();
        }

        /// <summary>
        /// Gets an instance of the <see cref="XamDockManager"/> class.
        /// </summary>
        public XamDockManager DockManager
        {
            // Resolved anew on each access, so it throws InvalidOperationException whenever no
            // dock manager can be found.
            get { return GetDockingManager(); }
        }

        /// <summary>
        /// Creates a docked window.
        /// </summary>
        /// <param name="rootModel">The root model.</param>
        /// <param name="context">The view context.</param>
        /// <returns>An instance of the <see cref="ContentPane"/> class.</returns>
        static ContentPane CreateDockable(object rootModel, object context)
        {
            // The located view is used directly when it is a ContentPane and is wrapped otherwise;
            // binding then makes the model the pane's DataContext.
            var view = EnsureDockWindow(rootModel, ViewLocator.LocateForModel(rootModel, null, context));
            ViewModelBinder.Bind(rootModel, view, context);
            if(rootModel is IHaveDisplayName)
            {
                // Header is bound two-way to DisplayName only when the view does not already bind
                // it.
                if(!ConventionManager.HasBinding(view, HeaderedContentControl.HeaderProperty))
                {
                    var binding = new Binding("DisplayName") {Mode = BindingMode.TwoWay};
                    view.SetBinding(HeaderedContentControl.HeaderProperty, binding);
                }
            }
            // The conductor is not stored; it stays reachable through the handlers it subscribes
            // on the view and the model.
            new DockableWindowConductor(rootModel, view);
            return view;
        }

        /// <summary>
        /// Sets the header and the tab header of the error pane.
        /// </summary>
        /// <param name="context">The header.</param>
        /// <param name="error">The tab header.</param>
        public void SetTabHeader(string context, string error)
        {

            // A no-op until the error pane has been created by ShowDockedWindow.
            if(errorpane != null)
            {
                errorpane.Header = context;
                errorpane.TabHeader = error;
            }
        }

        private void _dockManager_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Flies the status pane back in when it is the currently flown-out pane and the main
            // window receives a mouse press.
            if(statuspane != null && statuspane == XamDockManager.GetDockManager(statuspane).CurrentFlyoutPane)
            {
                statuspane.ExecuteCommand(ContentPaneCommands.FlyIn);
            }
        }

        /// <summary>
        /// Toggles a pane chosen by viewModel.ToString(): if it is already flown out it flies in,
        /// otherwise it flies out and takes focus. The four help names all toggle the single help
        /// pane, and the matching pane must already exist.
        /// </summary>
        public void ActivatePanes(object viewModel)
        {
            if(viewModel.ToString() == "Status")
            {
                if(statuspane == XamDockManager.GetDockManager(statuspane).CurrentFlyoutPane)
                {
                    statuspane.ExecuteCommand(ContentPaneCommands.FlyIn);
                }
                else
                {
                    statuspane.ExecuteCommand(ContentPaneCommands.Flyout);
                    statuspane.Activate();
                }
            }
            else if(viewModel.ToString() == "Error")
            {
                if(errorpane == XamDockManager.GetDockManager(errorpane).CurrentFlyoutPane)
                {
                    errorpane.ExecuteCommand(ContentPaneCommands.FlyIn);
                }
                else
                {
                    errorpane.ExecuteCommand(ContentPaneCommands.Flyout);
                    errorpane.Activate();
                }
            }
            else if(viewModel.ToString() == "Help" || viewModel.ToString() == "HelpfulTips" ||
                    viewModel.ToString() == "HowDoI" || viewModel.ToString() == "SystemScanOption")
            {
                if(helppane == XamDockManager.GetDockManager(helppane).CurrentFlyoutPane)
                {
                    helppane.ExecuteCommand(ContentPaneCommands.FlyIn);
                }
                else
                {
                    helppane.ExecuteCommand(ContentPaneCommands.Flyout);
                    helppane.Activate();
                }
            }
        }

        /// <summary>
        /// CloseAction RemovePane takes the wrapper out of the dock manager when it closes, and the
        /// generated flag marks it as created here rather than by the view.
        /// </summary>
        static ContentPane EnsureDockWindow(object viewModel, object view)
        {
            var window = view as ContentPane;
            if(window == null)
            {
                window = new ContentPane
                {
                    CloseAction = PaneCloseAction.RemovePane,
                    Content = view as UIElement
                };

                window.SetValue(View.IsGeneratedProperty, true);
            }

            return window;
        }

        /// <summary>
        /// Returns the injected window or, if none, the main window, but null when that candidate
        /// is the window passed in. For example, GetDockingManager(_window) with a non-null _window
        /// and no injected dock manager therefore throws.
        /// </summary>
        Window GetParentWindow(Window window)
        {
            var candidate = _window ?? (Application.Current != null ? Application.Current.MainWindow : null);
            return ReferenceEquals(candidate, window) ? null : candidate;
        }

        /// <summary>
        /// The injected dock manager wins; otherwise FindChild searches the parent window, and
        /// failure in both cases throws InvalidOperationException.
        /// </summary>
        XamDockManager GetDockingManager(Window window = null)
        {
            var value = _dockManager;
            if(value == null)
            {
                var parent = GetParentWindow(window);
                if(parent != null)
                {
                    value = parent.FindChild<XamDockManager>();
                }
            }

            if(value == null)
            {
                throw new InvalidOperationException("Unable to retrieve a docking manager");
            }

            return value;
        }

        /// <summary>
        /// The explicit interface members forward unchanged to the public methods.
        /// </summary>
        void IDockAwareWindowManagers.ShowDockedWindow(object viewModel, object context, ValueType selectWhenShown, string Location, string Name)
        {
            ShowDockedWindow(viewModel, context, selectWhenShown, Location, Name);
        }

        void IDockAwareWindowManagers.ShowFloatingWindow(object viewModel, object context, ValueType selectWhenShown)
        {
            ShowFloatingWindow(viewModel, context, selectWhenShown);
        }

        void IDockAwareWindowManagers.ShowDocumentWindow(object viewModel, object context, ValueType selectWhenShown, ValueType close, string Name)
        {
            ShowDocumentWindow(viewModel, context, selectWhenShown, close, Name);
        }

        /// <summary>
        /// Contains helper methods for the <see cref="XamDockManager"/> class.
        /// </summary>
        private static class XamDockManagerHelper
        {
            /// <summary>
            /// Reads the current location that XamDockManager reports for a split pane.
            /// </summary>
            public static PaneLocation GetSplitPaneLocation(SplitPane pane)
            {
                return XamDockManager.GetPaneLocation(pane);
            }

            public static SplitPane FindSplitPaneWithLocation(XamDockManager dockManager, PaneLocation location)
            {
                // Only top-level split panes are searched; the first at the location is returned,
                // or null when there is none.
                return dockManager.Panes.FirstOrDefault(p => GetSplitPaneLocation(p) == location);
            }

            public static SplitPane FindSplitPaneWithLocationOrCreate(XamDockManager dockManager, InitialPaneLocation location)
            {
                // Converts the initial location and delegates to the PaneLocation overload.
                return FindSplitPaneWithLocationOrCreate(dockManager, location.ToPaneLocation());
            }

            public static SplitPane FindSplitPaneWithLocationOrCreate(XamDockManager dockManager, PaneLocation location)
            {
                var splitPane = FindSplitPaneWithLocation(dockManager, location);

                if(splitPane != null)
                    return splitPane;

                // The new split pane is not added to the dock manager here; the caller attaches it
                // once it checks that Parent is null.
                splitPane = new SplitPane();
                XamDockManager.SetInitialLocation(splitPane,
                    location.ToInitialPaneLocation());
                return splitPane;
            }

            public static TabGroupPane FindTabGroupPane(XamDockManager dockManager)
            {
                TabGroupPane pane;
                // The success result of TryFindChild is ignored, and whatever it writes to pane is
                // returned.
                dockManager.TryFindChild(out pane);
                return pane;
            }
        }

        /// <summary>
        /// Manages the lifecycle of an MVVM abstraction (ViewModel) and
        /// its assoicated UI (View).
        /// </summary>    
        private class DockableWindowConductor
        {
            /// <summary>
            /// Tracks one pane and its model; the flags stop closing and deactivation from
            /// triggering each other in a loop.
            /// </summary>
            readonly ContentPane _view;
            readonly object _viewModel;
            bool _isClosing;
            bool _isDeactivatingFromView;
            bool _isDeactivatingFromViewModel;

            /// <summary>
            /// Creates an instance of the <see cref="DockableWindowConductor"/> class.
            /// </summary>
            /// <param name="viewModel">The root model.</param>
            /// <param name="view">The View.</param>
            public DockableWindowConductor(object viewModel, ContentPane view)
            {
                _viewModel = viewModel;
                _view = view;

                //Activate  

                var screen = viewModel as IActivate;
                // The model is activated as soon as the pane is created, before it is shown.
                if(screen != null)
                    screen.Activate();

                //Deactivate  

                var deactivate = viewModel as IDeactivate;
                if(deactivate != null)
                {
                    // Closed and Deactivated are linked only for models that implement
                    // IDeactivate.
                    _view.Closed += OnClosed;
                    deactivate.Deactivated += OnDeactivated;
                }

                //guard close  
                if(viewModel is IGuardClose)
                    view.Closing += OnClosing;

            }
            /// <summary>
            /// Both handlers are removed first, so each pane deactivates its model at most once. If
            /// the close came from the model, the model has already deactivated, so it returns.
            /// </summary>
            void OnClosed(object sender, EventArgs e)
            {
                _view.Closed -= OnClosed;
                _view.Closing -= OnClosing;

                if(_isDeactivatingFromViewModel)
                    return;

                var deactivate = (IDeactivate)_viewModel;
                // The flag tells OnDeactivated that the pane is already closing, so it does not
                // issue a second Close command.
                _isDeactivatingFromView = true;
                deactivate.Deactivate(true);
                _isDeactivatingFromView = false;
            }

            /// <summary>
            /// The handler is removed on the first deactivation of any kind, so after a
            /// deactivation without close, a later close from the model no longer closes the pane.
            /// </summary>
            void OnDeactivated(object sender, DeactivationEventArgs e)
            {
                ((IDeactivate)_viewModel).Deactivated -= OnDeactivated;
                if(!e.WasClosed || _isDeactivatingFromView)
                    return;

                // Both flags are set around the Close command: _isClosing lets OnClosing pass the
                // request through, and _isDeactivatingFromViewModel makes OnClosed skip
                // deactivation if Closed fires during the command.
                _isDeactivatingFromViewModel = true;
                _isClosing = true;
                // Close the ContentPane.
                _view.ExecuteCommand(ContentPaneCommands.Close);
                _isClosing = false;

                _isDeactivatingFromViewModel = false;
            }
            void OnClosing(object sender, PaneClosingEventArgs e)
            {
                var pane = sender as ContentPane;
                // Only an exact PersonalityPanelViewModel DataContext goes through the guard; a
                // pane of any other type just sets _isClosing and closes.
                if(pane.DataContext.GetType() == typeof(PersonalityPanelViewModel))
                {
                    var panel = (PersonalityPanelViewModel)pane.DataContext;
                    if(panel != null && panel.CanClosePers)
                    {
                        var guard = (IGuardClose)_viewModel;

                        // A close the conductor started itself passes through once without asking
                        // the guard again.
                        if(_isClosing)
                        {
                            _isClosing = false;
                            return;
                        }
                        // async is never set to true, so the callback always takes the else
                        // branch; its result cancels the close only if the callback runs before
                        // this handler returns.
                        bool async = false;
                        bool shouldEnd = false;
                        guard.CanClose(canClose => Execute.OnUIThread(() =>
                        {
                            if(async & canClose)
                            {
                                _isClosing = true;
                                _view.ExecuteCommand(ContentPaneCommands.Close);
                            }
                            else
                            {
                                e.Cancel = !canClose;
                            }
                            shouldEnd = true;
                        }));
                        return;
                    }
                    // When CanClosePers is false the personality pane is not closed.
                    e.Cancel = true;
                    return;
                }
                // Store a flag so that we handle the Closing event differently when the
                // ViewModel IGuardClose.CanClose method completes later.
                _isClosing = true;
            }
        }

    }
}
