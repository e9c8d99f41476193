namespace RPM2_ViewModel
{
    public class GlobalScopeChangeEventAggregator
    {
        private object _set;
        /// <summary>
        /// Stores the given object as is and does not check it for null.
        /// </summary>
        public GlobalScopeChangeEventAggregator(object set)
        {
            _set = set;
        }

        /// <summary>
        /// Returns the object passed to the constructor, unchanged and not converted.
        /// </summary>
        public object IsSetorWanChanged
        {
            get
            {
                return _set;
            }
        }
    }
}
