/*
 * Extension that copies any sequence, in order, into a new ObservableCollection, whose later
 * changes raise change notifications.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RPM2_RadioOperations
{
    public static class ExtensionClass
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> items)
        {
            return new ObservableCollection<T>(items);
        }
    }
}
