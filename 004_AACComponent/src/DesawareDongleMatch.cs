/*
 * Provides the licensing library's ISystemMatch check based on a dongle identifier. With
 * activateOnly set, every demo and installation check succeeds. Otherwise a check succeeds when an
 * identifier named DongleId (case ignored) has the same value, case ignored, as the existing entry
 * of that name. Installation checks reuse the demo check, so both always agree.
 */
namespace AACComponent
{
    internal sealed class DesawareDongleMatch : Desaware.MachineLicense40.ISystemMatch
    {
        #region - Data Members -

        /// <summary>
        /// Set only by the parameterized constructor; the default constructor leaves it false.
        /// </summary>
        private bool activateOnly;

        #endregion

        #region - Construction / Destruction -

        /// <summary>
        /// Default constructor
        /// </summary>
        internal DesawareDongleMatch() { }

        /// <summary>
        /// Parameterized Constructor
        /// </summary>
        /// <param name="activateOnly"></param>
        internal DesawareDongleMatch(bool activateOnly)
        {
            this.activateOnly = activateOnly;
        }

        #endregion

        #region - ISystemMatch Implementation -

        /// <summary>
        /// Checks to see if there is a demo license match.
        /// </summary>
        /// <param name="Identifiers"></param>
        /// <param name="ExistingEntries"></param>
        /// <returns></returns>
        public bool CheckDemoMatch(Desaware.MachineLicense40.SystemIdentifierInfo[] Identifiers,
                                   Desaware.MachineLicense40.SystemIdentifierInfo[] ExistingEntries)
        {
            if (this.activateOnly)
            {
                return true;
            }
            else
            {
                bool matched = false;

                // Each DongleId identifier that has an existing counterpart overwrites matched, so
                // with several such identifiers the last one decides. If there is no DongleId
                // identifier, or it has no counterpart, the result is false.
                foreach (Desaware.MachineLicense40.SystemIdentifierInfo identifier in Identifiers)
                {
                    if (string.Compare(identifier.Name, "DongleId", System.StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        Desaware.MachineLicense40.SystemIdentifierInfo existing = null;

                        foreach (Desaware.MachineLicense40.SystemIdentifierInfo existingId in ExistingEntries)
                        {
                            if (string.Compare(existingId.Name, identifier.Name, System.StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                existing = existingId;
                                break;
                            }
                        }

                        if (existing != null)
                        {
                            matched = string.Compare(identifier.Value, existing.Value, System.StringComparison.OrdinalIgnoreCase) == 0;
                        }
                    }
                }

                return matched;
            }
        }

        /// <summary>
        /// Checks to see if there is an installation match.
        /// </summary>
        /// <param name="Identifiers"></param>
        /// <param name="ExistingEntries"></param>
        /// <returns></returns>
        public bool CheckInstallationMatch(Desaware.MachineLicense40.SystemIdentifierInfo[] Identifiers,
                                           Desaware.MachineLicense40.SystemIdentifierInfo[] ExistingEntries)
        {
            return this.CheckDemoMatch(Identifiers, ExistingEntries);
        }
        #endregion
    }
}
