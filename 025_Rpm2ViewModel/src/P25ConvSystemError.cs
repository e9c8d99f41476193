using RPM2_Model;
using System;
using System.Collections.Generic;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Includes functionalities for IDataErrorInfo and INotifyDataErrorInfo, that is required for validation and getting triggered when any fileds value change
    /// </summary>
    partial class P25ConvSystem
    {

        #region Private Methods

        private void ErrCountChanged(object sender, EventArgs e)
        {
            // Publishes this system so subscribers can recount errors.
            this._eventAggregator.Publish(this);
        }

        /// <summary>
        /// Setup INotifyDataErrorInfo dictionary to specify which property's validation result should be passed to the each field's ErrorTemplate
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            // Mapping the UI Fields pointers
            _dataErrors["P25ConvSet"] = new List<String>();
            _dataErrors["P25ConvSet"].Add("P25ConvSetData");
            _dataErrors["P25ConvSet"].Add("P25ConvSetName");
            _dataErrors["ICallSet"] = new List<String>();
            _dataErrors["ICallSet"].Add("ICallSetData");
            _dataErrors["ICallSet"].Add("ICallSetName");
            _dataErrors["P25Wan"] = new List<String>();
            _dataErrors["P25Wan"].Add("P25WanData");
            _dataErrors["P25Wan"].Add("P25WanName");
            _dataErrors["EDataConfig"] = new List<String>();
            _dataErrors["EDataConfig"].Add("EDataConfigData");
            _dataErrors["EDataConfig"].Add("EDataConfigName");
            _dataErrors["RadioTxtLinkIPAddr0"] = new List<String>();
            _dataErrors["RadioTxtLinkIPAddr0"].Add("RadioTxtLink");
            _dataErrors["RadioTxtLinkIPAddr0"].Add("RadioTxtLinkIPAddr0");
            _dataErrors["RadioTxtLinkIPAddr1"] = new List<String>();
            _dataErrors["RadioTxtLinkIPAddr1"].Add("RadioTxtLink");
            _dataErrors["RadioTxtLinkIPAddr1"].Add("RadioTxtLinkIPAddr1");
            _dataErrors["RadioTxtLinkIPAddr2"] = new List<String>();
            _dataErrors["RadioTxtLinkIPAddr2"].Add("RadioTxtLink");
            _dataErrors["RadioTxtLinkIPAddr2"].Add("RadioTxtLinkIPAddr2");
            _dataErrors["RadioTxtLinkIPAddr3"] = new List<String>();
            _dataErrors["RadioTxtLinkIPAddr3"].Add("RadioTxtLink");
            _dataErrors["RadioTxtLinkIPAddr3"].Add("RadioTxtLinkIPAddr3");
        }
        #endregion
    }
}
