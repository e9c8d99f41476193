/*
 * Drives a docked panel that lists radio task progress and blinks its tab while tasks run or fail.
 * The first Loaded fetches the StatusViewModel, subscribes to it and to its CurrentStatus
 * collection, and builds the blink styles and opacity animation. Each task added to the collection
 * gets a PropertyChanged hook, so a status change updates the local failure counter and the
 * model's IsInProgress and CurrentProgressCount. The count change comes back through
 * model_PropertyChanged into BlinkStatusPane, which picks the normal or error blink while the pane
 * is unpinned. Mouse handlers open a per-row detail border with the hovered task's process list
 * and collapse it when the pointer leaves.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Infragistics.Windows.Controls;
using Infragistics.Windows.Controls.Events;
using RPM2_Utilities;
using Caliburn.Micro;
using RPM2_View.Helper;
using Infragistics.Windows.DockManager;
using RPM2_ViewModel;
using System.Windows.Threading;
namespace RPM2_View.Views.Main
{
    /// <summary>
    /// Interaction logic for StatusView.xaml
    /// </summary>
    public partial class StatusView : UserControl
    {
        /// <summary>
        /// Counts consecutive size changes while the pane is pinned; any unpinned resize resets it,
        /// so the width check runs only on the first pinned resize.
        /// </summary>
        private int count = 0;
        private StatusViewModel model;
        /// <summary>
        /// Detail border currently open; MouseLeave collapses it and clears this field.
        /// </summary>
        private Border brdStatusTooltip;
        /// <summary>
        /// Last border opened, collapsed on the next hover so only one detail shows at a time.
        /// </summary>
        private Border brdPrevStatusToolTip;
        /// <summary>
        /// Screen position of the pointer when a detail border opened, compared in MouseLeave.
        /// </summary>
        private Point initialMousePosition;
        public StatusView()
        {
            InitializeComponent();
            this.Loaded += StatusView_Loaded;
            this.SizeChanged += StatusView_SizeChanged;
        }

        /// <summary>
        /// Example: the first resize after pinning sets count to 1, and a SplitPane 180 wide is
        /// raised to 250; the next resize makes count 2 and is skipped; unpinning sets it back to
        /// 0.
        /// </summary>
        private void StatusView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Exact type comparisons are used, so a subclass of ContentPane, TabGroupPane or
            // SplitPane does not match.
            if (Parent.GetType() == typeof(ContentPane))
            {
                if (((ContentPane)Parent).IsPinned)
                    count += 1;
                else count = 0;
                if (count == 1)
                {
                    if (((ContentPane)Parent).Parent.GetType() == typeof(TabGroupPane) &&
                        ((TabGroupPane)((ContentPane)Parent).Parent).Parent.GetType() == typeof(SplitPane) &&
                        ((SplitPane)((TabGroupPane)((ContentPane)Parent).Parent).Parent).Width < 250)
                    {
                        ((SplitPane)((TabGroupPane)((ContentPane)Parent).Parent).Parent).Width = 250;
                    }
                }
            }
        }

        private void cs_MouseEnter(object sender, MouseEventArgs e)
        {
            Border brdtooltip = null;
            // The hovered row's detail is found by walking up to the nearest Grid and then down
            // its logical tree for the border named brdStatusTooltip, whose DataContext is that
            // row's task.
            Grid viewer = CommonFunctionalities.FindParent<Grid>(sender as DependencyObject);
            if (viewer != null)
            {
                Border brd = RPMFocusManager.FindLogicalDescendentByName(viewer, "brdStatusTooltip") as Border;
                if (brd != null)
                {
                    brdtooltip = brd;
                }
            }
            if (brdtooltip != null)
            {
                ListBox listBoxItem = null;
                if (listBoxItem == null) { listBoxItem = brdtooltip.FindName("listStatus") as ListBox; };
                if (lstRadioOpStatus != null)
                {
                    // Uses the hovered row's task as the one whose details are shown.
                    statusMsg = brdtooltip.DataContext as RadioTaskProgress;
                }

                if (listBoxItem != null && statusMsg != null)
                {
                    // The detail list binds straight to the task's ProcessCollections, so later
                    // changes to that collection show without another hover.
                    listBoxItem.ItemsSource = statusMsg.ProcessCollections;
                }
                brdtooltip.Focusable = false;
                brdStatusTooltip = brdtooltip;
                if (brdPrevStatusToolTip != null)
                {
                    brdPrevStatusToolTip.Visibility = Visibility.Collapsed;
                }
                if (statusMsg != null)
                {
                    // The border is made visible only when the hovered row has a task; otherwise it
                    // stays collapsed.
                    brdtooltip.Visibility = Visibility.Visible;
                }
                brdPrevStatusToolTip = brdtooltip;
                // Control.MousePosition gives screen coordinates, so the value stays comparable
                // however the panel has scrolled or moved.
                initialMousePosition = new Point(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y);
            }
        }

        private ContentPane statusPane;
        private PaneTabItem statusPaneTab;
        /// <summary>
        /// Loaded can fire more than once. The first time sets up the model link, the pane and tab
        /// references and the animation; later times only re-evaluate blinking from the current
        /// progress count.
        /// </summary>
        private void StatusView_Loaded(object sender, RoutedEventArgs e)
        {
            if (model == null)
            {
                model = (StatusViewModel)ViewModelLocator.LocateForView(this);
                model.PropertyChanged += model_PropertyChanged;
                model.IsInProgress = true;
                statusPane = (ContentPane)Parent;
                statusPane.ExecutedCommand += OnCommandExecuted;
                TabControl tbCtrl = LogicalTreeHelper.GetParent(statusPane) as TabControl;
                if (tbCtrl != null)
                {
                    statusPaneTab = tbCtrl.ItemContainerGenerator.ContainerFromItem(statusPane) as PaneTabItem;
                }
                blinkStyle = (Style)(this.FindResource("BlinkTabStyle"));
                blinkErrorStyle = (Style)(this.FindResource("BlinkErrorStyle"));
                // Opacity goes from 1 to 0.3 and back without end; with FillBehavior.Stop the tab
                // does not stay dimmed once the animation stops, and Completed also sets opacity
                // back to 1.
                blinkAnimation = new DoubleAnimation()
                {
                    From = 1d,
                    To = 0.3d,
                    AutoReverse = true,
                    RepeatBehavior = RepeatBehavior.Forever,
                    FillBehavior = FillBehavior.Stop,
                };
                blinkAnimation.Completed += ((s, a) =>
                {
                    statusPaneTab.Opacity = 1;
                });
            }
            else
            {
                if (statusPane != null && !statusPane.IsPinned && (model.CurrentProgressCount > 0))
                {
                    BlinkStatusTab(blinkStyle, blinkAnimation);
                }
                // If BlinkTabStyle cannot be resolved from the tab, blinking is restarted when
                // tasks are running or cleared when none are, and the failure counter is reset.
                Style style = (Style)statusPaneTab.TryFindResource("BlinkTabStyle");
                if (style == null)
                {
                    if (statusPane != null && (model.CurrentProgressCount > 0))
                    {
                        BlinkStatusTab(blinkStyle, blinkAnimation);
                    }
                    else if (statusPane != null && (model.CurrentProgressCount == 0))
                    {
                        BlinkStatusTab(null, null);
                    }
                    _failedCount = 0;
                }
            }
            model.CurrentStatus.CollectionChanged += Status_CollectionChanged;
        }

        #region BlinkingAnimation When OperationStatus happens

        /// <summary>
        /// When a command runs on the pane while it is unpinned and tasks are in progress, the
        /// normal blink is started again.
        /// </summary>
        private void OnCommandExecuted(object sender, ExecutedCommandEventArgs e)
        {
            statusPane = (ContentPane)sender;
            if (!statusPane.IsPinned && (model.CurrentProgressCount > 0))
            {
                BlinkStatusTab(blinkStyle, blinkAnimation);
            }
        }

        void model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only CurrentProgressCount triggers a blink update; item_PropertyChanged sets that
            // count on each task status change, so status changes reach BlinkStatusPane this way.
            if (e.PropertyName == "CurrentProgressCount")
            {
                BlinkStatusPane();
            }
        }
        #endregion

        private Style blinkStyle;
        private Style blinkErrorStyle;
        DoubleAnimation blinkAnimation;
        /// <summary>
        /// Number of Failed transitions since the last reset. It is reset by an InProgress
        /// transition, by the Loaded fallback, or by BlinkStatusPane while the pane is active.
        /// </summary>
        private int _failedCount = 0;
        /// <summary>
        /// Task of the row last hovered; it is also read by txtStatusMessage_TextChanged.
        /// </summary>
        RadioTaskProgress statusMsg;

        #region Remove Operation Status

        private void CloseSelectedItem(object sender, RoutedEventArgs e)
        {
            if (model != null && lstRadioOpStatus != null)
            {
                // With nothing selected the cast yields null, and null is passed on to the model.
                model.RemoveSelectedStatusTasks(lstRadioOpStatus.SelectedValue as RadioTaskProgress);
            }
        }

        // The remove buttons hand their kind of task to the view model.
        private void RemoveSuccessClick(object sender, RoutedEventArgs e) { model?.RemoveStatus(RadioTaskProgress.ProgressStatusEnum.Successful); }

        private void RemoveFailureClick(object sender, RoutedEventArgs e) { model?.RemoveStatus(RadioTaskProgress.ProgressStatusEnum.Failed); }

        private void RemoveAllClick(object sender, RoutedEventArgs e) { model?.RemoveStatus(RadioTaskProgress.ProgressStatusEnum.All); }
        #endregion

        #region BlinkStatus
        /// <summary>
        /// Blinking Operation status with ErrorStyle means operation status is failure or fail
        /// blinking with RegularStyle means operation tabStatus is progress or success (Default)
        /// </summary>
        private void BlinkStatusPane()
        {
            // Example: unpinned with _failedCount 2 gives the error blink; with 0 failures and
            // CurrentProgressCount 3 gives the normal blink; with 0 and 0 the style is cleared and
            // the animation removed.
            if (statusPane != null && !statusPane.IsPinned)
            {
                if (_failedCount > 0)
                {
                    BlinkStatusTab(blinkErrorStyle, blinkAnimation);
                }
                if (_failedCount == 0)
                {
                    if (model.CurrentProgressCount > 0)
                    {
                        BlinkStatusTab(blinkStyle, blinkAnimation);
                    }
                    else
                    {
                        BlinkStatusTab(null, null);
                    }
                }
            }
            // Failures are forgotten only when this runs while the pane is the active pane, so an
            // inactive pane keeps the error blink on later count changes.
            if (statusPane != null && statusPane.IsActivePane)
            {
                _failedCount = 0;
            }
        }
        #endregion
        #region ToolTip

        private void l_StatusTooltip_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Border l_StatusTooltip = sender as Border;
            if (l_StatusTooltip != null && l_StatusTooltip.Visibility == Visibility.Visible)
            {
                // The scroll is queued at Render priority so it runs after the newly visible
                // border has been laid out.
                Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() => BringItemIntoView(l_StatusTooltip)), DispatcherPriority.Render);
            }
        }

        #region event for grid in img_MouseEnter
        private void parentDckPnl_MouseLeave(object sender, MouseEventArgs e)
        {
            Point finalMousePosition = new Point(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y);
            bool isMouseMoved = true;
            // The border stays open if either coordinate is unchanged. Example: opened at
            // (100,200), left at (100,250) counts as not moved, because X matches.
            if (finalMousePosition.X == initialMousePosition.X ||
                finalMousePosition.Y == initialMousePosition.Y)
            {
                isMouseMoved = false;
            }
            if (brdStatusTooltip != null & isMouseMoved)
            {
                brdStatusTooltip.Visibility = Visibility.Collapsed;
                brdStatusTooltip = null;
            }
        }
        #endregion 

        private void BringItemIntoView(Border l_StatusTooltip)
        {
            if (lstRadioOpStatus != null)
            {
                ListBoxItem currentItem = CommonFunctionalities.FindParent<ListBoxItem>(l_StatusTooltip);
                if (currentItem != null)
                {
                    int curentIndex = lstRadioOpStatus.Items.IndexOf(l_StatusTooltip.DataContext);
                    // The next row is scrolled into view to give the opened border room below.
                    // Example with 10 rows: index 3 scrolls to row 4; index 8 fails 8 < 8 and
                    // scrolls to row 9, the last.
                    if (curentIndex < lstRadioOpStatus.Items.Count - 2)
                    {
                        lstRadioOpStatus.ScrollIntoView(lstRadioOpStatus.Items[curentIndex + 1]);
                    }
                    else if (lstRadioOpStatus.Items.Count > 0)
                    {
                        lstRadioOpStatus.ScrollIntoView(lstRadioOpStatus.Items[lstRadioOpStatus.Items.Count - 1]);
                    }
                    currentItem.BringIntoView();
                }
            }
        }
        #endregion
        #region StatusTab Blinks

        private void BlinkStatusTab(Style style, DoubleAnimation blinkAnimation)
        {
            
            // The tab container is looked up again on each call; if the pane's parent is not a
            // TabControl, the previously found tab is used.
            TabControl tbCtrl = LogicalTreeHelper.GetParent((ContentPane)Parent) as TabControl;
            if (tbCtrl != null)
            {
                statusPaneTab = tbCtrl.ItemContainerGenerator.ContainerFromItem((ContentPane)Parent) as PaneTabItem;
            }
            // A null style clears the tab's blink style, and a null animation removes any running
            // opacity animation, which is how BlinkStatusTab(null, null) stops blinking.
            statusPaneTab.Style = style;
            statusPaneTab.BeginAnimation(PaneTabItem.OpacityProperty, blinkAnimation);
        }
        #endregion

        #region OpStatus PropertyChanged

        void Status_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Keeps the per-task PropertyChanged hooks in step with the collection: removed tasks
            // are unhooked and added tasks are hooked.
            if (e != null)
            {
                if (e.OldItems != null)
                {
                    foreach (RadioTaskProgress item in e.OldItems)
                    {
                        item.PropertyChanged -= item_PropertyChanged;
                    }
                }

                if (e.NewItems != null)
                {
                    foreach (RadioTaskProgress item in e.NewItems)
                    {
                        item.PropertyChanged += item_PropertyChanged;
                    }
                }
            }
        }

        void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Example: two tasks InProgress, and one turns Failed. _failedCount becomes 1,
            // IsInProgress stays true and CurrentProgressCount becomes 1, so an unpinned pane
            // switches to the error blink.
            if (e.PropertyName == "ProgressStatus")
            {
                RadioTaskProgress rp = sender as RadioTaskProgress;
                if (rp.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.Failed)
                {
                    _failedCount++;
                }
                else if (rp.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.InProgress)
                {
                    _failedCount = 0;
                }

                // Both values are recomputed over every task rather than adjusted, so they stay
                // right whichever task changed.
                model.IsInProgress = model.CurrentStatus.Any(st => st.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.InProgress);
                model.CurrentProgressCount = (model.CurrentStatus.Where(r => r.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.InProgress).Count());
            }
        }

        private void txtStatusMessage_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txtStatusMessage = sender as TextBox;
            if (txtStatusMessage != null)
            {
                // An empty message box is filled with the hovered task's error text, but only
                // while its detail border is open.
                if (statusMsg != null)
                {
                    if (brdPrevStatusToolTip != null && brdPrevStatusToolTip.Visibility == Visibility.Visible)
                    {
                        if (String.IsNullOrEmpty(txtStatusMessage.Text))
                        {
                            if (!String.IsNullOrEmpty(statusMsg.ErrorString))
                            {
                                // The verbatim pattern matches the four literal characters
                                // backslash, n, backslash, r, not a real line break. Example: the
                                // text Timeout\n\rRetry becomes TimeoutRetry.
                                txtStatusMessage.Text = statusMsg.ErrorString.Replace(@"\n\r", "");
                            }
                        }
                    }
                }
            }
        }

        #endregion

    }
}
