/*
 * A field-only holder for a guid, a previous name, a current name, a SetType and any object. The
 * constructor sets the three strings to empty and the object to null; _setType keeps its default
 * and is excluded from YAML.
 */
using System.Xml.Serialization;
using Microsoft.VisualBasic;
using static RPM2_Utilities.Translator;
using System.Windows.Markup;
using System.Yaml.Serialization;
using RPM2_Model;

namespace RPM2_ViewModel
{
    public class NameHolder : object
    {
        public string _guid;
        public string _prviousName;
        public string _currentName;
        [YamlSerialize(YamlSerializeMethod.Never)]
        public SetType _setType;
        public object @object;

        // Constructors
        public NameHolder()
        {
            this._guid = this._prviousName = this._currentName = "";
            this.@object = null;
        }
    }
}
