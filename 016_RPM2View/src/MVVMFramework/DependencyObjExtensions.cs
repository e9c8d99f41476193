/*
 * Extension methods search a WPF element's subtree depth-first for descendants of type T that pass
 * a predicate. FindChildren collects each node's visual children and adds any logical children not
 * already collected. It yields the matches lazily in pre-order. The FindChild and TryFindChild
 * overloads take the first match from that sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace RPM2_View.MVVMFramework
{
    /// <summary>
    /// attached to UI elements to facilte iterating their children
    /// </summary>
    public static class DependencyObjExtensions
    {
        public static T FindChild<T>(this DependencyObject parent) where T : DependencyObject
        {
            return parent.FindChild<T>(child => true);
        }

        public static T FindChild<T>(this DependencyObject parent, Func<T, bool> predicate) where T : DependencyObject
        {
            // First throws InvalidOperationException when no descendant matches.
            return parent.FindChildren(predicate).First();
        }


        public static bool TryFindChild<T>
            (this DependencyObject parent, out T foundChild) where T : DependencyObject
        {
            return parent.TryFindChild<T>(child => true, out foundChild);
        }

        public static bool TryFindChild<T>
            (this DependencyObject parent, Func<T, bool> predicate, out T foundChild) where T : DependencyObject
        {
            foundChild = default(T);

            var children = parent.FindChildren(predicate);
            // Count() enumerates the lazy sequence fully, and First() then restarts the search
            // from the root.
            if (children.Count() == 0) return false;

            foundChild = children.First();
            return true;
        }


        public static IEnumerable<T> FindChildren
            <T>(this DependencyObject parent, Func<T, bool> predicate) where T : DependencyObject
        {
            var children = new List<DependencyObject>();

            // VisualTreeHelper accepts only Visual or Visual3D, so other objects contribute only
            // logical children.
            if (parent is Visual || parent is Visual3D)
            {
                var count = VisualTreeHelper.GetChildrenCount(parent);

                for (var i = 0; i < count; i++)
                {
                    children.Add(VisualTreeHelper.GetChild(parent, i));
                }
            }

            foreach (var child in LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>())
            {
                // A child present in both trees is kept once, so it is not yielded twice.
                if (!children.Contains(child))
                    children.Add(child);
            }

            foreach (var child in children)
            {
                var match = child as T;

                // The parent itself is never tested, and a matching node is yielded before its own
                // descendants.
                if (match != null && predicate(match))
                    yield return match;

                // Recursion runs for non-matching children too, so the search continues beneath
                // them.
                foreach (var result in child.FindChildren(predicate))
                    yield return result;
            }
        }
    }
}
