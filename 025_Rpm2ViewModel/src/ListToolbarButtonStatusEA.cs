/*
 * Holds a view-model enum value and a scope flag, both set by the constructor and exposed as
 * read-only properties marked for assigned YAML serialization.
 */
using Caliburn.Micro;
using System;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    [YamlSerialize(YamlSerializeMethod.Assigned)]
    public class ListToolbarButtonStatusEA
    {
        public ListToolbarButtonStatusEA(RPM2_Utilities.ViewModelEnum _enumList, Boolean _isScope)
        {
            this._enumList = _enumList;
            // Only the constructor writes these fields, so an instance keeps the same pair for its
            // whole lifetime.
            _isGlobalScope = _isScope;
        }
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public RPM2_Utilities.ViewModelEnum EnumList
        {
            get { return _enumList; }
        }
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public Boolean IsGlobalScope
        {
            get { return _isGlobalScope; }
        }

        private Boolean _isGlobalScope;
        private Screen _viewModelScreen;
        private RPM2_Utilities.ViewModelEnum _enumList;


    }
}
