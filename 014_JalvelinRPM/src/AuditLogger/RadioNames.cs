/*
 * Holds one radio type's Id and display name, as read from a Radio element by
 * RPMLogData.LoadXmlFile and searched by GetRadioNameById.
 */
namespace Jalvelin.RPM.AuditLogger
{
    public class RadioNames
    {
        private string __id;
        public string Id
        {
            get { return __id; }
            set { __id = value; }
        }

        private string __name;
        public string Name
        {
            get { return __name; }
            set { __name = value; }
        }

        public RadioNames(string id, string name)
        {
            __id = id;
            __name = name;
        }
    }
}
