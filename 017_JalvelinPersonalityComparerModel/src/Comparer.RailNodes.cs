/*
 * Defines the result tree a comparison of two personality models produces: RailNodeItem nodes hold
 * RailNodeItemData entries, which hold RailNodeItemDataDifference rows, and a difference row can
 * carry a nested RailNodeItem. HasDifference flows upward as entries are added through the
 * internal Add methods, while the public side sees only read-only wrappers over the lists. An
 * AddRange extension lets untyped sequences fill typed lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Jalvelin.PersonalityComparer.ModelComparer
{
    public static class ListExtension
    {
        /// <summary>
        /// Casts each element to T, so an element of another type throws InvalidCastException, and
        /// a null sequence adds nothing. List&lt;T&gt;'s own AddRange wins for IEnumerable&lt;T&gt;
        /// arguments, so this extension binds only for non-generic sequences.
        /// </summary>
        public static void AddRange<T>(this List<T> source, IEnumerable collection)
        {
            if (collection != null)
            {
                foreach (var item in collection)
                {
                    source.Add((T)item);
                }
            }
        }
    }

    /// <summary>
    /// Base class fpr rails node
    /// </summary>
    public class RailNodeBase
    {
        /// <summary>
        /// Name of node
        /// </summary>
        public string Name { get; set; }

        public int Index { get; set; }
        /// <summary>
        /// Has difference to compare node belongs to two personality object
        /// </summary>
        public bool HasDifference { get; set; }

        /// <summary>
        /// Has order difference. True if two nodes which are been compared has different order
        /// </summary>
        public bool HasOrderDifference { get; set; }

        public bool NeedIndex { get; set; }
        
    }

    public class RailNodeNameIndex
    {
        public string Name1{ get; set; }
        public int Index1 { get; set; }
        public string Name2 { get; set; }
        public int Index2 { get; set; }
        public bool NeedIndex { get; set; }
    }

    /// <summary>
    /// Represents the items that would be displyed as node in tree
    /// </summary>
    public class RailNodeItem : RailNodeBase
    {
        /// <summary>
        /// Collection to hold the node data
        /// </summary>
        private List<RailNodeItemData> _nodeItemData = new List<RailNodeItemData>();
       
        /// <summary>
        /// Attribute that provides the object whose sub properties would be displayed
        /// </summary>
        public ReadOnlyCollection<RailNodeItemData> NodeItemData { get { return new ReadOnlyCollection<RailNodeItemData>(_nodeItemData); } }

        internal void AddItemData(List<RailNodeItemData> itemDataCollection)
        {
            if (itemDataCollection != null && itemDataCollection.Any())
            {
                // Assigns rather than ORs the flag, so a later batch without differences clears
                // one set by an earlier batch.
                HasDifference = itemDataCollection.Any(item => item.HasDifference);
                _nodeItemData.AddRange(itemDataCollection);
            }
        }

        internal void AddItemData(RailNodeItemData railNodeItemData)
        {
            if (railNodeItemData != null )
            {
                _nodeItemData.Add(railNodeItemData);
                // Unlike the list overload, a single item can only raise the flag, never clear it.
                if (!HasDifference && railNodeItemData.HasDifference) {
                    HasDifference = railNodeItemData.HasDifference;
                }
            }
        }
    }

    /// <summary>
    /// Rails node item
    /// </summary>
    public class RailNodeItemData:RailNodeBase
    {
        private List<RailNodeItemDataDifference> _differences = new List<RailNodeItemDataDifference>();
        
        public string Personality1Name { get; set; }

        public string Personality2Name { get; set; }

        public int Personality1Index { get; set; }

        public int Personality2Index { get; set; }

        public ReadOnlyCollection<RailNodeItemDataDifference> Differences{get{ return new ReadOnlyCollection<RailNodeItemDataDifference>(_differences);}}

        internal void AddDifferences(List<RailNodeItemDataDifference> differences)
        {
            if (differences!=null && differences.Any())
            {
                // Adds a synthetic "Index" row with Index 0, which sorts it ahead of rows with
                // larger Index. It records an order difference, not a value difference: -1 means
                // absent and shows as empty, so positions 2 and -1 give "2" and "" with
                // HasOrderDifference true.
                if (NeedIndex)
                {
                    RailNodeItemDataDifference item =new RailNodeItemDataDifference();
                    item.Name = "Index";
                    item.Index = 0;
                    item.Personality1Value = Personality1Index == -1 ? String.Empty : Personality1Index.ToString();
                    item.Personality2Value = Personality2Index == -1 ? String.Empty : Personality2Index.ToString();
                    item.HasOrderDifference = Personality1Index != Personality2Index;
                    _differences.Add(item);
                }

                HasDifference = differences.Any(item => item.HasDifference);
                _differences.AddRange(differences);
                // Re-sorting after every call keeps rows ordered by Index and drops later rows
                // whose Name is already present, so an "Index" row added on a second call is
                // discarded.
                _differences = CorrectDifferenceOrder(_differences);
            }
        }

        private List<RailNodeItemDataDifference> CorrectDifferenceOrder(List<RailNodeItemDataDifference> differences) {
            List<RailNodeItemDataDifference> uniqueDifferences = new List<RailNodeItemDataDifference>();
            // Per Name, the row kept is the one with the lowest Index; on ties the earliest added
            // wins, since OrderBy keeps input order for equal keys.
            foreach (var diffItem in differences.OrderBy(myObject => myObject.Index)) {
                if (!uniqueDifferences.Where(item=>item.Name== diffItem.Name).Any()) {
                    uniqueDifferences.Add(diffItem);
                }
            }
            return uniqueDifferences;
        }
        /// <summary>
        /// Appends without sorting or removing repeated names, unlike AddDifferences, and only ever
        /// raises HasDifference.
        /// </summary>
        internal void AddDifference(RailNodeItemDataDifference diff)
        {
            if (diff!=null)
            {
                _differences.Add(diff);
                if (!HasDifference && diff.HasDifference)
                {
                    HasDifference = diff.HasDifference;
                }
            }
        }
    }

    /// <summary>
    /// Node item difference
    /// </summary>
    public class RailNodeItemDataDifference : RailNodeBase
    {
        public RailNodeItem CollectionItemData { get; set; }

        public string Personality1Value { get; set; }

        public string Personality2Value { get; set; }
    }
}
