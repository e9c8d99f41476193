using System.Configuration;
using System.Diagnostics;
using System.Windows;
using RPM2_View.Properties;

namespace RPM2_View.Helper
{
    /// <summary>
    /// Keeps the main window's placement and the running instance's process ID in the user
    /// settings file.
    /// </summary>
    public static class UserSettings
    {
        /// <summary>The user settings could not be read and were reset to their defaults.</summary>
        public static bool settingsReset;

        /// <summary>The user settings could not be read nor reset; the application closes.</summary>
        public static bool settingsResetAndClose;

        /// <summary>
        /// Places the window where it was last closed. An unreadable settings file is deleted and
        /// the defaults are used (settingsReset); if even that fails, settingsResetAndClose is set.
        /// </summary>
        public static void AssignSettings(Window window)
        {
            try
            {
                Apply(window);
            }
            catch (ConfigurationErrorsException ex)
            {
                try
                {
                    string file = ex.Filename ?? (ex.InnerException as ConfigurationErrorsException)?.Filename;
                    if (file != null) RPM2_Utilities.CommonFunctionalities.DeleteFile(file);
                    Settings.Default.Reload();
                    Apply(window);
                    settingsReset = true;
                }
                catch (ConfigurationErrorsException)
                {
                    settingsResetAndClose = true;
                }
            }
        }

        static void Apply(Window window)
        {
            Point location = Settings.Default.WindowLocation;
            Size size = Settings.Default.WindowSize;
            if (location.X != 0 || location.Y != 0)
            {
                window.WindowStartupLocation = WindowStartupLocation.Manual;
                window.Left = location.X;
                window.Top = location.Y;
            }
            window.Width = size.Width;
            window.Height = size.Height;
            window.WindowState = Settings.Default.State;
        }

        public static void SaveSettings(Point location, WindowState state, Size size)
        {
            Settings.Default.WindowLocation = location;
            Settings.Default.WindowSize = size;
            Settings.Default.State = state;
            SaveSettingsFile();
        }

        /// <summary>Also keeps where the splash window shows at the next start.</summary>
        public static void SaveSettingsWhileAppClose(Point location, Point splashPosition, WindowState state, Size size)
        {
            Settings.Default.SplashStartPosition = splashPosition;
            SaveSettings(location, state, size);
        }

        public static void SaveSettingsFile()
        {
            Settings.Default.Save();
        }

        public static void UpdateProcessIDInUserSettingFile()
        {
            Settings.Default.RPMProcessID = Process.GetCurrentProcess().Id;
            SaveSettingsFile();
        }

        public static void ResetToDefaultRPMProcessID()
        {
            Settings.Default.RPMProcessID = 0;
            SaveSettingsFile();
        }
    }
}
