using System;

namespace Jalvelin.AAC
{
    /// <summary>
    /// One row of the Security Keys grid, built per key of a dongle whose security keys have been
    /// authenticated.
    /// </summary>
    public class AACSecurityKey
    {
        public AACSecurityKey()
        {
        }
        /// <summary>
        /// Copies each argument into the property of the same name; nothing is checked or
        /// converted.
        /// </summary>
        public AACSecurityKey(string dongleID, string name, Int64 value, string dongleName, bool isAvailable)
        {
            DongleID = dongleID;
            Name = name;
            Value = value;
            DongleName = dongleName;
            IsAvailable = isAvailable;
        }
        // Gets or sets dongle ID
        public string DongleID { get; set; }

        // Gets or sets dongle name
        public string DongleName { get; set; }

        // Gets or sets security key name
        public string Name { get; set; }

        // Gets or sets security key value
        public Int64 Value { get; set; }

        // Gets or sets bool value for authenticate status (“Authenticate” is True, “Locked Out Security” is False)
        public bool IsAvailable { get; set; }
    }
}
