/*
 * Compares two object models member by member through reflection and attribute metadata, and
 * produces RailNodeItem groups whose RailNodeItemData rows hold RailNodeItemDataDifference values
 * for each side. Compare sorts the CompareNodeItem members of both models and pairs them by
 * position. GetNodeItem then sends each pair either to a comparison of the whole models'
 * properties or to a comparison of the member's own value or collection. GetDifferences walks
 * CompareProperty members, recursing into CompareNodeItemData members and nested collections:
 * value-type lists are compared by position, and object lists are paired by a shuffle property
 * value. The instance fields carry working state between these calls, so each Compare call
 * overwrites them and results depend on one Compare running at a time per instance.
 */
using Jalvelin.PersonalityComparer.ModelComparer.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Jalvelin.PersonalityComparer.ModelComparer
{
    /// <summary>
    /// Holds the IModelDataReader for its whole life; every other field is per-call working state
    /// set by Compare and the methods it calls.
    /// </summary>
    public class Comparer
    {
        /// <summary>
        /// Name of the CompareProperty member whose value pairs items of object collections in
        /// ShuffleSetIndexOrder. GetNodeItem sets it from each CompareNodeItem, and GetDifferences
        /// overwrites it for each nested collection without restoring it.
        /// </summary>
        private string customAttributeShuffleProperty;
        IModelDataReader _dataReader = null;

        /// <summary>
        /// Turned on when GetNodeItem creates a node named "LISTS", and turned off after the next
        /// member handled by the empty NodeItemDisplayName branch. While it is on, rows of object
        /// collections take the second side's name when the first side's name is empty.
        /// </summary>
        bool _isChannelList = false;
        /// <summary>
        /// Name given to rows built by CreateRailNodeItemData and LoadeNodeItem; GetNodeItem sets
        /// it from NodeItemDisplayName, and LoadeNodeItem may extend it.
        /// </summary>
        string listNodeName = null;

        /// <summary>
        /// Root models of the current Compare call, passed to GetValue so the data reader is
        /// initialized with the side a value belongs to.
        /// </summary>
        object _model1 = null;
        object _model2 = null;

        /// <summary>
        /// Copied into NeedIndex of produced rows and used to decide HasOrderDifference; set for
        /// each composite member and swapped temporarily for nested collections in GetDifferences.
        /// </summary>
        bool needIndex = false;

        public Comparer(IModelDataReader _dataReader)
        {
            this._dataReader = _dataReader;
        }

        /// <summary>
        /// Returns null when the two models expose different numbers of CompareNodeItem members.
        /// Otherwise members are paired by sorted position, not by name, and a null model counts as
        /// having no members. Members sharing a DisplayName merge into one RailNodeItem, so the
        /// result can be shorter than the member count.
        /// </summary>
        public List<RailNodeItem> Compare(object model1, object model2)
        {
            _model1 = model1;
            _model2 = model2;

            List<RailNodeItem> railNodeItems = new List<RailNodeItem>();
            // Both sides are sorted the same way before pairing, so position i means the same
            // logical member on each side.
            List<MemberInfo> membersProp1 = SortNodeItemProperties(GetMembers(model1, typeof(CompareNodeItem)));
            List<MemberInfo> membersProp2 = SortNodeItemProperties(GetMembers(model2, typeof(CompareNodeItem)));

            if (membersProp1.Count != membersProp2.Count)
            {
                return null;
            }

            for (int i = 0; i < membersProp1.Count; i++)
            {
                MemberInfo memberProp1 = membersProp1[i];
                MemberInfo memberProp2 = membersProp2[i];

                GetNodeItem(railNodeItems, memberProp1, memberProp2, model1, model2);
            }

            return railNodeItems;
        }

        /// <summary>
        /// Adds the comparison of one member pair to the node named by CompareNodeItem.DisplayName,
        /// creating that node on first use, and returns it; Compare does not use the returned
        /// value.
        /// </summary>
        private RailNodeItem GetNodeItem(List<RailNodeItem> railNodeItems, MemberInfo memberInfo1, MemberInfo memberInfo2, object model1, object model2)
        {
            // Only an attribute whose runtime type is exactly CompareNodeItem counts, and the
            // first one found is used.
            var nodeItemAttrib = memberInfo1.GetCustomAttributes(true).Select(attrib => attrib).Where(attrib => attrib.GetType() == typeof(CompareNodeItem)).FirstOrDefault() as CompareNodeItem;
            // Object collections compared under this member pair their items by the property named
            // here.
            customAttributeShuffleProperty = nodeItemAttrib.ShufflePropertyName;

            if (nodeItemAttrib != null)
            {
                var data1 = model1;
                var data2 = model2;

                if (nodeItemAttrib.IsCompositeObject)
                {
                    // The member is wrapped in one-element lists, so the loop below runs exactly
                    // once per call.
                    var memberInfoList1 = new List<MemberInfo>();
                    var memberInfoList2 = new List<MemberInfo>();

                    memberInfoList1.Add(memberInfo1);
                    memberInfoList2.Add(memberInfo2);

                    var railNodeItem = railNodeItems.Where(nodeItemData => nodeItemData.Name == nodeItemAttrib.DisplayName).FirstOrDefault();

                    //update RailNodeItem Data

                    if (railNodeItem == null)
                    {
                        railNodeItem = new RailNodeItem { Name = nodeItemAttrib.DisplayName };
                        railNodeItems.Add(railNodeItem);

                        // Only a newly created "LISTS" node turns the flag on; a later member
                        // merged into the existing "LISTS" node leaves the flag as it is.
                        if (railNodeItem.Name == "LISTS")
                        {
                            _isChannelList = true;
                        }
                    }

                    for (int i = 0; i < memberInfoList1.Count; i++)
                    {
                        MemberInfo propInfo1 = memberInfoList1[i];
                        MemberInfo propInfo2 = memberInfoList2.Count > i ? memberInfoList2[i] : null;

                        needIndex = nodeItemAttrib.NeedIndex;

                        // With no NodeItemDisplayName, the member's value is treated as a
                        // collection and may yield many rows; with one, the member yields a single
                        // named row.
                        if (string.IsNullOrEmpty(nodeItemAttrib.NodeItemDisplayName))
                        {
                            // Yields null when the member lacks CompareNodeItemData or when its
                            // first-side value is not enumerable.
                            var nodeItemData = CompareNodeItem(propInfo1, propInfo2, data1, data2);

                            railNodeItem.AddItemData(nodeItemData);

                            if (_isChannelList)
                            {
                                // The flag lasts for this one comparison only, so later members
                                // merged into the same "LISTS" node name their rows from the first
                                // side only.
                                _isChannelList = false;
                            }
                        }
                        else
                        {
                            // Set before LoadeNodeItem, which may append the CompareNodeItemData
                            // display name to it.
                            listNodeName = nodeItemAttrib.NodeItemDisplayName;

                            var nodeItemData = LoadeNodeItem(propInfo1, propInfo2, data1, data2);
                            //update RailNodeItemData

                            railNodeItem.AddItemData(nodeItemData);
                        }
                    }

                    return railNodeItem;
                }
                else
                {
                    // Non-composite members compare the CompareProperty members of the whole
                    // models rather than the member's own value, and file the result under the
                    // node's DisplayName.
                    var railNodeItem = railNodeItems.Where(nodeItem => nodeItem.Name == nodeItemAttrib.DisplayName).FirstOrDefault();

                    if (railNodeItem == null)
                    {
                        railNodeItem = new RailNodeItem { Name = nodeItemAttrib.DisplayName };
                        railNodeItems.Add(railNodeItem);
                    }

                    listNodeName = nodeItemAttrib.NodeItemDisplayName;

                    // When one model is null, a new instance of the other model's type is created
                    // in its place, so properties compare against freshly constructed values
                    // instead of NA; this needs a public parameterless constructor.
                    if (data2 == null && data1 != null)
                    {
                        data2 = Activator.CreateInstance(data1.GetType());
                    }

                    if (data1 == null && data2 != null)
                    {
                        data1 = Activator.CreateInstance(data2.GetType());
                    }

                    //update RailNodeItem Data
                    var railNodeItemData = CreateRailNodeItemData(data1, data2);
                    railNodeItem.AddItemData(railNodeItemData);
                    return railNodeItem;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds one row named by listNodeName that holds the property-level differences between
        /// the two objects, tagged with the current needIndex.
        /// </summary>
        private RailNodeItemData CreateRailNodeItemData(object value1, object value2)
        {
            var railNodeItemData = new RailNodeItemData { Name = listNodeName };
            List<RailNodeItemDataDifference> nodeItemDataDifferences = GetDifferences(value1, value2);

            railNodeItemData.NeedIndex = needIndex;
            railNodeItemData.AddDifferences(nodeItemDataDifferences);
            return railNodeItemData;
        }

        /// <summary>
        /// Compares the member's values on both sides as one row named "NodeItemDisplayName -
        /// CompareNodeItemData.DisplayName"; for example, "Speed" and "Limits" give "Speed -
        /// Limits", and an empty data display name leaves just "Speed". Returns null when the
        /// member has no CompareNodeItemData attribute. The caller resets listNodeName before each
        /// call, so the suffix is added only once.
        /// </summary>
        private RailNodeItemData LoadeNodeItem(MemberInfo memberInfoData1, MemberInfo memberInfoData2, object data1, object data2)
        {
            var compareNodeItemData = memberInfoData1.GetCustomAttributes(true).Select(attrib => attrib).Where(attrib => attrib.GetType() == typeof(CompareNodeItemData)).FirstOrDefault() as CompareNodeItemData;

            if (compareNodeItemData != null && !string.IsNullOrEmpty(compareNodeItemData.DisplayName))
            {
                listNodeName = listNodeName + " - " + compareNodeItemData.DisplayName;
            }

            if (compareNodeItemData != null)
            {
                var value1 = GetValue(memberInfoData1, data1, _model1);
                var value2 = GetValue(memberInfoData2, data2, _model2);

                var railNodeItemData = new RailNodeItemData { Name = listNodeName };
                List<RailNodeItemDataDifference> nodeItemDataDifferences = GetDifferences(value1, value2);

                railNodeItemData.NeedIndex = needIndex;
                railNodeItemData.AddDifferences(nodeItemDataDifferences);
                return railNodeItemData;
            }

            return null;
        }

        /// <summary>
        /// Only the first-side member's attributes are checked; null is returned when it has no
        /// CompareNodeItemData attribute.
        /// </summary>
        private List<RailNodeItemData> CompareNodeItem(MemberInfo memberInfoData1, MemberInfo memberInfoData2, object data1, object data2)
        {
            var compareNodeItemData = memberInfoData1.GetCustomAttributes(true).Select(attrib => attrib).Where(attrib => attrib.GetType() == typeof(CompareNodeItemData)).FirstOrDefault() as CompareNodeItemData;

            if (compareNodeItemData != null)
            {
                return GetNodeItemData(memberInfoData1, memberInfoData2, data1, data2);
            }

            return null;
        }

        /// <summary>
        /// Produces rows only when the first-side value is enumerable, and a string counts as
        /// enumerable. Otherwise, including when that value is null, the result is null even if the
        /// second side holds items.
        /// </summary>
        private List<RailNodeItemData> GetNodeItemData(MemberInfo memberInfoData1, MemberInfo memberInfoData2, object data1, object data2)
        {
            List<RailNodeItemData> nodeItemDataList = null;

            var value1 = GetValue(memberInfoData1, data1, _model1);
            var value2 = GetValue(memberInfoData2, data2, _model2);

            if (value1 is System.Collections.IEnumerable)
            {
                // Both sides are filtered the same way, so items hidden by ICompareFilter never
                // show up as differences.
                var enumerableValue1 = FilterObjects(value1);
                var enumerableValue2 = FilterObjects(value2);

                nodeItemDataList = GetNodeItemDataForCollection(enumerableValue1, enumerableValue2);
            }

            return nodeItemDataList;
        }

        /// <summary>
        /// Copies an enumerable into a new List&lt;object&gt;, dropping items that implement
        /// ICompareFilter with CanLoad false and keeping all others; a non-enumerable value,
        /// including null, comes back unchanged. Example: a (CanLoad true), b (CanLoad false) and c
        /// (no filter) become a and c.
        /// </summary>
        private object FilterObjects(object valuesList)
        {
            if (valuesList is System.Collections.IEnumerable)
            {
                var itemList = new List<object>();

                foreach (var item in valuesList as System.Collections.IEnumerable)
                {
                    if (item is ICompareFilter)
                    {
                        if ((item as ICompareFilter).CanLoad)
                        {
                            itemList.Add(item);
                        }
                    }
                    else
                    {
                        itemList.Add(item);
                    }
                }

                return itemList;
            }

            return valuesList;
        }

        /// <summary>
        /// Returns an empty list when both sides are null, or when one is null and the other is not
        /// enumerable. Otherwise the first side is tested when it is not null, so an empty
        /// first-side collection sends both sides down the object path.
        /// </summary>
        private List<RailNodeItemData> GetNodeItemDataForCollection(object value1, object value2)
        {
            if ((value1 == null && value2 == null) || ((value1 == null && !(value2 is System.Collections.IEnumerable)) || ((value2 == null && !(value1 is System.Collections.IEnumerable)))))
            {
                return new List<RailNodeItemData>();
            }

            var collectionValue = value1 != null ? value1 as System.Collections.IEnumerable : value2 as System.Collections.IEnumerable;

            if (IsValueTypeCollection(collectionValue))
            {
                return GetNodeItemForValueTypeCollection(value1, value2);
            }
            else
            {
                return GetNodeItemForReferenceTypeCollection(value1, value2);
            }
        }

        /// <summary>
        /// Compares element by element by position and produces one "Collection item" row whose
        /// differences are named by 1-based position; a side with no element at a position shows
        /// "NA". Example: 1, 2, 3 against 1, 5 gives "1" 1/1 equal, "2" 2/5 different, "3" 3/NA
        /// different.
        /// </summary>
        private List<RailNodeItemData> GetNodeItemForValueTypeCollection(object value1, object value2)
        {
            var railNodeItemDataListCollectionItems = new List<RailNodeItemData>();
            var value1List = new List<object>();
            if (value1 != null)
            {
                value1List.AddRange((value1 as System.Collections.IEnumerable).Cast<object>());
            }

            var value2List = new List<object>();
            if (value2 != null)
            {
                value2List.AddRange((value2 as System.Collections.IEnumerable).Cast<object>());
            }


            var value1Count = value1List.Count;
            var value2Count = value2List.Count;

            // The row is added before it is filled, so two empty collections still return one row
            // with no differences.
            RailNodeItemData railNodeItemData = new RailNodeItemData();
            railNodeItemData.Name = "Collection item";
            railNodeItemDataListCollectionItems.Add(railNodeItemData);

            if (value1Count == value2Count)
            {
                for (int i = 0; i < value1Count; i++)
                {
                    //add RailNodeItemDataDifference
                    RailNodeItemDataDifference railNodeItemDataDifference = new RailNodeItemDataDifference();
                    railNodeItemDataDifference.Name = (i + 1).ToString();
                    railNodeItemDataDifference.Personality1Value = value1List[i].ToString();
                    railNodeItemDataDifference.Personality2Value = value2List[i].ToString();
                    railNodeItemDataDifference.HasDifference = railNodeItemDataDifference.Personality1Value != railNodeItemDataDifference.Personality2Value;
                    railNodeItemData.NeedIndex = needIndex;
                    railNodeItemData.AddDifference(railNodeItemDataDifference);
                }
            }
            else if (value1Count < value2Count)
            {
                for (int i = 0; i < value1Count; i++)
                {
                    RailNodeItemDataDifference railNodeItemDataDifference = new RailNodeItemDataDifference();
                    railNodeItemDataDifference.Name = (i + 1).ToString();
                    railNodeItemDataDifference.Personality1Value = value1List[i].ToString();
                    railNodeItemDataDifference.Personality2Value = value2List[i].ToString();
                    railNodeItemDataDifference.HasDifference = railNodeItemDataDifference.Personality1Value != railNodeItemDataDifference.Personality2Value;
                    railNodeItemData.NeedIndex = needIndex;
                    railNodeItemData.AddDifference(railNodeItemDataDifference);
                }

                // Positions past the end of the first list exist only on the second side.
                for (int i = value1Count; i < value2Count; i++)
                {
                    RailNodeItemDataDifference railNodeItemDataDifference = new RailNodeItemDataDifference();
                    railNodeItemDataDifference.Name = (i + 1).ToString();
                    railNodeItemDataDifference.Personality1Value = "NA";
                    railNodeItemDataDifference.Personality2Value = value2List[i].ToString();
                    railNodeItemDataDifference.HasDifference = railNodeItemDataDifference.Personality1Value != railNodeItemDataDifference.Personality2Value;
                    railNodeItemData.NeedIndex = needIndex;
                    railNodeItemData.AddDifference(railNodeItemDataDifference);
                }
            }
            else
            {
                for (int i = 0; i < value1Count; i++)
                {
                    RailNodeItemDataDifference railNodeItemDataDifference = new RailNodeItemDataDifference();
                    railNodeItemDataDifference.Name = (i + 1).ToString();
                    railNodeItemDataDifference.Personality1Value = value1List[i].ToString();
                    // The first list is longer here, so positions missing from the second list
                    // read "NA".
                    railNodeItemDataDifference.Personality2Value = value2List.Count > i ? value2List[i].ToString() : "NA";
                    railNodeItemDataDifference.HasDifference = railNodeItemDataDifference.Personality1Value != railNodeItemDataDifference.Personality2Value;
                    railNodeItemData.NeedIndex = needIndex;
                    railNodeItemData.AddDifference(railNodeItemDataDifference);
                }
            }

            return railNodeItemDataListCollectionItems;
        }

        /// <summary>
        /// Decides from the first element only: a value type or a string means true, while a null
        /// first element, an empty collection or a null collection means false. A mixed collection
        /// is classified by whichever element comes first.
        /// </summary>
        private bool IsValueTypeCollection(System.Collections.IEnumerable collection)
        {
            if (collection != null)
            {
                foreach(var item in collection)
                {
                    if (item == null)
                    {
                        return false;
                    }

                    var itemType = item.GetType();
                    return itemType.IsValueType || itemType == typeof(string);
                }
            }

            return false;
        }

        /// <summary>
        /// Pairs items of the two lists through ShuffleSetIndexOrder and emits one row per pair
        /// with both names and source positions, comparing each pair through GetDifferences. A
        /// position of -1 marks an item present on one side only, which is compared against null.
        /// </summary>
        private List<RailNodeItemData> GetNodeItemForReferenceTypeCollection(object value1, object value2)
        {
            var railNodeItemDataListCollectionItems = new List<RailNodeItemData>();
            var value1List = new List<object>();
            // Lists of reference-type elements qualify as IEnumerable<object> through covariance,
            // and the lists FilterObjects returns always do.
            if (value1 != null && value1 is IEnumerable<object>)
            {
                value1List.AddRange(value1 as IEnumerable<object>);
            }

            var value2List = new List<object>();
            if (value2 != null && value2 is IEnumerable<object>)
            {
                value2List.AddRange(value2 as IEnumerable<object>);
            }

            var value2Count = value2List.Count;

            // Pairing is fixed here, before any GetDifferences call below, so a nested collection
            // that changes customAttributeShuffleProperty does not alter this list's pairing.
            var railNodeNameIndexes = ShuffleSetIndexOrder(value1List, value2List, value2Count);

            for (int i = 0; i < railNodeNameIndexes.Count; i++)
            {
                RailNodeNameIndex railNodeNameIndex = railNodeNameIndexes[i];
                RailNodeItemData railNodeItemDataRef = new RailNodeItemData();
                // For channel lists, an item found only on the second side is named from that
                // side; otherwise the row name comes from the first side and stays empty for
                // second-only items.
                if (_isChannelList)
                {
                    railNodeItemDataRef.Name = !string.IsNullOrEmpty(railNodeNameIndex.Name1) ? railNodeNameIndex.Name1 : railNodeNameIndex.Name2;
                }
                else
                {
                    railNodeItemDataRef.Name = railNodeNameIndex.Name1; 
                }
                
                railNodeItemDataRef.Personality1Name = railNodeNameIndex.Name1;
                railNodeItemDataRef.Personality2Name = railNodeNameIndex.Name2;
                railNodeItemDataRef.Personality1Index = railNodeNameIndex.Index1;
                railNodeItemDataRef.Personality2Index = railNodeNameIndex.Index2;
                // With needIndex on, a one-sided item counts as an order difference, because its
                // -1 never equals the other side's position.
                railNodeItemDataRef.HasOrderDifference = needIndex && railNodeNameIndex.Index1 != railNodeNameIndex.Index2;
                railNodeItemDataRef.NeedIndex = needIndex;
                railNodeItemDataRef.AddDifferences(GetDifferences(GetValueObject(value1List, railNodeNameIndex.Index1), GetValueObject(value2List, railNodeNameIndex.Index2)));
                railNodeItemDataListCollectionItems.Add(railNodeItemDataRef);
            }

            return railNodeItemDataListCollectionItems;
        }

        /// <summary>
        /// Pairs shuffle property values by equality, using the first matching position in the
        /// second set, and then appends second-set positions that were never matched, with Index1
        /// set to -1. Positions refer to the value lists from GetPropValueList, which omit items
        /// lacking the property.
        /// </summary>
        private List<RailNodeNameIndex> ShuffleIndexOrder(List<object> values1, List<object> values2, int count2)
        {
            var set1 = GetPropValueList(values1, customAttributeShuffleProperty, _model1);
            var set2 = GetPropValueList(values2, customAttributeShuffleProperty, _model2);
            List<RailNodeNameIndex> railNodeNameIndexes = new List<RailNodeNameIndex>();
            List<int> indexToAvoid = new List<int>();

            int count = 0;

            if (set1.Count > 0 || set2.Count > 0)
            {
                for (int i = 0; i < set1.Count; i++, i++)
                {
                    int index = set2.IndexOf(set1[i]);

                    RailNodeNameIndex railNodeNameIndex = new RailNodeNameIndex();
                    railNodeNameIndex.Name1 = set1[i].ToString();
                    railNodeNameIndex.Index1 = i;
                    railNodeNameIndex.Index2 = index;
                    railNodeNameIndex.Name2 = index != -1 ? set2[index].ToString() : string.Empty;

                    railNodeNameIndexes.Add(railNodeNameIndex);

                    if (index != -1)
                    {
                        count++;
                        indexToAvoid.Add(index);
                    }
                }

                if (count != count2)
                {
                    var diffCountIndexes = Enumerable.Range(0, count2).Except(indexToAvoid);

                    foreach (var diffCountIndex in diffCountIndexes)
                    {
                        RailNodeNameIndex railNodeNameIndex = new RailNodeNameIndex();
                        railNodeNameIndex.Name1 = string.Empty;
                        railNodeNameIndex.Index1 = -1;
                        railNodeNameIndex.Index2 = diffCountIndex;
                        railNodeNameIndex.Name2 = set2[diffCountIndex].ToString();

                        railNodeNameIndexes.Add(railNodeNameIndex);
                    }
                }
            }

            return railNodeNameIndexes;
        }

        /// <summary>
        /// Matches first-side items to second-side items with equal shuffle property text,
        /// preferring a partner of the same runtime type, and marks each partner used so it pairs
        /// at most once. Example: first names A, B, A and second names A, C give A/A, B/none,
        /// A/none (the only A is already taken), then none/C.
        /// </summary>
        private List<RailNodeNameIndex> ShuffleSetIndexOrder(List<object> values1, List<object> values2, int count2)
        {
            var set1 = GetSetPropValueList(values1, customAttributeShuffleProperty, _model1);
            var set2 = GetSetPropValueList(values2, customAttributeShuffleProperty, _model2);

            List<RailNodeNameIndex> railNodeNameIndexes = new List<RailNodeNameIndex>();
            List<int> indexToAvoid = new List<int>();

            int count = 0;

            // Items without the shuffle property are in neither set and are not compared; when no
            // item on either side has it, no rows result.
            if (set1.Count > 0 || set2.Count > 0)
            {
                foreach (PropertyNameItem item in set1)
                {
                    PropertyNameItem pairedItem = null;
                    var found = set2.Where(v2 => v2.Name == item.Name).ToList();
                    if (found.Count > 0)
                    {
                        // A same-type partner is tried first so mixed-type lists keep like with
                        // like; failing that, any unused partner with the same name is taken.
                        pairedItem = found.Where(v => v.PropertyType == item.PropertyType && !v.isAdded).FirstOrDefault();
                        if (pairedItem == null)
                        {
                            pairedItem = found.Where(v => !v.isAdded).FirstOrDefault();
                        }
                    }

                    var index = -1;
                    RailNodeNameIndex railNodeNameIndex = new RailNodeNameIndex();
                    railNodeNameIndex.Name1 = item.Name;
                    railNodeNameIndex.Index1 = item.Index;
                    if (pairedItem != null)
                    {
                        railNodeNameIndex.Index2 = pairedItem.Index;
                        railNodeNameIndex.Name2 = pairedItem.Name;
                        index = pairedItem.Index;
                        pairedItem.isAdded = true;
                    }
                    else
                    {
                        railNodeNameIndex.Index2 = index;
                        railNodeNameIndex.Name2 = string.Empty;
                    }

                    railNodeNameIndexes.Add(railNodeNameIndex);

                    if (index != -1)
                    {
                        count++;
                        indexToAvoid.Add(index);
                    }
                }

                // count2 is the full second-list length and count can never exceed it, so equality
                // means every second-side item was paired and nothing remains to append.
                if (count != count2)
                {
                    // Index holds source-list positions, so unpaired items are found by position
                    // rather than by name.
                    var diffCountItems = set2.Where(v2 => !indexToAvoid.Contains(v2.Index));

                    foreach (var diffCountItem in diffCountItems)
                    {
                        RailNodeNameIndex railNodeNameIndex = new RailNodeNameIndex();
                        railNodeNameIndex.Name1 = string.Empty;
                        railNodeNameIndex.Index1 = -1;
                        railNodeNameIndex.Index2 = diffCountItem.Index;
                        railNodeNameIndex.Name2 = diffCountItem.Name;
                        railNodeNameIndexes.Add(railNodeNameIndex);
                    }
                }
            }

            return railNodeNameIndexes;
        }

        private void GetRailNodeName(object prop1)
        {
            GetMembers(prop1, typeof(CompareProperty));
        }

        /// <summary>
        /// -1 marks the missing side of a pair and yields null, which GetDifferences treats as an
        /// absent object.
        /// </summary>
        private object GetValueObject(List<object> props, int index)
        {
            if (index != -1)
            {
                return props[index];
            }

            return null;
        }

        /// <summary>
        /// Returns the position of the n-th occurrence of name, counting occurrences from 1; n of 0
        /// or less always gives -1. Example: "a", "b", "a" searched for "a" with n = 2 gives 2.
        /// </summary>
        public int GetNthIndex(List<string> nameList, string name, int n)
        {
            int index = 0;
            for (int i = 0; i < nameList.Count; i++)
            {
                if (nameList[i] == name)
                {
                    index++;
                    if (index == n)
                    {
                        return i;
                    }
                }
            }

            return -1; // if number of occurance is less than n  
        }

        /// <summary>
        /// Lists one difference per CompareProperty member, in Order, between two objects; a null
        /// side reads as NA. Two nulls give an empty list, and objects of different runtime types
        /// give a single "Different types" row instead of member rows.
        /// </summary>
        private List<RailNodeItemDataDifference> GetDifferences(object prop1, object prop2)
        {
            List<RailNodeItemDataDifference> nodeItemDataDifferences = new List<RailNodeItemDataDifference>();

            if (prop1 == null && prop2 == null)
            {
                return nodeItemDataDifferences;
            }

            if (prop1 != null && prop2 != null && prop1.GetType() != prop2.GetType())
            {
                RailNodeItemDataDifference nodeItemDataDifference = new RailNodeItemDataDifference();
                nodeItemDataDifference.Name = "Different types";
                nodeItemDataDifference.Personality1Value = prop1.GetType().Name;
                nodeItemDataDifference.Personality2Value = prop2.GetType().Name;
                nodeItemDataDifference.HasDifference = true;
                nodeItemDataDifferences.Add(nodeItemDataDifference);
                return nodeItemDataDifferences;
            }

            List<MemberInfo> membersProp1 = null;
            if (prop1 != null)
            {
                membersProp1 = new List<MemberInfo>(SortProperties(GetMembers(prop1, typeof(CompareProperty))));
            }

            List<MemberInfo> membersProp2 = null;
            if (prop2 != null)
            {
                membersProp2 = new List<MemberInfo>(SortProperties(GetMembers(prop2, typeof(CompareProperty))));
            }

            // Objects of the same runtime type yield member lists of equal length and order, so
            // the count of whichever side is not null serves both.
            var memberCount = membersProp1 != null ? membersProp1.Count : membersProp2.Count;

            for (int i = 0; i < memberCount; i++)
            {
                MemberInfo memberProp1 = null, memberProp2 = null;

                if (membersProp1 != null)
                {
                    memberProp1 = membersProp1[i];
                }

                if (membersProp2 != null)
                {
                    memberProp2 = membersProp2[i];
                }

                MemberInfo memberInfo = memberProp1 == null ? memberProp2 : memberProp1;

                // Every member here was selected by CompareProperty, so this attribute is found; a
                // member that also carries CompareNodeItemData is expanded further below.
                var propertyAttrib = memberInfo.GetCustomAttributes(true).Select(attrib => attrib).Where(attrib => attrib.GetType() == typeof(CompareProperty)).FirstOrDefault() as CompareProperty;

                if (propertyAttrib != null)
                {
                    var value1 = memberProp1 != null ? GetValue(memberProp1, prop1, _model1) : null;
                    var value2 = memberProp2 != null ? GetValue(memberProp2, prop2, _model2) : null;

                    // The non-null side decides between a scalar and a collection. Strings count
                    // as scalars even though they are enumerable, and two nulls give an NA/NA row
                    // with no difference.
                    var value = value1 != null ? value1 : value2;

                    if ((value is string) || !(value is System.Collections.IEnumerable))
                    {
                        RailNodeItemDataDifference nodeItemDataDifference = new RailNodeItemDataDifference();

                        nodeItemDataDifference.Name = propertyAttrib.DisplayName;
                        nodeItemDataDifference.Index = propertyAttrib.Order;

                        // For reference objects, the row compares a named inner property instead
                        // of the object; when that property is not found, the object itself is
                        // kept.
                        if (propertyAttrib.IsReferenceObject && !string.IsNullOrWhiteSpace(propertyAttrib.PropertyNameToCompare))
                        {
                            value1 = memberProp1 != null ? GetInnerPropertyValue(memberProp1, propertyAttrib.PropertyNameToCompare, value1, _model1) : null;
                            value2 = memberProp2 != null ? GetInnerPropertyValue(memberProp2, propertyAttrib.PropertyNameToCompare, value2, _model2) : null;
                        }

                        nodeItemDataDifference.Personality1Value = value1 != null ? value1.ToString() : "NA";
                        nodeItemDataDifference.Personality2Value = value2 != null ? value2.ToString() : "NA";
                        // Differences are judged on displayed text, so two values whose ToString
                        // output matches count as equal.
                        nodeItemDataDifference.HasDifference = nodeItemDataDifference.Personality1Value != nodeItemDataDifference.Personality2Value;
                        nodeItemDataDifferences.Add(nodeItemDataDifference);
                    }
                    else
                    {
                        // needIndex is saved and restored around the nested collection so the
                        // outer rows keep their setting, while the shuffle property stays as set
                        // for the nested list.
                        var needIndexTemp = needIndex;

                        RailNodeItemDataDifference railNodeCollectionItemDataDifference = new RailNodeItemDataDifference();
                        railNodeCollectionItemDataDifference.Name = propertyAttrib.DisplayName;
                        railNodeCollectionItemDataDifference.Index = propertyAttrib.Order;
                        needIndex = propertyAttrib.NeedIndex;
                        customAttributeShuffleProperty = propertyAttrib.ShufflePropertyName;
                        railNodeCollectionItemDataDifference.CollectionItemData = new RailNodeItem();

                        // Nested collections are not passed through FilterObjects, so
                        // ICompareFilter items remain here.
                        var nodeItemDataListForCollection = GetNodeItemDataForCollection(value1, value2);

                        // The collection row is marked different, or out of order, when any nested
                        // row is.
                        railNodeCollectionItemDataDifference.HasDifference = nodeItemDataListForCollection.Where(diffItem => diffItem.HasDifference).Count() > 0;
                        railNodeCollectionItemDataDifference.HasOrderDifference = nodeItemDataListForCollection.Where(diffItem => diffItem.HasOrderDifference).Count() > 0;
                        railNodeCollectionItemDataDifference.CollectionItemData.AddItemData(nodeItemDataListForCollection);
                        nodeItemDataDifferences.Add(railNodeCollectionItemDataDifference);

                        needIndex = needIndexTemp;
                    }
                }

                //Compare custom obj
                if (memberInfo.GetCustomAttributes(true).Select(attrib => attrib).Where(attrib => attrib.GetType() == typeof(CompareNodeItemData)).FirstOrDefault() is CompareNodeItemData)
                {
                    // Members carrying CompareNodeItemData have their values compared member by
                    // member, and those rows join this flat list rather than nesting; GetValue
                    // returns null for a missing member, so a one-sided member compares against
                    // null.
                    var value11 = GetValue(memberProp1, prop1, _model1);
                    var value22 = GetValue(memberProp2, prop2, _model2);

                    var diffList = GetDifferences(value11, value22);
                    nodeItemDataDifferences.AddRange(diffList);
                }
            }

            return nodeItemDataDifferences;
        }

        /// <summary>
        /// Orders members by CompareProperty.Order; the LINQ sort is stable, so equal orders keep
        /// the properties-then-fields sequence from GetMembers.
        /// </summary>
        private IEnumerable<MemberInfo> SortProperties(List<MemberInfo> membersProp1)
        {
            return membersProp1.Select(property => new { property, compareattrib = property.GetCustomAttributes(typeof(CompareProperty), true).SingleOrDefault() })
                            .OrderBy(n => ((n.compareattrib) as CompareProperty).Order)
                            .Select(n => n.property).ToList();
        }

        /// <summary>
        /// Orders by CompareNodeItem.Order, then NodeItemDisplayName, so members of two models line
        /// up identically for positional pairing in Compare.
        /// </summary>
        private List<MemberInfo> SortNodeItemProperties(List<MemberInfo> membersProp1)
        {
            return membersProp1.Select(property => new { property, compareattrib = property.GetCustomAttributes(typeof(CompareNodeItem), true).SingleOrDefault() })
                            .OrderBy(n => ((n.compareattrib) as CompareNodeItem).Order)
                            .ThenBy(n => ((n.compareattrib) as CompareNodeItem).NodeItemDisplayName)
                            .Select(n => n.property).ToList();
        }

        /// <summary>
        /// Finds a CompareProperty member named propName on data and returns its value read against
        /// rootModel; when there is no such member, data itself is returned. memberInfo is not
        /// used.
        /// </summary>
        private object GetInnerPropertyValue(MemberInfo memberInfo, string propName, object data, object rootModel)
        {
            var property = GetMembers(data, typeof(CompareProperty)).Where(property => property.Name == propName).FirstOrDefault();

            if (property != null)
            {
                return GetValue(property, data, rootModel);
            }

            return data;
        }

        /// <summary>
        /// Hands rootModel to the data reader's InitializeModel on every call, even when memberInfo
        /// is null, and then reads the property or field. An enum property becomes its Description
        /// text when the named value has one, and otherwise stays the enum value. A combined value
        /// such as "A, B" matches no single member, so it stays an enum value.
        /// </summary>
        private object GetValue(MemberInfo memberInfo, object data, object rootModel)
        {
            this._dataReader.InitializeModel(rootModel); 
            object value = null;
            if (memberInfo != null)
            {
                if (memberInfo is PropertyInfo)
                {
                    PropertyInfo propertyInfo = ((PropertyInfo)memberInfo);

                    if (propertyInfo.PropertyType.IsEnum)
                    {
                        string description = GetDescription(Enum.Parse(propertyInfo.PropertyType, propertyInfo.GetValue(data).ToString()));

                        if (string.IsNullOrEmpty(description))
                        {
                            value = propertyInfo.GetValue(data);
                        }
                        else
                        {
                            value = description;
                        }
                    }
                    else
                    {
                        value = propertyInfo.GetValue(data);
                    }
                }
                else
                {
                    // GetMembers yields only properties and fields, so any other member reaching
                    // this point is a field.
                    FieldInfo fieldInfo = ((FieldInfo)memberInfo);
                    value = fieldInfo.GetValue(data);
                }
            }

            return value;
        }

        /// <summary>
        /// Returns the first DescriptionAttribute text on the enum member named by obj's ToString,
        /// or an empty string when obj is null or no such attribute exists.
        /// </summary>
        private string GetDescription(object obj)
        {
            string description = string.Empty;

            if (obj != null)
            {
                System.Reflection.MemberInfo[] member = obj.GetType().GetMember(obj.ToString());
                if (member != null && member.Length > 0)
                {
                    object[] attribs = member[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                    if (attribs != null && attribs.Length > 0)
                    {
                        description = ((DescriptionAttribute)attribs[0]).Description;
                    }
                }
            }

            return description;
        }

        /// <summary>
        /// Reads a property by name through reflection; propName must name a public property of
        /// src's runtime type.
        /// </summary>
        public static object GetPropValue(object src, string propName)
        {
            return src.GetType().GetProperty(propName).GetValue(src, null);
        }

        /// <summary>
        /// Collects the value of the CompareProperty member named propName from each item and skips
        /// items without it, so positions in the result can differ from positions in src.
        /// </summary>
        public List<object> GetPropValueList(List<object> src, string propName, object rootModel)
        {
            List<object> props = new List<object>();

            foreach (var data in src)
            {
                MemberInfo memberInfo = GetMembers(data, typeof(CompareProperty)).Where(property => property.Name == propName).FirstOrDefault();

                if (memberInfo != null)
                {
                    props.Add(GetValue(memberInfo, data, rootModel));
                }
            }

            return props;
        }

        /// <summary>
        /// Builds one PropertyNameItem per item that has a CompareProperty member named propName,
        /// recording its text value, source position and runtime type. Skipped items still advance
        /// the index, and each call creates new items, so pairing marks from ShuffleSetIndexOrder
        /// never carry over.
        /// </summary>
        public List<PropertyNameItem> GetSetPropValueList(List<object> src, string propName, object rootModel)
        {
            List<PropertyNameItem> props = new List<PropertyNameItem>();

            int index = 0;
            foreach (var data in src)
            {
                MemberInfo memberInfo = GetMembers(data, typeof(CompareProperty)).Where(property => property.Name == propName).FirstOrDefault();

                if (memberInfo != null)
                {
                    // Index is the item's position in the source collection, so it picks the
                    // same item from the full list. A null member value becomes an empty name,
                    // and empty names pair with each other like any other name.
                    var propertyNameItem = new PropertyNameItem { Name = GetValue(memberInfo, data, rootModel)?.ToString() ?? string.Empty, Index = index, PropertyType = data.GetType() };
                    props.Add(propertyNameItem);
                }
                index++;
            }

            return props;
        }

        /// <summary>
        /// Returns public instance properties followed by public instance fields that carry an
        /// attribute whose runtime type is exactly attributeType, so subclasses of that attribute
        /// do not match; a null object gives an empty list.
        /// </summary>
        private List<MemberInfo> GetMembers(object propertyObj, Type attributeType)
        {
            var members = new List<MemberInfo>();

            if (propertyObj != null)
            {
                var fields = propertyObj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(prop => prop.GetCustomAttributes(true).Any(attrib => attrib.GetType() == attributeType)).Select(prop => prop);
                var property = propertyObj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(prop => prop.GetCustomAttributes(true).Any(attrib => attrib.GetType() == attributeType)).Select(prop => prop);
                members.AddRange(property);
                members.AddRange(fields);
            }

            return members;
        }
    }
}
