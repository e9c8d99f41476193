/*
 * A subclass of TrunkSystem that adds no state of its own; both constructors have empty bodies and
 * rely on the base parameterless constructor.
 */
using RPM2_Model;
using RPM2_Utilities;
using System.Xml.Serialization;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.CompilerServices;


namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class TrunkSystemExt : TrunkSystem
    {       
        public TrunkSystemExt(TrunkSystemExt copy, string setname)
        {
        }
       
        public TrunkSystemExt()
        {
        }
    }
}
