/*
 * Holds one P25ConvChannelViewModel reference, taken at construction and later readable or
 * replaceable through the P25ConvChannel property.
 */
namespace RPM2_ViewModel
{
   public class P25VoteScanValidation
    {
        #region Member Variables
        private P25ConvChannelViewModel _p25ConvChannel;
        #endregion

        #region Constructor
        public P25VoteScanValidation(P25ConvChannelViewModel p25ConvChannel)
        {
            // Keeps the reference as given, so a null argument stays null and callers share the
            // same channel object.
            this._p25ConvChannel = p25ConvChannel;
        }
        #endregion

        #region Properties
        public P25ConvChannelViewModel P25ConvChannel
        {
            get { return _p25ConvChannel; }
            set { _p25ConvChannel = value; }
        }
        #endregion
    }
}
