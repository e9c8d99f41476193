// Stands in for Caliburn.Micro's ViewModelBinder and ConventionManager (3.x API, WPF). Binding sets the
// view's DataContext, attaches the view to the view model and applies the name conventions: an element
// named like a view-model method runs it on Click (enabled by a Can<Name> property if there is one); an
// element named like a property gets its convention property bound to it, unless already bound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Caliburn.Micro
{
    public class ElementConvention
    {
        public Type ElementType;
        /// <summary>The property of an element that a same-named view-model property binds to.</summary>
        public Func<DependencyObject, DependencyProperty> GetBindableProperty;
        internal BindingMode Mode;
    }

    public static class ConventionManager
    {
        static readonly Dictionary<Type, ElementConvention> conventions = new Dictionary<Type, ElementConvention>();

        static ConventionManager()
        {
            Add(typeof(ContentControl), ContentControl.ContentProperty, BindingMode.OneWay);
            Add(typeof(TextBox), TextBox.TextProperty, BindingMode.TwoWay);
            Add(typeof(TextBlock), TextBlock.TextProperty, BindingMode.OneWay);
            Add(typeof(ToggleButton), ToggleButton.IsCheckedProperty, BindingMode.TwoWay);
            Add(typeof(RangeBase), RangeBase.ValueProperty, BindingMode.TwoWay);
            Add(typeof(ItemsControl), ItemsControl.ItemsSourceProperty, BindingMode.OneWay);
        }

        static void Add(Type elementType, DependencyProperty property, BindingMode mode)
        {
            conventions[elementType] = new ElementConvention { ElementType = elementType, GetBindableProperty = e => property, Mode = mode };
        }

        /// <summary>The convention of the type or its nearest base type that has one; null if none has.</summary>
        public static ElementConvention GetElementConvention(Type elementType)
        {
            for (var type = elementType; type != null; type = type.BaseType)
            {
                ElementConvention convention;
                if (conventions.TryGetValue(type, out convention)) return convention;
            }
            return null;
        }

        public static bool HasBinding(FrameworkElement element, DependencyProperty property)
        {
            return BindingOperations.GetBindingBase(element, property) != null;
        }
    }

    public static class ViewModelBinder
    {
        static readonly ConditionalWeakTable<DependencyObject, object> bound = new ConditionalWeakTable<DependencyObject, object>();

        public static void Bind(object viewModel, DependencyObject view, object context)
        {
            var element = view as FrameworkElement;
            if (element == null) return;
            (viewModel as IViewAware)?.AttachView(view, context);
            element.DataContext = viewModel;
            object boundModel;
            if (bound.TryGetValue(view, out boundModel))
            {
                if (ReferenceEquals(boundModel, viewModel)) return;
                bound.Remove(view);
            }
            bound.Add(view, viewModel);
            var root = (bool)element.GetValue(View.IsGeneratedProperty) && element is ContentControl generated
                ? generated.Content as FrameworkElement : element;
            if (root != null) BindNamedElements(viewModel, root);
        }

        /// <summary>Walks the logical tree; a nested UserControl or Window has names of its own and is not entered.</summary>
        static void BindNamedElements(object viewModel, DependencyObject node)
        {
            foreach (var child in LogicalTreeHelper.GetChildren(node))
            {
                var element = child as FrameworkElement;
                if (element == null) continue;
                if (!string.IsNullOrEmpty(element.Name)) BindElement(viewModel, element);
                if (!(element is UserControl) && !(element is Window)) BindNamedElements(viewModel, element);
            }
        }

        /// <summary>The most derived public property of that name (a hidden one is passed over).</summary>
        static PropertyInfo FindProperty(Type type, string name)
        {
            return type.GetProperties().FirstOrDefault(p => p.Name == name);
        }

        static void BindElement(object viewModel, FrameworkElement element)
        {
            var modelType = viewModel.GetType();
            var method = modelType.GetMethod(element.Name, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
            var routedEvent = element is MenuItem ? MenuItem.ClickEvent : element is ButtonBase ? ButtonBase.ClickEvent : null;
            if (method != null && routedEvent != null)
            {
                element.AddHandler(routedEvent, new RoutedEventHandler((s, e) => method.Invoke(viewModel, null)));
                if (FindProperty(modelType, "Can" + element.Name) != null && !ConventionManager.HasBinding(element, UIElement.IsEnabledProperty))
                    element.SetBinding(UIElement.IsEnabledProperty, new Binding("Can" + element.Name) { Mode = BindingMode.OneWay });
                return;
            }
            var property = FindProperty(modelType, element.Name);
            var convention = ConventionManager.GetElementConvention(element.GetType());
            if (property == null || convention == null) return;
            var target = convention.GetBindableProperty(element);
            var mode = property.GetSetMethod() != null ? convention.Mode : BindingMode.OneWay;
            if (target == ContentControl.ContentProperty && !property.PropertyType.IsValueType && property.PropertyType != typeof(string))
                target = View.ModelProperty;
            if (ConventionManager.HasBinding(element, target)) return;
            element.SetBinding(target, new Binding(element.Name) { Mode = mode });
            if (element is Selector)
            {
                var name = element.Name;
                var selected = "Selected" + (name.EndsWith("ies") ? name.Substring(0, name.Length - 3) + "y" : name.TrimEnd('s'));
                if (FindProperty(modelType, selected) != null && !ConventionManager.HasBinding(element, Selector.SelectedItemProperty))
                    element.SetBinding(Selector.SelectedItemProperty, new Binding(selected) { Mode = BindingMode.TwoWay });
            }
        }
    }
}
