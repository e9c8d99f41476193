using System.Drawing;
using System.Resources;

namespace RPM2_View.Properties
{
    /// <summary>
    /// The program's own resources: its one message text (RPM2AppErr, in Resources.resx) and the
    /// Home and Global tab icons (blank 16x16 placeholders embedded from src/Resources).
    /// </summary>
    internal static class Resources
    {
        static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new ResourceManager("RPM2_View.Properties.Resources", typeof(Resources).Assembly));

        internal static string RPM2AppErr => ResourceManager.GetString("RPM2AppErr");

        internal static Bitmap Home_Tab => Icon("Home_Tab");

        internal static Bitmap TabGlobalIcon => Icon("TabGlobalIcon");

        static Bitmap Icon(string name)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("RPM2_View.Resources." + name + ".png"));
        }
    }
}
