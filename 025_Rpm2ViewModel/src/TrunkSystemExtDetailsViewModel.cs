/*
 * Shows one TrunkSystemExt received as a message. When a current personality view model exists,
 * the instance subscribes to that view model's event aggregator. Each published TrunkSystemExt is
 * then stored in TrunkSystemExtData, which raises a change notification.
 */
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.ComponentModel.Composition;
using System.Xml.Serialization;
using System.Yaml.Serialization;
using Caliburn.Micro;
using System.Windows;

namespace RPM2_ViewModel
{    
    [Export(typeof(TrunkSystemExtDetailsViewModel))]
    public class TrunkSystemExtDetailsViewModel : ViewModelBase, IHandle<TrunkSystemExt>
    {
        public TrunkSystemExtDetailsViewModel()
        {
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                _eventAggregator.Subscribe(this);
            }
        }

        public virtual void Handle(TrunkSystemExt message)
        {
            // The received reference is stored as is and replaces any previous one; with no null
            // check, a null message clears the data.
            TrunkSystemExtData = message;           
        }
        
        private TrunkSystemExt _TrunkSystemExt;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public TrunkSystemExt TrunkSystemExtData
        {
            get { return _TrunkSystemExt; }
            set
            {
                _TrunkSystemExt = value;
                RaisePropertyChanged("TrunkSystemExtData");
            }
        }
    }
}
