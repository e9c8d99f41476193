/*
 * Keeps ten macro key lists, named "MACRO 1" to "MACRO 10", plus the press-or-release setting of
 * each macro. The constructor fills _macroList with the ten names. SetDefaultValues then builds
 * MacroDictionaryData, which maps each name to a collection of twenty key entries, and
 * MacroActivateDictionaryData, which maps each name to "PRESS". AssignReferenceOnID walks the
 * dictionary and gives each entry its personality and parent. It then points the backing fields of
 * Macro1List through Macro10List at the dictionary's collections, so both views share the same
 * collection objects.
 */
using RPM2_Utilities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Yaml.Serialization;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_Model
{
    public class MACROKeysModel:OptionsBase
    {
        private string _macro;
        private string _pressRelease;

        /// <summary>
        /// Set once by the constructor. SetDefaultValues and AssignReferenceOnID both loop over
        /// these names, so they set the keys used in both dictionaries and their order.
        /// </summary>
        private List<string> _macroList;
        /// <summary>
        /// Each macro name maps to its key entries. AssignReferenceOnID reads this with the
        /// indexer, so every name in _macroList must be a key here, or a KeyNotFoundException is
        /// thrown.
        /// </summary>
        public Dictionary<string, ObservableCollection<ChildDataElementModel>> MacroDictionaryData;
        /// <summary>
        /// Each macro name maps to its press-or-release value. SetDefaultValues sets every entry to
        /// "PRESS".
        /// </summary>
        public Dictionary<string, string> MacroActivateDictionaryData;

        private ObservableCollection<ChildDataElementModel> _keyStrokeList;
        private ObservableCollection<ChildDataElementModel> _macro1List;
        private ObservableCollection<ChildDataElementModel> _macro2List;
        private ObservableCollection<ChildDataElementModel> _macro3List;
        private ObservableCollection<ChildDataElementModel> _macro4List;
        private ObservableCollection<ChildDataElementModel> _macro5List;
        private ObservableCollection<ChildDataElementModel> _macro6List;
        private ObservableCollection<ChildDataElementModel> _macro7List;
        private ObservableCollection<ChildDataElementModel> _macro8List;
        private ObservableCollection<ChildDataElementModel> _macro9List;
        private ObservableCollection<ChildDataElementModel> _macro10List;
        [CompareProperty("Macro", 1)]
        public string MACRO
        {
            get { return _macro; } set { _macro = value; }
        }
        [CompareProperty("Press/Release", 2)]
        public string PressRelease
        {
            get { return _pressRelease; } set { _pressRelease = value; }
        }        
        /// <summary>
        /// Each list getter creates an empty collection on first read when the field is null, so
        /// callers never get null. The list properties are left out of YAML serialization, and
        /// after AssignReferenceOnID they return the same collection instances held in
        /// MacroDictionaryData.
        /// </summary>
        [CompareProperty("MACRO 1 List", 6, false, "", "Order")]
        [YamlSerialize(mode: YamlSerializeMethod.Never)]
        public ObservableCollection<ChildDataElementModel> Macro1List
        {
            get
            {
                if (_macro1List == null)
                {
                    _macro1List = new ObservableCollection<ChildDataElementModel>();
                }
                return _macro1List;
            }
            set
            {
                // Replacing the list here changes only the backing field. The collection stored in
                // MacroDictionaryData is left unchanged, so the two stop sharing one instance.
                _macro1List = value;
            }
        }

        [CompareProperty("MACRO 2 List", 7, false, "", "Order")]
        [YamlSerialize(mode: YamlSerializeMethod.Never)]
        public ObservableCollection<ChildDataElementModel> Macro2List
        {
            get
            {
                if (_macro2List == null)
                {
                    _macro2List = new ObservableCollection<ChildDataElementModel>();
                }
                return _macro2List;
            }
            set
            {
                _macro2List = value;
            }
        }

        [CompareProperty("MACRO 3 List", 8, false, "", "Order")]
        [YamlSerialize(mode: YamlSerializeMethod.Never)]
        public ObservableCollection<ChildDataElementModel> Macro3List
        {
            get
            {
                if (_macro3List == null)
                {
                    _macro3List = new ObservableCollection<ChildDataElementModel>();
                }
                return _macro3List;
            }
            set
            {
                _macro3List = value;
            }
        }

        [CompareProperty("MACRO 4 List", 9, false, "", "Order")]
        [YamlSerialize(mode: YamlSerializeMethod.Never)]
        public ObservableCollection<ChildDataElementModel> Macro4List
        {
            get
            {
                if (_macro4List == null)
                {
                    _macro4List = new ObservableCollection<ChildDataElementModel>();
                }
                return _macro4List;
            }
            set
            {
                _macro4List = value;
            }
        }

        [CompareProperty("MACRO 5 List", 10, false, "", "Order")]
        [YamlSerialize(mode: YamlSerializeMethod.Never)]
        public ObservableCollection<ChildDataElementModel> Macro5List
        {
            get
            {
                if (_macro5List == null)
                {
                    _macro5List = new ObservableCollection<ChildDataElementModel>();
                }
                return _macro5List;
            }
            set
            {
                _macro5List = value;
            }
        }

        [CompareProperty("MACRO 6 List", 11, false, "", "Order")]
        [YamlSerialize(mode: YamlSerializeMethod.Never)]
        public ObservableCollection<ChildDataElementModel> Macro6List
        {
            get
            {
                if (_macro6List == null)
                {
                    _macro6List = new ObservableCollection<ChildDataElementModel>();
                }
                return _macro6List;
            }
            set
            {
                _macro6List = value;
            }
        }

        [CompareProperty("MACRO 7 List", 12, false, "", "Order")]
        [YamlSerialize(mode: YamlSerializeMethod.Never)]
        public ObservableCollection<ChildDataElementModel> Macro7List
        {
            get
            {
                if (_macro7List == null)
                {
                    _macro7List = new ObservableCollection<ChildDataElementModel>();
                }
                return _macro7List;
            }
            set
            {
                _macro7List = value;
            }
        }

        [CompareProperty("MACRO 8 List", 13, false, "", "Order")]
        [YamlSerialize(mode: YamlSerializeMethod.Never)]
        public ObservableCollection<ChildDataElementModel> Macro8List
        {
            get
            {
                if (_macro8List == null)
                {
                    _macro8List = new ObservableCollection<ChildDataElementModel>();
                }
                return _macro8List;
            }
            set
            {
                _macro8List = value;
            }
        }

        [CompareProperty("MACRO 9 List", 14, false, "", "Order")]
        [YamlSerialize(mode: YamlSerializeMethod.Never)]
        public ObservableCollection<ChildDataElementModel> Macro9List
        {
            get
            {
                if (_macro9List == null)
                {
                    _macro9List = new ObservableCollection<ChildDataElementModel>();
                }
                return _macro9List;
            }
            set
            {
                _macro9List = value;
            }
        }

        [CompareProperty("MACRO 10 List", 15, false, "", "Order")]
        [YamlSerialize(mode: YamlSerializeMethod.Never)]
        public ObservableCollection<ChildDataElementModel> Macro10List
        {
            get
            {
                if (_macro10List == null)
                {
                    _macro10List = new ObservableCollection<ChildDataElementModel>();
                }
                return _macro10List;
            }
            set
            {
                _macro10List = value;
            }
        }

        /// <summary>
        /// Created lazily like the macro lists, but it has no CompareProperty or YamlSerialize
        /// attribute, and no other member shown here reads or assigns it.
        /// </summary>
        public ObservableCollection<ChildDataElementModel> KeyStrokeList
        {
            get
            {
                if (_keyStrokeList == null)
                {
                    _keyStrokeList = new ObservableCollection<ChildDataElementModel>();
                }
                return _keyStrokeList;
            }
            set
            {
                _keyStrokeList = value;
            }
        }

        /// <summary>
        /// The constructor does not call SetDefaultValues, so both dictionaries stay null until
        /// SetDefaultValues runs. AssignReferenceOnID needs them to be filled first.
        /// </summary>
        public MACROKeysModel()
        {
            ElementName = "MACRO Keys";
            OptionType = ViewModelEnum.Macro;
            _macroList = new List<string>();
            _macroList.Add("MACRO 1");
            _macroList.Add("MACRO 2");
            _macroList.Add("MACRO 3");
            _macroList.Add("MACRO 4");
            _macroList.Add("MACRO 5");
            _macroList.Add("MACRO 6");
            _macroList.Add("MACRO 7");
            _macroList.Add("MACRO 8");
            _macroList.Add("MACRO 9");
            _macroList.Add("MACRO 10");
        }
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // Both dictionaries are replaced by new ones, so calling this again drops earlier
            // macro data instead of merging with it.
            this.MacroDictionaryData = new Dictionary<string, ObservableCollection<ChildDataElementModel>>();
            this.MacroActivateDictionaryData = new Dictionary<string, string>();
            _macro = "MACRO 1";
            _pressRelease = "PRESS";
            string defaultPressRelease = "PRESS";
            // Every macro gets exactly twenty slots, so the defaults hold 10 × 20 = 200 key
            // entries in all.
            const int macroSize = 20;
            foreach (string macro in _macroList)
            {
                var modelData = new ObservableCollection<ChildDataElementModel>();
                this.MacroActivateDictionaryData[macro] = defaultPressRelease;
                for (var i = 0; i < macroSize; i++)
                {
                    // CurrentPersonalityModel must already be set, because it is dereferenced here
                    // for each of the 200 calls. Each call passes this model as the owner and
                    // modelData as the target collection.
                    CurrentPersonalityModel.AddCollections<MACROKeyModel>(this, modelData, false);
                }
                // A repeated name in _macroList keeps its first collection. Add would throw on a
                // duplicate key, and the guard stops that.
                if(!this.MacroDictionaryData.ContainsKey(macro))
                    this.MacroDictionaryData.Add(macro, modelData);
            }
        }

        /// <summary>
        /// Must run after MacroDictionaryData holds a collection for each of the ten names. It
        /// links the child entries to this model, then makes the typed list fields point at those
        /// same collections.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            foreach (string macro in _macroList)
            {
                foreach (var item in this.MacroDictionaryData[macro])
                {
                    // The personality and parent are set before the child's own
                    // AssignReferenceOnID and RunBusinessRule run, so both calls can reach them.
                    item.CurrentPersonalityModel = this.CurrentPersonalityModel;
                    item.ParentModel = this;
                    item.AssignReferenceOnID();   
                    item.RunBusinessRule();
                }
                // Matches the name to its backing field. The string cases must equal the names
                // added in the constructor exactly; a name with no case leaves every list field
                // unchanged.
                switch (macro)
                {
                    case "MACRO 1":
                        _macro1List = this.MacroDictionaryData[macro];
                        break;
                    case "MACRO 2":
                        _macro2List = this.MacroDictionaryData[macro];
                        break;
                    case "MACRO 3":
                        _macro3List = this.MacroDictionaryData[macro];
                        break;
                    case "MACRO 4":
                        _macro4List = this.MacroDictionaryData[macro];
                        break;
                    case "MACRO 5":
                        _macro5List = this.MacroDictionaryData[macro];
                        break;
                    case "MACRO 6":
                        _macro6List = this.MacroDictionaryData[macro];
                        break;
                    case "MACRO 7":
                        _macro7List = this.MacroDictionaryData[macro];
                        break;
                    case "MACRO 8":
                        _macro8List = this.MacroDictionaryData[macro];
                        break;
                    case "MACRO 9":
                        _macro9List = this.MacroDictionaryData[macro];
                        break;
                    case "MACRO 10":
                        _macro10List = this.MacroDictionaryData[macro];
                        break;
                }
            }
        }
    }
}
