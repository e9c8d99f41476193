namespace AACComponent
{
    internal sealed class DesawareSystemMatch : Desaware.MachineLicense40.ISystemMatch
    {
        #region - Construction / Destruction -

        /// <summary>
        /// Default constructor
        /// </summary>
        internal DesawareSystemMatch() { }

        #endregion

        #region - ISystemMatch Implementation -

        /// <summary>
        /// Checks to see if there is a demo license match.  
        /// 
        /// Typically, in Shareware, there are no installation licenses
        /// which makes an installation match easier to check.  The issue
        /// here is that the way the dongles were programmed.  The secure
        /// services only returns the MAC addresses when queried while the
        /// secure services checks always return a list of the identifiers 
        /// found.  For activation and demo license distribution, they are 
        /// both always empty.
        /// </summary>
        /// <param name="Identifiers"></param>
        /// <param name="ExistingEntries"></param>
        /// <returns></returns>
        public bool CheckDemoMatch(Desaware.MachineLicense40.SystemIdentifierInfo[] Identifiers, Desaware.MachineLicense40.SystemIdentifierInfo[] ExistingEntries)
        {
            // Three checks are made: the MAC set, the machine name and the root volume ID. Any two
            // agreeing is enough for a match.
            bool matched = false;
            bool name = false;
            bool rootVolume = false;
            bool match = false;
            // The sizes here set only initial capacity.
            System.Collections.ArrayList hardwareIds = new System.Collections.ArrayList(Identifiers.Length);
            System.Collections.ArrayList existingIds = new System.Collections.ArrayList(ExistingEntries.Length);

            // Every stored MAC must be found among the current ones. Extra current MACs do not
            // matter.
            foreach (Desaware.MachineLicense40.SystemIdentifierInfo mac in ExistingEntries)
            {
                if (string.Compare("nicmac", mac.Name, System.StringComparison.OrdinalIgnoreCase) == 0)
                {
                    existingIds.Add(mac.Value);
                }
            }

            foreach (Desaware.MachineLicense40.SystemIdentifierInfo identifier in Identifiers)
            {
                if (string.Compare(identifier.Name, "rootvolumeid", System.StringComparison.OrdinalIgnoreCase) == 0)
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
                        rootVolume = string.Compare(identifier.Value, existing.Value, System.StringComparison.OrdinalIgnoreCase) == 0;
                }
                else if (string.Compare(identifier.Name, "nicmac", System.StringComparison.OrdinalIgnoreCase) == 0)
                {
                    hardwareIds.Add(identifier.Value);
                }
                else if (string.Compare(identifier.Name, "machinename", System.StringComparison.OrdinalIgnoreCase) == 0)
                {
                    Desaware.MachineLicense40.SystemIdentifierInfo existingName = null;

                    foreach (Desaware.MachineLicense40.SystemIdentifierInfo existingId in ExistingEntries)
                    {
                        if (string.Compare(existingId.Name, identifier.Name, System.StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            existingName = existingId;
                            break;
                        }
                    }

                    if (existingName != null)
                        name = string.Compare(identifier.Value, existingName.Value, System.StringComparison.OrdinalIgnoreCase) == 0;
                }
            }

            // With no current MACs, the MAC check stays false even if nothing is stored.
            if (hardwareIds.Count > 0)
            {
                // Remove any matching Id ...
                foreach (string id in hardwareIds)
                {
                    // Each current MAC removes one stored copy, so a MAC stored twice must be
                    // present twice. Contains uses case-sensitive string equality, unlike the name
                    // checks.
                    if (existingIds.Contains(id))
                        existingIds.Remove(id);
                }

                // If all of the ids matched ...
                matched = (existingIds.Count == 0);
            }

            // For example, a renamed machine with the same MACs and root volume still matches. A
            // new name and a new volume fail even when the MACs match.
            match = (matched && name) || (matched && rootVolume) || (name && rootVolume);

            return match;
        }

        /// <summary>
        /// Checks to see if there is an installation match.
        /// 
        /// Typically, in Shareware, there are no installation licenses
        /// which makes an installation match easier to check.  The issue
        /// here is that the way the dongles were programmed.  The secure
        /// services only returns the MAC addresses when queried while the
        /// secure services checks always return a list of the identifiers 
        /// found.  For activation and demo license distribution, they are 
        /// both always empty.
        /// </summary>
        /// <param name="Identifiers"></param>
        /// <param name="ExistingEntries"></param>
        /// <returns></returns>
        public bool CheckInstallationMatch(Desaware.MachineLicense40.SystemIdentifierInfo[] Identifiers, Desaware.MachineLicense40.SystemIdentifierInfo[] ExistingEntries)
        {
            // Installation licenses use the same two-of-three rule as demo licenses.
            return CheckDemoMatch(Identifiers, ExistingEntries);
        }
        #endregion

    }
}
