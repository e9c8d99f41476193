// Stand-in for the general part of the Infragistics WPF v16.1 controls (InfragisticsWPF4.v16.1), not
// served: Infragistics.Windows.Utilities, the Controls/Themes/Helpers/Selection types and the xmlns
// definitions the XAML of 016 names. Plain stand-in: types and members the callers use, no rendering.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://infragistics.com/Windows", "Infragistics.Windows")]
[assembly: XmlnsDefinition("http://infragistics.com/Windows", "Infragistics.Windows.Controls")]
[assembly: XmlnsDefinition("http://infragistics.com/Windows", "Infragistics.Windows.Themes")]
[assembly: XmlnsDefinition("http://infragistics.com/Editors", "Infragistics.Windows.Editors")]
[assembly: XmlnsDefinition("http://infragistics.com/DockManager", "Infragistics.Windows.DockManager")]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Windows")]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Windows.Themes")]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Windows.Editors")]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Windows.DockManager")]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml/wpf", "Infragistics.Windows")]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml/wpf", "Infragistics.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml/wpf", "Infragistics.Windows.Themes")]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml/wpf", "Infragistics.Windows.Editors")]
[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml/wpf", "Infragistics.Windows.DockManager")]

namespace Infragistics.Windows
{
    /// <summary>Tree helpers: walk the element tree up or down for a type or a name.</summary>
    public static class Utilities
    {
        public static DependencyObject GetAncestorFromType(DependencyObject descendant, Type type, bool allowSubclass)
        {
            for (var d = descendant == null ? null : Parent(descendant); d != null; d = Parent(d))
                if (allowSubclass ? type.IsInstanceOfType(d) : d.GetType() == type) return d;
            return null;
        }

        public static DependencyObject GetDescendantFromType(DependencyObject parent, Type type, bool allowSubclass)
            => Find(parent, d => allowSubclass ? type.IsInstanceOfType(d) : d.GetType() == type);

        public static DependencyObject GetDescendantFromName(DependencyObject parent, string name)
            => Find(parent, d => d is FrameworkElement fe && fe.Name == name);

        static DependencyObject Parent(DependencyObject d)
            => d is Visual ? VisualTreeHelper.GetParent(d) ?? LogicalTreeHelper.GetParent(d) : LogicalTreeHelper.GetParent(d);

        static DependencyObject Find(DependencyObject parent, Func<DependencyObject, bool> match)
        {
            if (!(parent is Visual)) return null;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var c = VisualTreeHelper.GetChild(parent, i);
                if (match(c)) return c;
                var r = Find(c, match);
                if (r != null) return r;
            }
            return null;
        }
    }
}

namespace Infragistics.Windows.Controls
{
    public class CardPanel : Panel { }
    public class ExpansionIndicator : ToggleButton { }

    public static class ContentPresenterUtilities
    {
        public static readonly DependencyProperty IsPrimaryLayoutContainerProperty = DependencyProperty.RegisterAttached(
            "IsPrimaryLayoutContainer", typeof(bool), typeof(ContentPresenterUtilities), new PropertyMetadata(false));
        public static bool GetIsPrimaryLayoutContainer(DependencyObject d) => (bool)d.GetValue(IsPrimaryLayoutContainerProperty);
        public static void SetIsPrimaryLayoutContainer(DependencyObject d, bool value) => d.SetValue(IsPrimaryLayoutContainerProperty, value);
    }

    public interface ICondition { bool IsMatch(object value, ConditionEvaluationContext context); }
    public class ConditionEvaluationContext { }
    public class ConditionGroup : ObservableCollection<ICondition> { }
    public enum ComparisonOperator { Equals, NotEquals, LessThanOrEqualTo, GreaterThanOrEqualTo }

    public class ComparisonCondition : ICondition
    {
        /// <summary>
        /// Both arguments are dropped in this stub and IsMatch always returns false; the library's
        /// ComparisonCondition tests a value against the operand with the given operator.
        /// </summary>
        public ComparisonCondition(ComparisonOperator op, object value) { }
        public bool IsMatch(object value, ConditionEvaluationContext context) => false;
    }
}

namespace Infragistics.Windows.Controls.Events
{
    public class ExecutedCommandEventArgs : RoutedEventArgs { public RoutedCommand Command { get; set; } }
}

namespace Infragistics.Windows.Selection
{
    public interface ISelectableItem { }
}

namespace Infragistics.Windows.Helpers
{
    public static class FocusWithinManager
    {
        public static void RegisterType(Type type, PropertyChangedCallback callback) { }
    }
}

namespace Infragistics.Windows.Themes
{
    public static class Theming
    {
        public static readonly DependencyProperty ApplyThemeProperty = DependencyProperty.RegisterAttached(
            "ApplyTheme", typeof(bool), typeof(Theming), new PropertyMetadata(false));
        public static bool GetApplyTheme(DependencyObject d) => (bool)d.GetValue(ApplyThemeProperty);
        public static void SetApplyTheme(DependencyObject d, bool value) => d.SetValue(ApplyThemeProperty, value);
    }
}
