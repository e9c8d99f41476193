namespace RPM2_ViewModel
{
    /// <summary>
    /// This will be used with event aggregator ; This is used to pass the Preferred table
    /// By using this class in message aggregator "Message"s can be sent accross the classes that are not having reference of each other.
    /// </summary>
    public class PreferredSysTableEvent
    {
        private object _preffredTable;
        public PreferredSysTableEvent(object preffredTable)
        {
            this._preffredTable = preffredTable;

        }
        #region Getter Methods
        public object PreffredTable
        {
            get
            {
                return _preffredTable;
            }
        }
        #endregion Getter Methods
    }
}
