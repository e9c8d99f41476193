/*
 * Extension method that maps the LicenseType values None, PC, Master and Distribution to their
 * display text from StringsResource, so callers can write type.GetString().
 */
using System;


namespace AACComponent
{
    public static class LicenseTypeEnumExtension
    {
        public static String GetString(this LicenseType type)
        {
            // A value that matches none of the cases below, such as an integer cast to
            // LicenseType, skips the switch, and the method returns this empty string.
            String Name = String.Empty;

            switch (type)
            {
                case LicenseType.None:
                    Name = StringsResource.res_None;
                    break;
                case LicenseType.PC:
                    Name = StringsResource.res_PC;
                    break;
                case LicenseType.Master:
                    Name = StringsResource.res_Master;
                    break;
                case LicenseType.Distribution:
                    Name = StringsResource.res_Distribution;
                    break;
            }

            return Name;
        }
    }
}
