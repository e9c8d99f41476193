/*
 * Wraps one boolean that is given to the constructor and exposed through a getter only, so it
 * cannot change after creation.
 */
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class GroupIDValidationOnP25TrnkSys
    {
        bool _isSetorWanChanged;
        public GroupIDValidationOnP25TrnkSys(bool isSetorWanChanged)
        {
            _isSetorWanChanged = isSetorWanChanged;
        }
         public bool IsSetorWanChanged
        {
            get { return _isSetorWanChanged; }
        }
    }
}
