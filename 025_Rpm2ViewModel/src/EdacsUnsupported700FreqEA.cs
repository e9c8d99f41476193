/*
 * Holds one TrunkChannelViewModel reference, passed in at construction, as a payload object.
 */
namespace RPM2_ViewModel 
{
    public class EdacsUnsupported700FreqEA
    {
        private TrunkChannelViewModel _trnkChnl;

        public EdacsUnsupported700FreqEA(TrunkChannelViewModel trnkChnl)
        {
            _trnkChnl = trnkChnl;
        }

        public TrunkChannelViewModel TrunkChannel
        {
            get { return _trnkChnl; }
            // The channel can be replaced after construction.
            set { _trnkChnl = value; }
        }
    }
}
