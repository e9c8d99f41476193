/*
 * Holds small helpers: a comparer ordering file paths by extension, extension methods for list
 * membership and property copying between data element models, and an attribute carrying CSV
 * import/export settings for a property.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Caliburn.Micro;
using System.Windows;

namespace RPM2_Utilities
{
    public class ExtComparer : IComparer<string>
    {
        #region Implementation of IComparer<in string>
        public int Compare(string x, string y)
        {
            // Ordinal comparison of extensions, so "a.txt" versus "b.csv" compares ".txt" with
            // ".csv" and yields a positive value.
            return string.Compare(Path.GetExtension(x), Path.GetExtension(y), StringComparison.Ordinal);
        }
        #endregion
    }
    public static class ExtensionMethods
    {
        public static bool EqualsAny<T>(this T input, params T[] items)
        {
            // Uses the default equality of T; an empty items array gives false.
            return items.Contains(input);
        }

        public static void CopyPropertiesTo(this IDataElementModel source, IDataElementModel destination)
        {
            if (source == null || destination == null)
            {
                return;
            }
            var destinationType = destination.GetType();

            // Properties are matched by name only, with the source looked up on its runtime type.
            foreach (var destProperty in destinationType.GetProperties())
            {
                // Destination must have get/set properties
                // sourceProperty is only null if we didn't find a name
                var sourceProperty = source.GetType().GetProperty(destProperty.Name);
                // Read-only destination properties are skipped.
                if (sourceProperty != null && destProperty.CanWrite)
                {
                    destProperty.SetValue(destination, sourceProperty.GetValue(source, null), null);
                }
            }
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ImportExportAttributes : Attribute
    {
        public readonly string CSVColumnName;
        public readonly bool mandatory;
        public readonly string defaultValue;

        /// <summary>
        /// defaultValue is an empty string when not supplied.
        /// </summary>
        public ImportExportAttributes(string acolumnName, bool amandatory, string adefaultValue = "")
        {
            CSVColumnName = acolumnName;
            mandatory = amandatory;
            defaultValue = adefaultValue;
        }
    }
}
