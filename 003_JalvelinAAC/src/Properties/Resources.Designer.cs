// Strongly typed access to Properties/Resources.resx (the texts of the WinForms licence dialog) and the
// Warning21 image (Properties/Warning21.png, embedded beside it).
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Jalvelin.AAC.Properties
{
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager => resourceMan ?? (resourceMan = new ResourceManager("Jalvelin.AAC.Properties.Resources", typeof(Resources).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap Warning21 => new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("Jalvelin.AAC.Properties.Warning21.png"));

        internal static string ALL => ResourceManager.GetString("ALL", Culture);
        internal static string AUTHENTICATE => ResourceManager.GetString("AUTHENTICATE", Culture);
        internal static string AUTHENTICATED => ResourceManager.GetString("AUTHENTICATED", Culture);
        internal static string AUTHPASSLBLTXT => ResourceManager.GetString("AUTHPASSLBLTXT", Culture);
        internal static string DONGLEID => ResourceManager.GetString("DONGLEID", Culture);
        internal static string DONGLENAME => ResourceManager.GetString("DONGLENAME", Culture);
        internal static string DONGLENOTAUTH => ResourceManager.GetString("DONGLENOTAUTH", Culture);
        internal static string DUPSECKEY => ResourceManager.GetString("DUPSECKEY", Culture);
        internal static string DUPSECKEYDONGLE => ResourceManager.GetString("DUPSECKEYDONGLE", Culture);
        internal static string DUPSECKEYFOUND => ResourceManager.GetString("DUPSECKEYFOUND", Culture);
        internal static string EXPIRE => ResourceManager.GetString("EXPIRE", Culture);
        internal static string EXPIREDATE => ResourceManager.GetString("EXPIREDATE", Culture);
        internal static string ID => ResourceManager.GetString("ID", Culture);
        internal static string IDENSET => ResourceManager.GetString("IDENSET", Culture);
        internal static string IMAGE => ResourceManager.GetString("IMAGE", Culture);
        internal static string INVALIDPASS => ResourceManager.GetString("INVALIDPASS", Culture);
        internal static string INVALIDSECPASS => ResourceManager.GetString("INVALIDSECPASS", Culture);
        internal static string KEYNAME => ResourceManager.GetString("KEYNAME", Culture);
        internal static string LOAD => ResourceManager.GetString("LOAD", Culture);
        internal static string LOCKEDOUT => ResourceManager.GetString("LOCKEDOUT", Culture);
        internal static string LOCKEDOUTMSG => ResourceManager.GetString("LOCKEDOUTMSG", Culture);
        internal static string MASTER => ResourceManager.GetString("MASTER", Culture);
        internal static string NA => ResourceManager.GetString("NA", Culture);
        internal static string NAME => ResourceManager.GetString("NAME", Culture);
        internal static string NO => ResourceManager.GetString("NO", Culture);
        internal static string NONE => ResourceManager.GetString("NONE", Culture);
        internal static string PC => ResourceManager.GetString("PC", Culture);
        internal static string PRIVILEGE => ResourceManager.GetString("PRIVILEGE", Culture);
        internal static string READONLY => ResourceManager.GetString("READONLY", Culture);
        internal static string RPM2 => ResourceManager.GetString("RPM2", Culture);
        internal static string SECPASSLBLTXT => ResourceManager.GetString("SECPASSLBLTXT", Culture);
        internal static string SECURITY => ResourceManager.GetString("SECURITY", Culture);
        internal static string SECURITYKEY => ResourceManager.GetString("SECURITYKEY", Culture);
        internal static string SYSID => ResourceManager.GetString("SYSID", Culture);
        internal static string SYSIDHEX => ResourceManager.GetString("SYSIDHEX", Culture);
        internal static string TRKGROUPID => ResourceManager.GetString("TRKGROUPID", Culture);
        internal static string TRUNKEDSET => ResourceManager.GetString("TRUNKEDSET", Culture);
        internal static string TYPE => ResourceManager.GetString("TYPE", Culture);
        internal static string UNITID => ResourceManager.GetString("UNITID", Culture);
        internal static string UNRESTRICTED => ResourceManager.GetString("UNRESTRICTED", Culture);
        internal static string WACN => ResourceManager.GetString("WACN", Culture);
        internal static string WACNHEX => ResourceManager.GetString("WACNHEX", Culture);
        internal static string WRITE => ResourceManager.GetString("WRITE", Culture);
        internal static string YES => ResourceManager.GetString("YES", Culture);
    }
}
