/*
 * Holds a radio type and its band split. The two-argument constructor turns a split such as
 * "136-174" into "136 - 174" and gives that same text to BandSplit, TxBandSplit and RxBandSplit.
 * After that the three are independent and can be changed apart through their setters.
 */
using System;
using System.Linq;

namespace RPM2_ViewModel
{
    public class RadioTypesAndBandSplitsViewModel : ViewModelBase
    {
        private string _radioType;

        public string RadioType
        {
            get
            {
                return _radioType;                
            }
            set
            {
                _radioType = value;
                NotifyOfPropertyChange("RadioType");
            }
        }

        public RadioTypesAndBandSplitsViewModel(string radiotype, string bandsplit)
        {
            RadioType = radiotype;
            // The split needs at least one '-': with none, splitted[1] throws
            // IndexOutOfRangeException, and a null bandsplit throws NullReferenceException. Only
            // the first two pieces are kept, so "a-b-c" becomes "a - b".
            string[] splitted = bandsplit.Split('-');
            BandSplit = string.Concat(splitted[0].Trim(), " - ", splitted[1].Trim());
            // Tx and Rx go straight to their fields, so unlike BandSplit they raise no
            // notification during construction.
            _txbandSplit = string.Concat(splitted[0].Trim(), " - ", splitted[1].Trim());
            _rxbandSplit = string.Concat(splitted[0].Trim(), " - ", splitted[1].Trim());
        }

        /// <summary>
        /// Leaves the radio type and all three splits null.
        /// </summary>
        public RadioTypesAndBandSplitsViewModel()
        {
            
        }


        private string _bandSplit;

        public string BandSplit
        {
            get
            {
                return _bandSplit;
            }
            set
            {                
                _bandSplit = value;
                NotifyOfPropertyChange("BandSplit");
            }
        }

        private string _txbandSplit;
        public string TxBandSplit
        {
            get
            {
                return _txbandSplit;
            }
            set
            {
                _txbandSplit = value;
                NotifyOfPropertyChange("TxBandSplit");
            }
        }
        private string _rxbandSplit;
        public string RxBandSplit
        {
            get
            {
                return _rxbandSplit;
            }
            set
            {
                _rxbandSplit = value;
                NotifyOfPropertyChange("RxBandSplit");
            }
        }
    }
}
