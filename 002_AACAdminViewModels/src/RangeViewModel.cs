namespace AACAdmin.ViewModels
{
    using System;
    using AACComponent;

    /// <summary>
    /// A view model for the <see cref="RangeView"/>
    /// </summary>
    // Basic UML
    //  this class : ICompareable, ViewModel
    public sealed class RangeViewModel : ViewModel, IComparable
    {
        #region Private Variables
        private IRange range;
        #endregion

        #region Inherited Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="RangeViewModel"/> class.
        /// </summary>
        /// <param name="range">The range.</param>
        public RangeViewModel(IRange range)
            : base()
        {
            this.range = range;
        }

        /// <summary>
        /// Performs a comparison
        /// </summary>
        public int CompareTo(object obj)
        {
            // Comparing with null or a non-RangeViewModel returns 0, meaning equal for sorting.
            int iRet = 0;
            RangeViewModel range = obj as RangeViewModel;
            if (range != null)
            {
                // The cast throws InvalidCastException if the wrapped range does not implement
                // IComparable.
                iRet = ((IComparable)this.Range).CompareTo(range.Range);
            }
            return iRet;
        }

        /// <summary>
        /// Performs an equality test
        /// </summary>
        public override bool Equals(object obj)
        {
            bool ret = false;
            RangeViewModel range = obj as RangeViewModel;
            if (range != null)
            {
                // Equality and hashing both delegate to the wrapped range, so two wrappers of
                // equal ranges count as equal in sets and dictionaries.
                ret = range.range.Equals(this.range);
            }
            return ret;
        }

        /// <summary>
        /// Performs a hash code
        /// </summary>
        public override int GetHashCode()
        {
            return this.range.GetHashCode();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the maximum
        /// </summary>
        public uint Max
        {
            get { return this.range.Max; }
            set
            {
                // The new value is not checked against Min.
                this.range.Max = value;
                base.RaisePropertyChanged("Max");
            }
        }

        /// <summary>
        /// Gets or sets the minimum
        /// </summary>
        public uint Min
        {
            get { return this.range.Min; }
            set
            {
                this.range.Min = value;
                base.RaisePropertyChanged("Min");
            }
        }

        /// <summary>
        /// Gets the IRange - access
        /// </summary>
        public IRange Range
        {
            get
            {
                return range;
            }
        }
        #endregion
    }
}
