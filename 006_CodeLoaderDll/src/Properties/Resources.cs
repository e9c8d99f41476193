using System.Globalization;
using System.Resources;

namespace CodeLoaderDll.Properties
{
    /// <summary>
    /// The assembly's resources (Resources.resx). Loadapp, the external loader program, is not
    /// among them: it reads as null.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("CodeLoaderDll.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static byte[] Loadapp { get { return (byte[])ResourceManager.GetObject("Loadapp", Culture); } }

        internal static string SuccessString { get { return ResourceManager.GetString("SuccessString", Culture); } }
    }
}
