using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Globalization;


namespace AACComponent
{
	/// <summary>
    /// Defines a range of identifiers that are inclusive of the minimum and max values.
    /// </summary>
	internal sealed class Range : IRange
	{
        #region Fields

        private uint _max;
        private uint _min;

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Constructor
        /// </summary>
        public Range()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="min">Minimum value</param>
        /// <param name="max">Maximum value</param>
        public Range(uint min, uint max)
		{
            this._min = min;
            this._max = max;
		}

        #endregion

        #region Methods

        #region ICloneable Implementation

        /// <summary>
        /// Creates a new clone of this instance.
        /// </summary>
        /// <returns>Returns a newly allocated instance of this class that is derived from ICloneable.</returns>
        public object Clone()
        {
            return new Range
            {
                _max = _max,
                _min = _min
            };
        }


        #endregion

        #region IComparable Implementation
        
        /// <summary>
        /// Compares the specified object to another object of the same class instance.
        /// The implementation of this method must return a 0, positive value, or negative
        /// value depending on whether the specified object is equal to this instance, more
        /// than this instance or less than this instance respectively.
        /// </summary>
        /// <param name="obj">Specified object to compare this instance to.</param>
        /// <returns>Result of the comparison</returns>
        public int CompareTo(object obj)
        {
            // Comparing against a non-range object or null returns 0, the same as equal.
            int retVal = 0;

            IRange range = obj as IRange;
            if (range != null)
            {
                // Orders by Min first and then by Max, which is the order MergeRanges sorts on
                // before collapsing neighbours.
                retVal = _min.CompareTo(range.Min);
                if (retVal == 0)
                {
                    retVal = _max.CompareTo(range.Max);
                }
            }

            return retVal;
        }

        #endregion

        #region Object Overrides

        /// <summary>
        /// Compares if two objects are equal.
        /// </summary>
        /// <remarks>
        /// This overrides the base implementation for compatibility with C# library
        /// functions that expect this member to be overridden for some functional usages.
        /// </remarks>
        /// <param name="obj">The object to compare to</param>
        /// <returns>True if the two objects are equal, otherwise false</returns>
        public override bool Equals(object obj)
        {
            bool equals = false;
            // Only another Range can be equal, matched on both endpoints; other IRange
            // implementations never compare equal here.
            Range range = obj as Range;
            if (range != null)
            {
                equals = range._max == _max && range._min == _min;
            }

            return equals;
        }

        /// <summary>
        /// Derives a hash code for this instance.
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // Use standard hash code calculation
            int hashCode = 17;
            // With min 1 and max 5 this gives (17*29+1)*23+5 = 11367; equal ranges always hash
            // alike because only the endpoints are used.
            hashCode = (hashCode * 29) + _min.GetHashCode();
            hashCode = (hashCode * 23) + _max.GetHashCode();

            return hashCode;
        }

        #endregion

        #region IXmlSerializeable Implementation

        /// <summary>
        /// IXmlSerializeable implementation
        /// </summary>
        /// <returns>null</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        #endregion

        #region Support Functions

        #region IsWithinRange

        /// <summary>
        /// Determines if the specified value is within the range of this instance inclusive of the range endpoints.
        /// </summary>
        /// <param name="value">Specified value</param>
        /// <returns>True if the specified value is within this range inclusive of the range endpoints, otherwise false</returns>
        public bool IsWithinRange(uint value)
        {
            // Both ends are inclusive, so a range of 5-5 admits exactly the value 5.
            return value >= _min && value <= _max;
        }

        #endregion

        #region Merge

        /// <summary>
        /// Does a merge operation on ranges.
        /// </summary>
        /// <param name="range">The range to merge with this one.</param>
        /// <returns>The merged range or null if it does not merge.</returns>
        public IRange Merge(IRange range)
        {
            // Orders the pair so range1 has the lower or equal Min, letting the merge test below
            // check only one direction.
            IRange range1, range2;

            // sort the two ranges simply for easier logic later
            if (this.Min >= range.Min)
            {
                range1 = range;
                range2 = this;
            }
            else
            {
                range1 = this;
                range2 = range;
            }

            IRange newRange = null;

            // determine if the range's can merge

            // format the top part of this if statement as:
            // if (LessThan.Max >= MoreThan.Min || LessThan.Max == MoreThan.Min - 1)
            // changing the operator up makes the results opposite of what you want
            if (range2.Min <= range1.Max || range2.Min == range1.Max + 1)
            {
                // Takes the larger Max so a range wholly inside the other, such as 1-10 with 3-4,
                // still yields 1-10.
                newRange = new Range(range1.Min, range2.Max > range1.Max ? range2.Max : range1.Max);
            }

            return newRange;
        }


        /// <summary>
        /// Merges the 2 specified lists so that the result
        /// is a single non-overlapping list of individual ranges.
        /// This has the same range for maxiumum compatibility.
        /// </summary>
        /// <param name="list1">Frst list to merge with the second list.</param>
        /// <param name="list2">Second list to merge with the first list.</param>
        /// <returns></returns>
        public static IList<IRange> MergeRanges(IList<IRange> list1, IList<IRange> list2)
        {
            // Returns a new list; the ranges in it are clones or newly built, so later edits do
            // not reach the input lists.
            List<IRange> mergedList = new List<IRange>();

            // be sure the lists are always in ascending order
            var orderedRanges = list1.Union(list2).OrderBy(x => x);

            // if the collection is empty, there is nothing to do
            int count = orderedRanges.Count();
            // With zero or one range there are no neighbours to merge, so the else branch only
            // copies what is there.
            if (count > 1)
            {
                IRange currentValue = null;
                IRange previousValue = orderedRanges.ElementAt(0);
                // we don't have to process the last 2
                // we will process the last two righ tnow, otherwise out of range exceptions will occur
                // since we are refering to a future element i - 1
                for (int i = 1, max = count - 1; i <= max; i++)
                {
                    // can we merge?
                    currentValue = orderedRanges.ElementAt(i);
                    // The same overlap-or-adjacent test as Merge, applied to the running range;
                    // for example 1-5, 4-8 and 9-12 collapse to 1-12.
                    if (currentValue.Min <= previousValue.Max ||
                        currentValue.Min == previousValue.Max + 1)
                    {
                        // need to make our next value our current one
                        previousValue = new Range(previousValue.Min, currentValue.Max > previousValue.Max ? currentValue.Max : previousValue.Max);

                        // we do have to hanldle the last element in the list
                        // here as there will1 will not be a next iteration
                        // to use
                        if (i == max)
                        {
                            mergedList.Add(previousValue);
                        }
                    }
                    else // no merge, so just add the previous and reset it to the current
                    {
                        // The running range is closed off once the next one no longer touches it.
                        mergedList.Add((IRange)previousValue.Clone());

                        // and don't forget to reset our distance which is supposed to be relative to some previous point
                        previousValue = currentValue;

                        // if this is the last one, we have to handle it here as the loop
                        // is not going to iterate
                        if (i == max)
                        {
                            // On the last index the unmerged final range also has to be added, or
                            // it would be dropped.
                            mergedList.Add((IRange)currentValue.Clone());
                        }
                    }
                }
            }
            else // if we only have one or less elements, just copy the existing one
            {
                foreach (IRange range in orderedRanges)
                {
                    mergedList.Add((IRange)range.Clone());
                }
            }

            return mergedList;
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Deserializes from the current node within the streaming reader.
        /// This implementation deserializes a range from a parent node of type <c>Range</c>.
        /// </summary>
        /// <param name="reader">XML reading stream object.</param>
        public void ReadXml(XmlReader reader)
        {
            // Moves past declarations and whitespace so the attributes are read from the Range
            // element itself.
            reader.MoveToContent();
            if( reader.HasAttributes )
            {
                // A missing or unparsable attribute leaves the field at 0, because TryParse writes
                // 0 on failure.
                uint.TryParse(reader.GetAttribute("min"), out _min);
                uint.TryParse(reader.GetAttribute("max"), out _max);
            }
            reader.Skip();
        }

        /// <summary>
        /// Serializes this instance to the streaming write object specified.
        /// </summary>
        /// <param name="writer">XML writing stream object</param>
        public void WriteXml(XmlWriter writer)
        {
            // for now we are serializing everything to XML attributes
            writer.WriteAttributeString("min", _min.ToString(CultureInfo.InvariantCulture));
            // Invariant culture keeps the numbers culture-independent so ReadXml's uint.TryParse
            // can parse them back on any machine.
            writer.WriteAttributeString("max", _max.ToString(CultureInfo.InvariantCulture));
        }

        #endregion

        #endregion

        #endregion

        #region Properties

        #region Max

        /// <summary>
        /// Maximum value. This value is inclusive in this range.
        /// </summary>
        public uint Max
        {
            get { return _max; }
            set { _max = value; }
        }

        #endregion

        #region Min

        /// <summary>
        /// Minimum value. This value is inclusive in this range.
        /// </summary>
        public uint Min
        {
            get { return _min; }
            set { _min = value; }
        }

        #endregion

        #endregion
	}
}
