// Stand-in for the Infragistics WPF v16.1 dock manager (Infragistics.Windows.DockManager: XamDockManager,
// DocumentContentHost, SplitPane, TabGroupPane, ContentPane, PaneTabItem, ContentPaneCommands and their
// events), not served. Plain stand-in: the types and members 016 uses, no docking, flyout or rendering logic.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using Infragistics.Windows.Controls.Events;
using Infragistics.Windows.DockManager.Events;

namespace Infragistics.Windows.DockManager
{
    public class XamDockManager : ContentControl
    {
        public static readonly DependencyProperty InitialLocationProperty = DependencyProperty.RegisterAttached(
            "InitialLocation", typeof(InitialPaneLocation), typeof(XamDockManager));
        public static readonly DependencyProperty PaneLocationProperty = DependencyProperty.RegisterAttached(
            "PaneLocation", typeof(PaneLocation), typeof(XamDockManager));
        public static void SetInitialLocation(DependencyObject d, InitialPaneLocation value) => d.SetValue(InitialLocationProperty, value);
        public static PaneLocation GetPaneLocation(DependencyObject d) => (PaneLocation)d.GetValue(PaneLocationProperty);
        public static XamDockManager GetDockManager(DependencyObject d)
        {
            for (var p = d; p != null; p = LogicalTreeHelper.GetParent(p)) if (p is XamDockManager m) return m;
            return null;
        }
        public ObservableCollection<SplitPane> Panes { get; } = new ObservableCollection<SplitPane>();
        public ContentPane CurrentFlyoutPane { get; set; }
        public bool HasDocumentContentHost => Content is DocumentContentHost;
        public UnpinnedTabHoverAction UnpinnedTabHoverAction { get; set; }
        /// <summary>
        /// This event is never raised in this stub; the library raises it while a pane is dragged
        /// over a place where it could be docked.
        /// </summary>
        public event EventHandler<PaneDragOverEventArgs> PaneDragOver;
    }

    [ContentProperty("Panes")]
    public class DocumentContentHost : Control
    {
        public ObservableCollection<SplitPane> Panes { get; } = new ObservableCollection<SplitPane>();
    }

    [ContentProperty("Panes")]
    public class SplitPane : FrameworkElement
    {
        public ObservableCollection<FrameworkElement> Panes { get; } = new ObservableCollection<FrameworkElement>();
    }

    public class TabGroupPane : TabControl
    {
        public event EventHandler<FilesMenuOpeningEventArgs> FilesMenuOpening;
    }

    public class ContentPane : HeaderedContentControl
    {
        public bool AllowClose { get; set; } = true;
        public bool? AllowDocking { get; set; }
        public bool? AllowDockingBottom { get; set; }
        public bool? AllowDockingFloating { get; set; }
        public bool? AllowDockingLeft { get; set; }
        public bool? AllowDockingRight { get; set; }
        public bool? AllowDockingTop { get; set; }
        public bool? AllowFloatingOnly { get; set; }
        public bool? AllowInDocumentHost { get; set; }
        public bool AllowPinning { get; set; } = true;
        public PaneCloseAction CloseAction { get; set; }
        public Visibility CloseButtonVisibility { get; set; }
        public Visibility WindowPositionMenuVisibility { get; set; }
        public ImageSource Image { get; set; }
        public object TabHeader { get; set; }
        public bool IsActiveDocument { get; set; }
        public bool IsActivePane { get; set; }
        public bool IsPinned { get; set; } = true;
        /// <summary>
        /// Activates nothing and always returns false in this stub; the library's
        /// ContentPane.Activate makes the pane the active pane.
        /// </summary>
        public bool Activate() => false;
        /// <summary>
        /// Runs nothing and always returns false in this stub, unlike the library, which executes
        /// the given pane command.
        /// </summary>
        public bool ExecuteCommand(RoutedCommand command) => false;
        /// <summary>
        /// The stub never raises these events; the library raises Closing before a pane closes,
        /// with Cancel able to keep it open, and Closed after it has closed.
        /// </summary>
        public event EventHandler<PaneClosedEventArgs> Closed;
        public event EventHandler<PaneClosingEventArgs> Closing;
        public event EventHandler<ExecutedCommandEventArgs> ExecutedCommand;
        public event EventHandler<PaneOptionsMenuOpeningEventArgs> OptionsMenuOpening;
    }

    public class PaneTabItem : TabItem { public ContentPane Pane => Content as ContentPane; }
    public class DocumentTabPanel : TabPanel { }

    public static class ContentPaneCommands
    {
        public static readonly RoutedCommand Close = new RoutedCommand("Close", typeof(ContentPaneCommands));
        public static readonly RoutedCommand CloseAllButThis = new RoutedCommand("CloseAllButThis", typeof(ContentPaneCommands));
        public static readonly RoutedCommand FlyIn = new RoutedCommand("FlyIn", typeof(ContentPaneCommands));
        public static readonly RoutedCommand Flyout = new RoutedCommand("Flyout", typeof(ContentPaneCommands));
        public static readonly RoutedCommand TogglePinnedState = new RoutedCommand("TogglePinnedState", typeof(ContentPaneCommands));
    }

    public enum InitialPaneLocation { DockedLeft, DockedTop, DockedRight, DockedBottom, FloatingOnly }
    public enum PaneLocation { Unknown, DockedLeft, DockedTop, DockedRight, DockedBottom, FloatingOnly }
    public enum PaneCloseAction { Default, RemovePane }
    public enum UnpinnedTabHoverAction { Default, None }
}

namespace Infragistics.Windows.DockManager.Events
{
    public class FilesMenuOpeningEventArgs : RoutedEventArgs { public ObservableCollection<object> Items { get; } = new ObservableCollection<object>(); }
    public class PaneOptionsMenuOpeningEventArgs : RoutedEventArgs { public ObservableCollection<object> Items { get; } = new ObservableCollection<object>(); }
    public class PaneClosingEventArgs : RoutedEventArgs { public bool Cancel { get; set; } }
    public class PaneClosedEventArgs : RoutedEventArgs { }
    public class PaneDragOverEventArgs : RoutedEventArgs { }
}
