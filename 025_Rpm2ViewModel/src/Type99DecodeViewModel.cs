/*
 * Wraps a Type 99 decode option model and exposes its decode tables as ct99DecodeViewModel
 * wrappers. The parameterised constructor loads the existing option from the given personality and
 * wraps each of its tables. The parameterless one creates a fresh option and empties its table
 * list. DisablePPT and AutoReset read and write the model directly and raise change notices.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Windows;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    [System.Reflection.DefaultMember("Item")]
    public class Type99DecodeViewModel : ErrorModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        private ct99DecodeViewModel _table1;
        private ct99DecodeViewModel _table2;
        System.Collections.Generic.List<ct99DecodeViewModel> _tables;
        bool _disablePPT;
        bool _autoReset;
        private Type99DecodeModel _currentType99DecodeModel;

        public Type99DecodeViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers _windowManager)
                    : base(options, option, _windowManager)
        {
            // The option is looked up in the personality passed in, not in
            // CurrentPersonalityModel.
            _currentType99DecodeModel = options.GetOption<Type99DecodeModel>(ViewModelEnum.Type99Decode);

            _tables = new System.Collections.Generic.List<ct99DecodeViewModel>();
            // Each model table gets one wrapper, in list order. If two tables share a name,
            // _table1 or _table2 ends up holding the later one.
            foreach (Ct99DecodeModel ct99 in _currentType99DecodeModel.Tables)
            {
                ct99DecodeViewModel view = new ct99DecodeViewModel(ct99);

                // Sleaze code
                if (view.Name == "Table 1")
                    _table1 = view;
                if (view.Name == "Table 2")
                    _table2 = view;

                // This goes through the Tables getter, so _tables must be created before the loop.
                Tables.Add(view);
            }

            _disablePPT = false;
            _autoReset = false;
        }

        public Type99DecodeViewModel()
        {
            // After creation the option's Tables list is cleared, so a new option starts with no
            // decode tables.
            _currentType99DecodeModel = CurrentPersonalityModel.CreateOption<Type99DecodeModel>(ViewModelEnum.Type99Decode);

            // Nullify for New Personality behavior
            _currentType99DecodeModel.CurrentPersonalityModel = null;

            // Set Current Element
            CurrentElement = _currentType99DecodeModel;


            // Set Local Value Defaults
            _currentType99DecodeModel.Tables.Clear();
        }

        public bool DisablePPT
        {
            // The value comes from the model rather than the _disablePPT field, so it always
            // matches the stored option.
            get { return CurrentType99DecodeModel.DisablePPT; }
            set
            {
                CurrentType99DecodeModel.DisablePPT = value;
                RaisePropertyChanged("DisablePPT");
            }
        }

        public bool AutoReset
        {
            get { return CurrentType99DecodeModel.AutoReset; }
            set
            {
                CurrentType99DecodeModel.AutoReset = value;
                RaisePropertyChanged("AutoReset");
            }
        }

        public System.Collections.Generic.List<ct99DecodeViewModel> Tables
        {
            get { return _tables; }
            set
            {
                // Only a two-item list updates _table1 and _table2, by position. With any other
                // count the earlier references stay in place.
                if (value.Count == 2)
                {
                    _table1 = value[0];
                    _table2 = value[1];
                    // Only the first table gets a default name when its name is null or empty; the
                    // second keeps whatever it has.
                    if (String.IsNullOrEmpty(_table1.Name))
                        _table1.Name = "Table 1";
                }
                _tables = value;
            }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }


        // Accessor methods
        public Type99DecodeModel CurrentType99DecodeModel { get { return _currentType99DecodeModel; } }
    }
}
