/*
 * Carries one untyped set object. The detail page rebuilds only when that object is an
 * EdacsIpGroupSetModel.
 */
using RPM2_Utilities;
namespace RPM2_ViewModel
{
    public class EdacsIpGroupSetHyperlinkEA
    {
        object _set;
        public EdacsIpGroupSetHyperlinkEA(object set) => _set = set;
        public object EdacsIpGroupSet
        {
            get => _set;
        }
    }
}
