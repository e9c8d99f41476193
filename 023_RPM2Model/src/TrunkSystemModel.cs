/*
 * A trunk system that holds two scan lists. It revalidates the EDACS and EDACS IP systems that
 * picked it as their scan priority system. Both update methods pass hasError through and false as
 * the first argument.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using RPM2_Utilities;

namespace RPM2_Model
{
    #region Trunk System Model

    public class TrunkSystemModel : SystemModel
    {
        private List<object> _scannedSystems;

        private ObservableCollection<string> _systemsScanned;

        #region constructor

        public TrunkSystemModel()
        {
            // The same two lists are recreated in SetDefaultValues, which drops any earlier
            // contents.
            this._scannedSystems = new List<object>();
            this._systemsScanned = new ObservableCollection<string>();
        }

        #endregion

        #region properties

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // New instances replace the old ones, so code still holding the previous lists no
            // longer sees this model's data.
            this._scannedSystems = new List<object>();
            this._systemsScanned = new ObservableCollection<string>();
        }

        public List<object> ScannedSystems
        {
            get
            {
                return _scannedSystems;
            }

            set
            {
                _scannedSystems = value;
            }
        }

        public ObservableCollection<string> SystemsScanned
        {
            get
            {
                return _systemsScanned;
            }

            set
            {
                _systemsScanned = value;
            }
        }
        #endregion

        #region method

        /// <summary>
        /// Walks every EDACS system except this one and revalidates only those whose selected scan
        /// priority system is this model.
        /// </summary>
        public void UpdateAllEDACSSystems(bool hasError)
        {
            foreach (EDACSSystemModel sys in this.CurrentPersonalityModel.GetSystems<EDACSSystemModel>())
            {
                if (sys != this && sys.SelectedEdacsScanPrioritySystem != null && sys.SelectedEdacsScanPrioritySystem == this)
                {
                    sys.ValidateEdacsScanPrioritySystem(false, hasError);
                }
            }
        }

        /// <summary>
        /// Does the same for EDACS IP systems, using their own scan priority selection and
        /// validator.
        /// </summary>
        public void UpdateAllEDACSIPSystems(bool hasError)
        {
            foreach (EDACSIPSystemModel sys in this.CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>())
            {
                if (sys != this && sys.SelectedEdacsIPScanPrioritySystem != null && sys.SelectedEdacsIPScanPrioritySystem == this)
                {
                    sys.ValidateEdacsIPScanPrioritySystem(false, hasError);
                }
            }
        }

        #endregion
    }
    #endregion
}
