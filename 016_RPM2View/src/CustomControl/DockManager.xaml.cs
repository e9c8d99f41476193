/*
 * Hosts a tab group pane (tabPane) that holds three fixed leading tabs tagged Home, Global and
 * Read, followed by content panes added at runtime. Keeps the scrolling tab header strip in step
 * with its content: scroll events hide headers that slide under the left edge and show or enable
 * the left and right repeat buttons, and button clicks step the strip one tab at a time. Selection
 * changes resolve the selected pane's view model through Caliburn.Micro, raise PersSelectionChange
 * and record the result in static fields, which the error marker logic later reads. Close requests
 * from DockWindowManager go through one handler that removes panes per view model type, with a
 * close-all mode counted down by Closeallcount.
 */
using Caliburn.Micro;
using Infragistics.Documents.Excel;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DockManager;
using Infragistics.Windows.DockManager.Events;
using RPM2_Utilities;
using RPM2_View;
using RPM2_View.Views.ErrorPanel;
using RPM2_View.Views.Main;
using RPM2_ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace RPM2_View.CustomControl
{
    /// <summary>
    /// Interaction logic for DockManager.xaml
    /// </summary>
    /// 
    public partial class DockManager : UserControl
    {
        /// <summary>
        /// Most recent pane created by AddPanel; each call overwrites it.
        /// </summary>
        private ContentPane _newContentPane;
        /// <summary>
        /// Passed to AddDockPanel subscribers as the command argument; within this class it is only
        /// ever assigned string.Empty.
        /// </summary>
        string _command;
        /// <summary>
        /// Tags of the fixed tabs; headers with these tags are never hidden by the scroll logic and
        /// are skipped when stepping left or right.
        /// </summary>
        string[] _nonScrollableTabs = { "Home", "Global", "Read" };
        /// <summary>
        /// Filled in DockManager_Loaded from the template part "imageerror"; because it is static,
        /// the last instance to load sets it for every instance.
        /// </summary>
        private static System.Windows.Controls.Image errorImage;
        /// <summary>
        /// Located by name on the first scroll event and cached; while still null, every later use
        /// is guarded.
        /// </summary>
        RepeatButton _leftRepeatBtnCtrl;
        RepeatButton _rightRepeatBtnCtrl;
        /// <summary>
        /// _boolScrollEvent makes the 15 pixel nudge fire only on alternate scroll events,
        /// _boolLeftRightBtnClick suppresses the nudge for the scroll a repeat button caused, and
        /// isCloseAllHandled switches the close handler into close-all mode.
        /// </summary>
        bool _boolScrollEvent, _boolLeftRightBtnClick, isCloseAllHandled;
        /// <summary>
        /// Static state shared by every instance: the last selected view model and its tab header,
        /// written on selection and read by the error marker and files menu logic.
        /// </summary>
        static Object activeobject;
        static PaneTabItem ActivePaneTab;
        /// <summary>
        /// Remaining close requests expected in close-all mode; the mode ends when it reaches zero.
        /// </summary>
        int Closeallcount;
        /// <summary>
        /// Subscribes to static DockWindowManager events, so those events keep a reference to this
        /// instance for as long as they exist.
        /// </summary>
        public DockManager()
        {
            InitializeComponent();
            tabPane.SelectionChanged += new SelectionChangedEventHandler(host_SelectionChanged);
            this.Loaded += new RoutedEventHandler(DockManager_Loaded);
            RPM2_View.MVVMFramework.DockWindowManager.CloseDockPanel += new RoutedEventHandler(DockWindowManager_CloseDockPanel);
            RPM2_View.MVVMFramework.DockWindowManager.CloseAllButtonClick += new RoutedEventHandler(DockWindowManager_CloseAllButtonClick);
        }
        /// <summary>
        /// Runs on ScrollChanged from the tab header ScrollViewer and does nothing unless the
        /// original source is that ScrollViewer. Order matters: header visibility is refreshed
        /// first, then the repeat buttons are located, the strip is nudged, the buttons are
        /// enabled, and finally the margin is adjusted according to whether the left button ended
        /// up visible.
        /// </summary>
        void TabGroupPane_ScrollEvent(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scrollViewer = null;
            ContentPane pane;

            if (e != null && e.OriginalSource != null && e.OriginalSource is ScrollViewer)
            {
                scrollViewer = e.OriginalSource as ScrollViewer;

                // Each non-fixed header is reset to Visible, then IsUserVisible hides it again if
                // its midpoint lies under the left button area; the returned value is ignored and
                // only the Visibility side effect counts.
                foreach (FrameworkElement item in tabPane.Items)
                {
                    // Items without a Tag and the fixed tabs are left untouched.
                    if (item != null && item.Tag != null && !_nonScrollableTabs.Contains(item.Tag.ToString()))
                    {
                        pane = item as ContentPane;
                        if (pane != null)
                        {
                            PaneTabItem ctrlTabItem = GetPaneTabCtrl(pane);
                            ctrlTabItem.Visibility = Visibility.Visible;
                            IsUserVisible(ctrlTabItem, scrollViewer);
                        }
                    }
                }

                // Both buttons are looked up by name under the ScrollViewer's parent, which is the
                // template part that holds them.
                if (_leftRepeatBtnCtrl == null)
                {
                    _leftRepeatBtnCtrl = CommonFunctionalities.GetChildOfTypeName<RepeatButton>(scrollViewer.Parent, "repBtnLeft");
                }
                if (_rightRepeatBtnCtrl == null)
                {
                    _rightRepeatBtnCtrl = CommonFunctionalities.GetChildOfTypeName<RepeatButton>(scrollViewer.Parent, "repBtnRight");
                }


                // The strip overflows when the content is wider than the viewport; for example, an
                // extent of 900 and a viewport of 600 give a ScrollableWidth of 300.
                if (scrollViewer.ExtentWidth > scrollViewer.ViewportWidth)
                {
                    // ScrollToHorizontalOffset raises another ScrollChanged, and on that event the
                    // flag is already true, so it lands in the else branch and clears it. The
                    // extra 15 pixels are therefore added once per pair of events; for example, an
                    // offset of 100 becomes 115 and then stops.
                    if ((e.HorizontalChange >= 0) && (_boolScrollEvent == false) && (_boolLeftRightBtnClick == false))
                    {
                        scrollViewer.ScrollToHorizontalOffset(e.HorizontalOffset + 15);
                        _boolScrollEvent = true;
                    }
                    else
                    {
                        _boolScrollEvent = false;
                    }

                    // Infragistics XamDockManager Personality Panel Left and Right Controls
                    if (_leftRepeatBtnCtrl != null)
                    {
                        if (_leftRepeatBtnCtrl.Visibility == Visibility.Collapsed)
                        {
                            _leftRepeatBtnCtrl.Visibility = Visibility.Visible;
                        }
                        // The left button is disabled only when the strip sits exactly at its
                        // start.
                        if (scrollViewer.ContentHorizontalOffset == 0)
                        {
                            _leftRepeatBtnCtrl.IsEnabled = false;
                        }
                        else
                        {
                            _leftRepeatBtnCtrl.IsEnabled = true;
                        }
                    }
                    if (_rightRepeatBtnCtrl != null)
                    {
                        if (_rightRepeatBtnCtrl.Visibility == Visibility.Collapsed)
                        {
                            _rightRepeatBtnCtrl.Visibility = Visibility.Visible;
                        }
                        // The right button is disabled when the strip is fully scrolled, by exact
                        // double comparison; with ScrollableWidth 300 that means an offset of
                        // exactly 300.
                        if (scrollViewer.ScrollableWidth == scrollViewer.ContentHorizontalOffset)
                        {
                            _rightRepeatBtnCtrl.IsEnabled = false;
                        }
                        else
                        {
                            _rightRepeatBtnCtrl.IsEnabled = true;
                        }
                    }
                }
                else
                {
                    // When nothing overflows, both buttons collapse, which also selects the
                    // no-left-gap margin below.
                    if (_leftRepeatBtnCtrl != null)
                    {
                        _leftRepeatBtnCtrl.Visibility = Visibility.Collapsed;
                    }
                    if (_rightRepeatBtnCtrl != null)
                    {
                        _rightRepeatBtnCtrl.Visibility = Visibility.Collapsed;
                    }
                }
                // Cleared on every event, so only the single scroll event that follows a button
                // click skips the nudge.
                _boolLeftRightBtnClick = false;
                // On a scroll event reset the scroll viewer margin 
                if (tabPane.Items.Count == 3 || (_leftRepeatBtnCtrl != null && _leftRepeatBtnCtrl.Visibility == System.Windows.Visibility.Visible))
                {
                    scrollViewer.Margin = new System.Windows.Thickness(0d, 0d, 10d, -1d);
                }
                else if (tabPane.Items.Count > 3)
                {
                    scrollViewer.Margin = new System.Windows.Thickness(15d, 0d, 10d, -1d);
                }
            }
        }

        /// <summary>
        /// Maps a pane to its header container through its logical TabControl parent's
        /// ItemContainerGenerator. Returns null for a null pane, a parent that is not a TabControl,
        /// or a container that has not been generated or is not a PaneTabItem.
        /// </summary>
        private static PaneTabItem GetPaneTabCtrl(ContentPane pane)
        {

            if (pane != null)
            {
                TabControl parent = System.Windows.LogicalTreeHelper.GetParent(pane) as TabControl;
                if (parent != null)
                {
                    return parent.ItemContainerGenerator.ContainerFromItem(pane) as PaneTabItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns false without touching Visibility when the element is not visible. Otherwise it
        /// hides the element when its horizontal midpoint is left of x = 15 in container
        /// coordinates: a left of -40 and a width of 100 give a midpoint of 10, so it is hidden; a
        /// left of -30 gives 20, so it stays visible.
        /// </summary>
        private static bool IsUserVisible(System.Windows.FrameworkElement element, System.Windows.FrameworkElement container)
        {
            if (!element.IsVisible) 
                return false;

            // TransformToAncestor requires the container to be a visual ancestor of the element;
            // otherwise WPF throws.
            Rect bounds = element.TransformToAncestor(container).TransformBounds(new System.Windows.Rect(0.0, 0.0, element.ActualWidth, element.ActualHeight));
            Rect rect = new Rect(0.0, 0.0, container.ActualWidth, container.ActualHeight);
            
            //Makes the control invisble when in the overflow area E.g, the '>' and '<' buttons
            if ((bounds.Width / 2.0) + bounds.Left -  15.0 < 0f)
            {
                element.Visibility = Visibility.Hidden;
            }
            else
            {
                element.Visibility = Visibility.Visible;
            }

            // Only the two top corners are tested, so a header that is partly inside the container
            // counts as visible.
            return rect.Contains(bounds.TopLeft) || rect.Contains(bounds.TopRight);
        }
        /// <summary>
        /// Repeat buttons in the header template route here, with movement enabled.
        /// </summary>
        private void RepeatButton_Click(object sender, RoutedEventArgs e)
        {
            ActivatetheTabs(e, true);
        }
        /// <summary>
        /// Returns the DataContext, not the pane itself, of the first pane flagged
        /// IsActiveDocument, or null if there is none.
        /// </summary>
        public Object GetActivePane()
        {
            foreach (FrameworkElement item in tabPane.Items)
            {
                if (item != null)
                {
                    ContentPane pane = item as ContentPane;
                    if (pane != null)
                    {
                        if (pane.IsActiveDocument == true) return pane.DataContext;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Acts only when the click came from a RepeatButton. It walks the non-fixed headers in
        /// order, collecting headers before the first visible one into InVisisbleItems and
        /// prepending the last of them to VisibleItems. Example: A and B are hidden and C and D are
        /// visible, giving InVisisbleItems [A, B] and VisibleItems [B, C, D].
        /// </summary>
        private void ActivatetheTabs(RoutedEventArgs e, bool _moveLeftRight)
        {
            double scrollwidth = 0, currentpanePosition;
            bool IsInVisibleArea = false;
            ContentPane firstVisible = null;
            ContentPane lastVisible = null;
            ContentPane pane = null;
            PaneTabItem ctrlTabItem = null;
            List<ContentPane> VisibleItems = new List<ContentPane>();
            List<ContentPane> InVisisbleItems = new List<ContentPane>();
            RepeatButton repeatBtn = null;
            
            if (e.OriginalSource is RepeatButton)
            {
                repeatBtn = e.OriginalSource as RepeatButton;
            }
            // Set before any scrolling so the ScrollChanged that follows skips the 15 pixel nudge;
            // it is set even when the source is not a RepeatButton.
            _boolLeftRightBtnClick = true;
            if (_moveLeftRight && (repeatBtn != null))
            {
                // The header strip is the ScrollViewer named HeaderPanel beside the clicked
                // button.
                ScrollViewer scrollviewer = CommonFunctionalities.GetChildOfTypeName<ScrollViewer>(repeatBtn.Parent, "HeaderPanel");

                foreach (FrameworkElement item in tabPane.Items)
                {
                    if (item != null)
                    {
                        pane = item as ContentPane;
                        if (pane != null)
                        {
                            ctrlTabItem = GetPaneTabCtrl(pane);
                            if (!_nonScrollableTabs.Contains(item.Tag.ToString()))
                            {
                                // When moving left, headers hidden under the left area are made
                                // Visible again before being measured, so they can be counted.
                                if (repeatBtn.Name == "repBtnLeft")
                                {
                                    ctrlTabItem.Visibility = Visibility.Visible;
                                }

                                IsInVisibleArea = IsUserVisible(ctrlTabItem, scrollviewer);
                                if (IsInVisibleArea == true)
                                {
                                    if (firstVisible != null)
                                    {
                                        VisibleItems.Add(firstVisible);
                                        firstVisible = null;
                                    }
                                    VisibleItems.Add(pane);
                                    lastVisible = pane;
                                }
                                if (VisibleItems.Count == 0)
                                {
                                    firstVisible = pane;
                                    InVisisbleItems.Add(pane);
                                }
                                if (lastVisible != null && IsInVisibleArea == false)
                                {
                                    lastVisible = pane;
                                    lastVisible = null;
                                }
                            }
                        }
                    }
                }

                // Bringing a zero-size rect at the origin of VisibleItems[0] into view scrolls the
                // strip until that header's left edge shows; in the example above, B comes into
                // view.
                if (repeatBtn.Name == "repBtnLeft" && VisibleItems.Count > 0)
                {
                    GetPaneTabCtrl(VisibleItems[0]).BringIntoView(new Rect
                    {
                        X = 0,
                        Y = 0,
                        Width = 0,
                        Height = 0
                    });
                }
                else if (repeatBtn.Name == "repBtnRight")
                {
                    // The target offset is absolute: the widths of the leading hidden headers plus
                    // the width of the second entry in VisibleItems. In the example, with A = 80,
                    // B = 90 and C = 100, the offset becomes 270, so the first fully visible
                    // header C scrolls past the left edge.
                    if (InVisisbleItems.Count > 0 && VisibleItems.Count > 0)
                    {
                        for (int i = 0; i < InVisisbleItems.Count; i++)
                        {
                            scrollwidth = scrollwidth + GetPaneTabCtrl(InVisisbleItems[i]).ActualWidth;
                        }
                        currentpanePosition = GetPaneTabCtrl(VisibleItems[1]).ActualWidth;
                        scrollwidth = scrollwidth + currentpanePosition;
                        scrollviewer.ScrollToHorizontalOffset(scrollwidth);
                    }
                    else if (VisibleItems.Count > 0)
                    {
                        // With no hidden headers before the visible ones, the strip scrolls by the
                        // first visible header's width; a 100-wide header gives an offset of 100.
                        scrollviewer.ScrollToHorizontalOffset(GetPaneTabCtrl(VisibleItems[0]).ActualWidth);
                    }
                }
            }
        }
        /// <summary>
        /// Maps the fixed tab tags to tabPane indexes 0, 1 and 2 and changes the selection only if
        /// it differs. The event args are never read, which is why ActivateOrDeActivateTabs can
        /// pass null; the sender must be a TabItem.
        /// </summary>
        private void TabItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TabItem tab = sender as TabItem;
            if (tab.Tag != null)
            {
                if (tab.Tag.ToString() == "Home" && tabPane.SelectedIndex != 0)
                {
                    tabPane.SelectedIndex = 0;
                    return;
                }
                else if (tab.Tag.ToString() == "Global" && tabPane.SelectedIndex != 1)
                {
                    tabPane.SelectedIndex = 1;
                    return;
                }
                else if (tab.Tag.ToString() == "Read" && tabPane.SelectedIndex != 2)
                {
                    tabPane.SelectedIndex = 2;
                    return;
                }
            }
        }
        /// <summary>
        /// Rebuilds the files menu in tabPane order: copies the entries, clears the menu and
        /// re-adds each entry whose Header is the same object as a pane's Header, since == on
        /// object compares references. Entries that match no pane are dropped. Every item in
        /// tabPane.Items must be a ContentPane or the casts throw.
        /// </summary>
        private void TabGroupPane_FilesMenuOpening(object sender, FilesMenuOpeningEventArgs e)
        {
            List<Object> lst = new List<Object>();

            foreach (object i in e.Items)
            {
                lst.Add(i);
            }
            e.Items.Clear();

            foreach (Control item in tabPane.Items)
            {
                for (int i = 0; i < lst.Count; i++)
                {
                    if (((System.Windows.Controls.MenuItem)lst[i]).Header == ((ContentPane)item).Header)
                    {
                        ((System.Windows.Controls.MenuItem)lst[i]).Header = ((System.Windows.Controls.MenuItem)lst[i]).Header.ToString().Replace("_", "__");
                        e.Items.Add(lst[i]);

                        // The doubling is reversed before comparing with the active tab header,
                        // which holds the undoubled text.
                        if (ActivePaneTab != null && ActivePaneTab.Header.ToString() == ((System.Windows.Controls.MenuItem)lst[i]).Header.ToString().Replace("__", "_"))
                        {
                            ((System.Windows.Controls.MenuItem)lst[i]).FontWeight = System.Windows.FontWeights.ExtraBold;
                        }
                        // At most one menu entry is kept per pane.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Acts only if CloseAllButThisClick has subscribers. With 7 items, 3 close requests are
        /// expected. The mode flag is set only after subscribers return, so close requests raised
        /// while they run are still handled in normal mode.
        /// </summary>
        private void DockWindowManager_CloseAllButtonClick(object sender, RoutedEventArgs e)
        {
            if (CloseAllButThisClick != null)
            {
                //4 is to exclude the predefined panes which cannot be closed
                Closeallcount = tabPane.Items.Count - 4;
                CloseAllButThisClick(sender, e);
                isCloseAllHandled = true;
            }
        }

        /// <summary>
        /// GetTemplateChild looks the part up in this control's own template, so it finds nothing
        /// until the template has been applied, which has happened by Loaded.
        /// </summary>
        private void DockManager_Loaded(object sender, RoutedEventArgs e)
        {
            errorImage = (Image)GetTemplateChild("imageerror");
        }

        /// <summary>
        /// Ignores the sender and the new value and re-evaluates the error marker for whichever tab
        /// is recorded as active, across all instances.
        /// </summary>
        public static void MyPropertyChangedHandler(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ErrorImageSetter();
        }
        /// <summary>
        /// Works as a trigger: WPF calls MyPropertyChangedHandler only when the effective value
        /// actually changes, so setting the same value twice refreshes nothing.
        /// </summary>
        public bool HasPersErrorImg
        {
            get { return (bool)GetValue(HasPersErrorImgProperty); }
            set { SetValue(HasPersErrorImgProperty, value); }
        }
        public static readonly DependencyProperty HasPersErrorImgProperty =
                    DependencyProperty.Register("HasPersErrorImg", typeof(bool), typeof(DockManager), new UIPropertyMetadata(MyPropertyChangedHandler));
        /// <summary>
        /// Holds the view model of the pane selected last or of the pane being closed, whichever
        /// happened most recently.
        /// </summary>
        public static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register("SelectedObject", typeof(object), typeof(DockManager));



        public object SelectedObject
        {
            get { return GetValue(SelectedObjectProperty); }
            set { SetValue(SelectedObjectProperty, value); }
        }



        /// <summary>
        /// Carries the new pane, its index in tabPane and the pending command string; AddPanel
        /// raises it.
        /// </summary>
        public delegate void DockManagerDelegate(ContentPane contentPane, int index, string Command);

        /// <summary>
        /// Forwards pane clicks to DockWindowManager's preview mouse move handler.
        /// </summary>
        private void pane_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            RPM2_View.MVVMFramework.DockWindowManager.DockWindowManager_PreviewMouseMove(sender, e);
        }
        /// <summary>
        /// The sender must be a Popup whose Child is a Grid. For each child of the first StackPanel
        /// found inside it, the descendant Border named IconAreaBackground gets a transparent
        /// background and border with no thickness, using fresh brushes on every opening.
        /// </summary>
        void PART_Popup_Opened(object sender, EventArgs e)
        {
            StackPanel _iconAreaPart = Infragistics.Windows.Utilities.GetDescendantFromType((sender as Popup).Child as Grid, typeof(StackPanel), false) as StackPanel;
            if (_iconAreaPart != null)
            {
                foreach (var item in _iconAreaPart.Children)
                {
                    Border _iconIconAreaBackground = Infragistics.Windows.Utilities.GetDescendantFromName(item as DependencyObject, "IconAreaBackground") as Border;
                    if (_iconIconAreaBackground != null)
                    {
                        _iconIconAreaBackground.Background = new SolidColorBrush(Colors.Transparent);
                        _iconIconAreaBackground.BorderThickness = new Thickness(0);
                        _iconIconAreaBackground.BorderBrush = new SolidColorBrush(Colors.Transparent);
                    }
                }
            }
        }
        /// <summary>
        /// Same lookup as GetPaneTabCtrl, but it also stores a found header in the static
        /// ActivePaneTab; when nothing is found the field is left as it was.
        /// </summary>
        static PaneTabItem GetPaneTab(ContentPane pane)
        {

            if (pane != null)
            {
                TabControl parent = System.Windows.LogicalTreeHelper.GetParent(pane) as TabControl;
                if (parent != null)
                {
                    ActivePaneTab = parent.ItemContainerGenerator.ContainerFromItem(pane) as PaneTabItem;

                    return ActivePaneTab;
                }
            }
            return null;
        }

        /// <summary>
        /// Acts only when an active tab is recorded. A personality view model must match the type
        /// exactly and reports an error when any entry's ErrObject or ErrChildObject exposes a
        /// public bool HasError that is true, read through reflection. A user profile, matched with
        /// is so subclasses count, reports an error when its error list is non-empty.
        /// </summary>
        static void ErrorImageSetter()
        {
            if (ActivePaneTab != null && activeobject.GetType() == typeof(PersonalityPanelViewModel))
            {
                SetErrorImage(((PersonalityPanelViewModel)activeobject).ErrorList.ListOfErrors.Any((a) => ((bool)a.ErrObject.GetType().GetProperty("HasError").GetValue(a.ErrObject)) == true || (a.ErrChildObject != null && (bool)a.ErrChildObject.GetType().GetProperty("HasError").GetValue(a.ErrChildObject))));

            }
            else if (ActivePaneTab != null && activeobject is UserProfileViewModel)
            {
                UserProfileViewModel userProfile = (UserProfileViewModel)activeobject;
                if (userProfile != null)
                    SetErrorImage((userProfile._errHandle.ListOfErrors.Count > 0));
            }
        }

        /// <summary>
        /// The error state is carried by the active tab's TabIndex: 1 means errors, 0 means none.
        /// No image is touched here.
        /// </summary>
        private static void SetErrorImage(bool errCount)
        {
            if (errCount == true)
            {
                ActivePaneTab.TabIndex = 1;
            }
            else
            {
                ActivePaneTab.TabIndex = 0;
            }
        }

        /// <summary>
        /// Raised with the resolved view model as the sender.
        /// </summary>
        public event RoutedEventHandler PersSelectionChange = null;
        /// <summary>
        /// The first branch needs a subscriber and an added item of exactly ContentPane. The view
        /// model is resolved from the pane's Content, published, and stored in the static fields
        /// before ErrorImageSetter runs, because that method reads them. The second branch handles
        /// a switch between two TabItems and only resynchronises the fixed tabs.
        /// </summary>
        private void host_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (PersSelectionChange != null && e.AddedItems.Count > 0 && e.AddedItems[0] != null && e.AddedItems[0].GetType() == typeof(ContentPane))
            {
                if (((ContentPane)((TabGroupPane)sender).SelectedItem) != null)
                {
                    if (((TabGroupPane)sender).SelectedItem.GetType() != typeof(TabGroupPane))
                    {
                        SelectedObject = Caliburn.Micro.ViewModelLocator.LocateForView((((ContentPane)((TabGroupPane)sender).SelectedItem).Content));
                        PersSelectionChange(SelectedObject, e);
                        activeobject = SelectedObject;
                        ActivePaneTab = GetPaneTab(((ContentPane)((TabGroupPane)sender).SelectedItem));

                        if (ActivePaneTab != null)
                        {
                            ActivePaneTab.BringIntoView();
                        }

                        ErrorImageSetter();
                        // Keeps the fixed TabItem strip in line with the selected pane.
                        ActivateOrDeActivateTabs();
                    }
                }
            }
            else if (e.AddedItems.Count > 0 && e.AddedItems[0] != null && e.AddedItems[0].GetType() == typeof(TabItem) && e.RemovedItems.Count > 0 && e.RemovedItems[0] != null && e.RemovedItems[0].GetType() == typeof(TabItem))
            {
                ActivateOrDeActivateTabs();
            }

        }

        /// <summary>
        /// The selected pane's Name, not its Tag, decides the action. Home, Global or Read select
        /// the matching TabItem and move tabPane to index 0, 1 or 2 through the mouse handler.
        /// Pers, UserProfile or VAC select the TabItem named tabitemEmpty. The selected item must
        /// be a ContentPane or the casts throw.
        /// </summary>
        private void ActivateOrDeActivateTabs()
        {
            string[] IsPersView = { "Pers", "UserProfile", "VAC" };
            if (tabPane.SelectedItem != null && ((ContentPane)tabPane.SelectedItem).Name == "Home")
            {
                TabItem Tabitem = CommonFunctionalities.GetChildOfTypeName<TabItem>(tabPane, "tabitemHome");
                if (Tabitem != null)
                {
                    Tabitem.IsSelected = true;
                    TabItem_PreviewMouseLeftButtonDown(Tabitem, null);
                }
            }
            else if (tabPane.SelectedItem != null && ((ContentPane)tabPane.SelectedItem).Name == "Global")
            {
                TabItem Tabitemglobal = CommonFunctionalities.GetChildOfTypeName<TabItem>(tabPane, "tabitemGlobal");
                if (Tabitemglobal != null)
                {
                    Tabitemglobal.IsSelected = true;
                    TabItem_PreviewMouseLeftButtonDown(Tabitemglobal, null);
                }
            }
            else if (tabPane.SelectedItem != null && ((ContentPane)tabPane.SelectedItem).Name == "Read")
            {
                TabItem Tabitemread = CommonFunctionalities.GetChildOfTypeName<TabItem>(tabPane, "tabitemRead");
                if (Tabitemread != null)
                {
                    Tabitemread.IsSelected = true;
                    TabItem_PreviewMouseLeftButtonDown(Tabitemread, null);
                }
            }

            if (tabPane.SelectedItem != null && IsPersView.Contains(((ContentPane)tabPane.SelectedItem).Name))
            {
                TabItem TabEmptyitem = CommonFunctionalities.GetChildOfTypeName<TabItem>(tabPane, "tabitemEmpty");
                if (TabEmptyitem != null)
                {
                    TabEmptyitem.IsSelected = true;
                }
            }

        }
        public event DockManagerDelegate AddDockPanel = null;
        /// <summary>
        /// Clears the pending command, then, only when NewClick has subscribers, passes the clicked
        /// MenuItem's Name to the shell model; NewClick itself is not raised. The original source
        /// must be a MenuItem.
        /// </summary>
        private void AddPersonality_Executed(object sender, RoutedEventArgs e)
        {
            _command = string.Empty;
            if (NewClick != null)
            {
                RPM2_View.Views.Main.RPMShellView.model.MenuItemClick(((System.Windows.Controls.MenuItem)e.OriginalSource).Name);
            }
        }
        /// <summary>
        /// Always asks the shell model for the Read menu action.
        /// </summary>
        private void ReadPersonality_Executed(object sender, RoutedEventArgs e)
        {
            RPM2_View.Views.Main.RPMShellView.model.MenuItemClick("Read");
        }
        /// <summary>
        /// Clears the pending command before raising OpenCopyClick, so a later AddPanel passes an
        /// empty command.
        /// </summary>
        private void Opencopy(object sender, RoutedEventArgs e)
        {
            _command = string.Empty;
            if (OpenCopyClick != null)
            {
                OpenCopyClick(sender, e);
            }
        }

        /// <summary>
        /// Plain dependency property with no change callback.
        /// </summary>
        public string OpenPath
        {
            get { return (string)GetValue(OpenPathProperty); }
            set { SetValue(OpenPathProperty, value); }
        }

        public static readonly DependencyProperty OpenPathProperty = DependencyProperty.Register("OpenPath", typeof(string), typeof(DockManager));

        private void OpenExistingPersonality(object sender, RoutedEventArgs e)
        {
            if (OpenClick != null)
            {
                OpenClick(sender, e);
            }
        }

        /// <summary>
        /// These button handlers only forward to static Print, Save and Export members on the
        /// error, license and network views; none of them touch this control's state.
        /// </summary>
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            ErrorsPanelView.Print();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            ErrorsPanelView.Save();
        }
        private void BtnExportClick(object sender, RoutedEventArgs e)
        {
            AACLicensesView.Export();
        }

        private void BtnPrintClick(object sender, RoutedEventArgs e)
        {
            AACLicensesView.Print();
        }

        private void BtnAACP25ExportClick(object sender, RoutedEventArgs e)
        {
            AACP25NetworksView.Export();
        }
        private void BtnAACP25PrintClick(object sender, RoutedEventArgs e)
        {
            AACP25NetworksView.Print();
        }
        /// <summary>
        /// Creates a pane that cannot be docked and appends it to tabPane. It raises AddDockPanel
        /// with the pane's index, for example index 4 when the pane is the fifth item, and then
        /// hooks the options menu so it opens empty.
        /// </summary>
        public ContentPane AddPanel()
        {
            RichTextBox box = new System.Windows.Controls.RichTextBox();
            box.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;

            _newContentPane = new ContentPane();
            _newContentPane.AllowDocking = false;
            _newContentPane.AllowFloatingOnly = false;

            // Keeps the left, right and bottom border thickness but drops the top.
            _newContentPane.BorderThickness = new Thickness(_newContentPane.BorderThickness.Left, 0, _newContentPane.BorderThickness.Right, _newContentPane.BorderThickness.Bottom);
            tabPane.Items.Add(_newContentPane);

            if (AddDockPanel != null)
            {
                AddDockPanel(_newContentPane, tabPane.Items.Count - 1, _command);
            }
            // The handler is attached after AddDockPanel subscribers have run, so any options menu
            // they open before this point is not cleared.
            _newContentPane.OptionsMenuOpening += new EventHandler<PaneOptionsMenuOpeningEventArgs>(_newContentPane_OptionsMenuOpening);
            return _newContentPane;
        }

        /// <summary>
        /// Removing every entry leaves the pane options menu empty.
        /// </summary>
        private void _newContentPane_OptionsMenuOpening(object sender, PaneOptionsMenuOpeningEventArgs e)
        {
            e.Items.Clear();
        }

        /// <summary>
        /// Opens NewTabContextMenu under the clicked button. It picks ContextMenuStyle2 when the
        /// button's right edge in DockManager coordinates plus 161 exceeds VirtualScreenWidth: a
        /// right edge of 1800 gives 1961, which exceeds 1920, so Style2 is used. The sender must be
        /// a DockManager and the source a Button.
        /// </summary>
        private void CommandBinding_Executed(object sender, RoutedEventArgs e)
        {
            ContextMenu menu = FindResource("NewTabContextMenu") as ContextMenu;
            if (((e.OriginalSource as System.Windows.Controls.Button).TransformToAncestor(sender as DockManager)).TransformBounds(new Rect(0, 0, (e.OriginalSource as System.Windows.Controls.Button).ActualWidth, (e.OriginalSource as System.Windows.Controls.Button).ActualHeight)).Right + 161 > SystemParameters.VirtualScreenWidth)
            {
                menu.Style = FindResource("ContextMenuStyle2") as Style;
            }
            else
            {
                menu.Style = FindResource("ContextMenuStyle1") as Style;
            }
            menu.PlacementTarget = (e.OriginalSource as System.Windows.Controls.Button);
            menu.IsOpen = true;
        }
        public event RoutedEventHandler NewClick = null;
        public event RoutedEventHandler OpenClick = null;
        public event RoutedEventHandler OpenCopyClick = null;
        /// <summary>
        /// Raised before CloseDock is read, so subscribers can set CloseDock to false to keep the
        /// pane open.
        /// </summary>
        public event RoutedEventHandler CloseDockPanel = null;
        public event RoutedEventHandler CloseAllButThisClick;

        public static void MyPropertyChangedHandlear(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Its callback does nothing, so changes to CloseDock have no immediate effect and are only
        /// read inside the close handler.
        /// </summary>
        public static readonly DependencyProperty CloseDockProperty =
                    DependencyProperty.Register("CloseDock", typeof(bool), typeof(DockManager), new UIPropertyMetadata(MyPropertyChangedHandlear));

        /// <summary>
        /// Read after CloseDockPanel is raised; it is reset to true when a close-all run finishes.
        /// </summary>
        public bool CloseDock
        {
            get { return (bool)GetValue(CloseDockProperty); }
            set { SetValue(CloseDockProperty, value); }
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// The sender is the PaneClosingEventArgs, and its OriginalSource is the pane being closed.
        /// In normal mode, a personality pane is kept open by marking the event Handled when
        /// CloseDock is false, and removed only if CanClosePers allows it. A user profile pane is
        /// removed whenever CloseDock is true. A VAC pane is removed when CloseVAC is true, without
        /// marking anything Handled.
        /// </summary>
        private void DockWindowManager_CloseDockPanel(object sender, RoutedEventArgs e)
        {
            try
            {
                if (isCloseAllHandled == false)
                {
                    
                    SelectedObject = Caliburn.Micro.ViewModelLocator.LocateForView((((PaneClosingEventArgs)sender).OriginalSource as ContentPane).Content);

                    //**Close** case for the Personality Top Panel
                    if (SelectedObject is PersonalityPanelViewModel)
                    {
                        if (CloseDockPanel != null) { CloseDockPanel(sender, e); }
                        if (CloseDock == false)
                        { ((PaneClosingEventArgs)sender).Handled = true; }
                        else if (((PersonalityPanelViewModel)Caliburn.Micro.ViewModelLocator.LocateForView((((PaneClosingEventArgs)sender).OriginalSource as ContentPane).Content)).CanClosePers == true)
                        { tabPane.Items.Remove((((PaneClosingEventArgs)sender).OriginalSource as ContentPane)); }
                    }

                    //**Close** case for the User Profile Panels
                    else if (SelectedObject is UserProfileViewModel)
                    {
                        if (CloseDockPanel != null) { CloseDockPanel(sender, e); }
                        if (CloseDock == false)
                        { ((PaneClosingEventArgs)sender).Handled = true; }
                        else
                        { tabPane.Items.Remove((((PaneClosingEventArgs)sender).OriginalSource as ContentPane)); }


                        // Refreshes the user profile list only when the last selected pane belongs
                        // to a radio operation view model.
                        RadioOperationViewModel radiooperationViewModel = activeobject as RadioOperationViewModel;
                        if (radiooperationViewModel != null)
                            radiooperationViewModel.UpdateUserProfileList();
                    }

                    //**Close** case for the VAC Panel
                    else if (SelectedObject is VACViewModel)
                    {
                        if (CloseDockPanel != null) { CloseDockPanel(sender, e); }
                        if (((VACViewModel)SelectedObject).CloseVAC == true)
                        { tabPane.Items.Remove((((PaneClosingEventArgs)sender).OriginalSource as ContentPane)); }
                    }
                }
                else
                {
                    // Every request counts down the counter, whatever its type and whether or not
                    // the pane is removed: with a count of 3, three requests end close-all mode.
                    Closeallcount = Closeallcount - 1;
                    SelectedObject = Caliburn.Micro.ViewModelLocator.LocateForView((((PaneClosingEventArgs)sender).OriginalSource as ContentPane).Content);
                    if (SelectedObject is PersonalityPanelViewModel)
                    {
                        if (((PersonalityPanelViewModel)SelectedObject).CanClosePers == true)
                        {
                            if (CloseDock == true) { tabPane.Items.Remove((((PaneClosingEventArgs)sender).OriginalSource as ContentPane)); }
                        }
                        else
                        { ((PersonalityPanelViewModel)Caliburn.Micro.ViewModelLocator.LocateForView((((PaneClosingEventArgs)sender).OriginalSource as ContentPane).Content)).CanClosePers = true; }
                    }
                    //Close case for the User Profile Panels
                    else if (SelectedObject is UserProfileViewModel && (CloseDock == true))
                    {
                        tabPane.Items.Remove((((PaneClosingEventArgs)sender).OriginalSource as ContentPane));
                    }

                    //Close case for the VAC Panel
                    else if (SelectedObject is VACViewModel && ((VACViewModel)SelectedObject).CloseVAC == true)
                    {

                        tabPane.Items.Remove((((PaneClosingEventArgs)sender).OriginalSource as ContentPane));
                    }
                    // Leaving close-all mode also restores CloseDock to true for the next normal
                    // close.
                    if (Closeallcount == 0)
                    {
                        isCloseAllHandled = false;
                        CloseDock = true;
                    }
                }
            }
            catch { throw; }
        }
        /// <summary>
        /// Defers SetComboThread to ApplicationIdle priority on the current thread's dispatcher, so
        /// it runs after the current selection change and pending work have finished.
        /// </summary>
        private void cmboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cmboCtrl = e.Source as ComboBox;

            if (cmboCtrl != null)
            {
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(()
                    => SetComboThread(cmboCtrl)));
            }
        }
        /// <summary>
        /// The DataContext must be an ErrorsPanelViewModel or the cast throws. Only the combo named
        /// RadioTypeCombo is affected, and its SelectedValue is set back to the view model's
        /// SelectedRadioType when that value is not null.
        /// </summary>
        private void SetComboThread(ComboBox comboBox)
        {
            if ((comboBox != null) && (comboBox.DataContext != null))
            {
                ErrorsPanelViewModel errorPanelViewModel = (ErrorsPanelViewModel)comboBox.DataContext;

                if ((errorPanelViewModel != null) && (comboBox.Name == "RadioTypeCombo") && (errorPanelViewModel.SelectedRadioType != null))
                {
                    comboBox.SelectedValue = errorPanelViewModel.SelectedRadioType;
                }
            }
        }
    }
}
