/*
 * Type 99 decode options: two flags and a collection of decode tables. SetDefaultValues resets the
 * flags and creates two tables named "Table 1" and "Table 2" through the personality. The
 * constructor doesn't call it, and CurrentPersonalityModel must be set before it runs.
 * AssignReferenceOnID links each table to this model and its personality, then runs the table's
 * business rules.
 */
using RPM2_Utilities;
using System.Collections.ObjectModel;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_Model
{
    public class Type99DecodeModel : OptionsBase
    {
        #region constructor
        public Type99DecodeModel()
        {
            ElementName = "Type 99 Decode";
            
        }
        #endregion

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _disablePPT = false;
            _autoReset = false;
            // Starts from an empty collection so that exactly two default tables exist; each is
            // added through the personality and then named.
            _tables = new ObservableCollection<ChildDataElementModel>();
            (CurrentPersonalityModel.AddCollections<Ct99DecodeModel>(this, Tables) as Ct99DecodeModel).Name = "Table 1";
            (CurrentPersonalityModel.AddCollections<Ct99DecodeModel>(this, Tables) as Ct99DecodeModel).Name = "Table 2";
        }

        private bool _disablePPT;

        [CompareProperty("Disable After PTT", 1)]
        public bool DisablePPT
        {
            get
            {
                return _disablePPT;
            }

            set
            {
                _disablePPT = value;                
            }
        }

        private bool _autoReset;

        [CompareProperty("Auto Reset", 2)]
        public bool AutoReset
        {
            get
            {
                return _autoReset;
            }

            set
            {
                _autoReset = value;                
            }
        }

        private ObservableCollection<ChildDataElementModel> _tables;

        [CompareProperty("Type 99 Decode Options", 3, false, "", "Name")]
        public ObservableCollection<ChildDataElementModel> Tables
        {
            get
            {
                // Created on first read, so the getter returns a collection unless null was
                // assigned through the setter.
                if (_tables == null)
                {
                    _tables = new ObservableCollection<ChildDataElementModel>();
                }
                return _tables;
            }

            set
            {
                _tables = value;
            }
        }
        
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            // Parent and personality are set on each table before AssignReferenceOnID and
            // RunBusinessRule, because those calls depend on them.
            foreach (ChildDataElementModel item in _tables)
            {
                item.CurrentPersonalityModel = this.CurrentPersonalityModel;
                item.ParentModel = this;
                item.AssignReferenceOnID();
                item.RunBusinessRule();
            }
        }
    }
}
