/*
 * Plain settable record of a property's name, position, type and two flags.
 */
using System;

namespace Jalvelin.PersonalityComparer.ModelComparer
{
    public class PropertyNameItem
    {
        public int Index { get; set; }
        public string Name { get; set; }
        public Type PropertyType { get; set; }
        public bool isAdded { get; set; }
        public bool NeedIndex { get; set; }
    }
}
