// Stands in for Caliburn.Micro's ViewLocator and ViewModelLocator (3.x API, WPF). A view model type
// NS.FooViewModel is shown by the view type FooView found in NS or in a namespace mapped from NS with
// AddNamespaceMapping; a view finds its view model in its DataContext.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Caliburn.Micro
{
    public static class ViewLocator
    {
        static readonly List<string[]> NamespaceMappings = new List<string[]>();
        static readonly Dictionary<Type, Type> viewTypes = new Dictionary<Type, Type>();

        public static void AddNamespaceMapping(string nsSource, string nsTarget, string viewSuffix = "View")
        {
            NamespaceMappings.Add(new[] { nsSource, nsTarget, viewSuffix });
        }

        /// <summary>The view already attached to the model for this context, else a new one of the located type.</summary>
        public static UIElement LocateForModel(object model, DependencyObject displayLocation, object context)
        {
            var cached = (model as IViewAware)?.GetView(context) as UIElement;
            if (cached != null && !(cached is Window)) return cached;
            var viewType = LocateTypeForModelType(model.GetType());
            if (viewType == null)
                return new TextBlock { Text = "Cannot find view for " + model.GetType() + "." };
            return (UIElement)Activator.CreateInstance(viewType);
        }

        static Type LocateTypeForModelType(Type modelType)
        {
            Type viewType;
            lock (viewTypes)
            {
                if (viewTypes.TryGetValue(modelType, out viewType)) return viewType;
                var name = modelType.Name;
                var stem = name.EndsWith("ViewModel") ? name.Substring(0, name.Length - 9)
                    : name.EndsWith("Model") ? name.Substring(0, name.Length - 5) : name;
                var candidates = new List<string> { modelType.Namespace + "." + stem + "View" };
                foreach (var map in NamespaceMappings)
                    if (modelType.Namespace == map[0] || (modelType.Namespace ?? "").StartsWith(map[0] + "."))
                        candidates.Add(map[1] + modelType.Namespace.Substring(map[0].Length) + "." + stem + map[2]);
                var assemblies = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToList();
                viewType = candidates.SelectMany(n => assemblies.Select(a => a.GetType(n, false)))
                    .FirstOrDefault(t => t != null && !t.IsAbstract && typeof(UIElement).IsAssignableFrom(t));
                viewTypes[modelType] = viewType;
                return viewType;
            }
        }
    }

    public static class ViewModelLocator
    {
        /// <summary>The view model bound to the view: its DataContext, set by ViewModelBinder.</summary>
        public static object LocateForView(object view)
        {
            return (view as FrameworkElement)?.DataContext;
        }
    }
}
