/*
 * Tracks the licenses read from attached dongles and from a PC license, filters them for the
 * running program, and answers permission questions about them. A LicenseManager supplies the
 * startup licenses and raises dongle add and remove events. Each accepted license is kept twice,
 * keyed by Id: once as the raw ILicense in cachedLicenses and once as an AacLicense wrapper in
 * attachedLicenses. GetMergedLicense folds the usable cached licenses into one License and derives
 * the sorted P25 network list that every WACN and system ID query reads. Decrement and
 * authenticate calls change a cached license, write it back to the dongle, and then update the
 * wrapper or raise its change event, which rebuilds the merged data and notifies subscribers
 * through the three public events.
 */
namespace AACComponent
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    using TinyLogLib;

    /// <summary>
    /// AacLicenseManager : Used to manage dongles via AacLicenses.
    /// </summary>
    internal class AacLicenseManager : IAacLicenseManager, IDisposable
    {
        /// <summary>
        /// Occurs after the collection of licenses has changed.
        /// </summary>
        public event EventHandler LicensesChanged;

        /// <summary>
        /// Occurs after the collection of NAC networks has changed
        /// </summary>
        public event EventHandler P25NetworksChanged;

        /// <summary>
        /// Occurs after the collection of Security Keys has changed
        /// </summary>
        public event EventHandler SecurityKeysChanged;

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        #region Private Member Variables

        private bool disposed;
        /// <summary>
        /// Source of the startup licenses and of the DongleAdded and DongleRemoved events. Dispose
        /// unsubscribes it, disposes it and sets it to null, so nothing may use it after disposal.
        /// </summary>
        private LicenseManager licenseManager = new LicenseManager();

        /////////////////////////////////////////////////////////////////////////////////////////////////////

        // cachedLicenses contains full and proper License entries plus UnitId Certificate entries
        private IList<ILicense> cachedLicenses = new List<ILicense>();

        // attachedLicenses contains limited AacLicenses
        private IList<AacLicense> attachedLicenses = new List<AacLicense>();

        /// <summary>
        /// Result of the latest GetMergedLicense run. It is replaced as a whole, together with
        /// mergedNetworks, at the end of that method; until the constructor's first merge it is an
        /// empty License.
        /// </summary>
        private ILicense mergedLicense = new License();
        /// <summary>
        /// Target flags set through IsPmTargetRpm and IsPmTargetRpm2. Each setter clears the other
        /// flag, so at most one is true, and together they choose which cached licenses
        /// GetMergedLicense may merge.
        /// </summary>
        private bool isPmTargetRpm = false;
        private bool isPmTargetRpm2 = false;

        /// <summary>
        /// Sorted networks derived from the merged license. GetP25Network, the GetEditable and
        /// GetCreatable methods and every Can, Are and Is check search this list by WACN and system
        /// ID, so it reflects license changes only after GetMergedLicense runs again.
        /// </summary>
        private IList<IAacP25Network> mergedNetworks = new List<IAacP25Network>();

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        private IList<IAacSecurityKey> aacSecurityKeys = new List<IAacSecurityKey>();

        /// <summary>
        /// Program family that is running, set once in the constructor by SetEntryAssembly.
        /// IsLicenseValidForEntryAssembly reads it to admit or reject every license, both at
        /// startup and when a dongle is added.
        /// </summary>
        private EntryAssembly entryAssy = EntryAssembly.None;

        #endregion Private Member Variables

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref = "AacLicenseManager" /> class.
        /// </summary>
        public AacLicenseManager(string inputEntryAssembly = null)
        {
            // The entry assembly has to be known before any license is filtered below, because
            // IsLicenseValidForEntryAssembly rejects every license while entryAssy is still None.
            this.SetEntryAssembly(inputEntryAssembly);

            // Initialize runs before Licenses is read, so the loop below sees the licenses that
            // are present when this object is created.
            this.licenseManager.Initialize();

            // First process the licenses already in the LicenseManager.
            foreach (var license in this.licenseManager.Licenses)
            {
                // Licenses meant for another program family are skipped before any other check, so
                // they reach neither list.
                if (!this.IsLicenseValidForEntryAssembly(license))
                {
                    continue;
                }

                // A PC license must also be valid to be kept. Dongle licenses of other types are
                // kept even when invalid; the merge and the query properties skip such licenses
                // later through their own validity checks.
                if (license.LicenseType == LicenseType.PC)
                {
                    if (!license.IsValid)
                    {
                        continue;
                    }
                }

                // Corrupted dongles are never cached, so they appear in neither cachedLicenses nor
                // attachedLicenses.
                if (license.IsDongleCorrupted)
                {
                    continue;
                }

                // Both lists receive the same license here. Later lookups by Id in cachedLicenses
                // rely on this to find the raw entry behind each attached wrapper.
                this.cachedLicenses.Add(license);
                this.AddToAttachedLicenses(license);
            }

            // Builds the merged license and the network list once from the startup licenses. No
            // change event is raised during construction.
            this.GetMergedLicense();

            // Then wait for any dongles that may be plugged in.
            this.licenseManager.DongleAdded += new EventHandler<LicenseEventArgs>(this.licenseManager_DongleAdded);
            // The handlers are attached only after the startup pass. From then on they replace
            // entries by Id instead of adding duplicates, so a dongle that was already read and is
            // reported again does not appear twice.
            this.licenseManager.DongleRemoved += new EventHandler<LicenseEventArgs>(this.licenseManager_DongleRemoved);

            // Get the ProgrammingId for PC License, if available
            foreach (var license in this.licenseManager.Licenses)
            {
                // Only the first PC license in the manager's list is handled. Once one is found,
                // the constructor either stores the programming ID on its wrapper and returns, or
                // breaks out when no wrapper with that Id exists, for example because the PC
                // license was invalid and skipped above.
                if (license.LicenseType == LicenseType.PC)
                {
                    // The programming ID is fetched only when a PC license exists; it is not
                    // requested for dongle licenses.
                    var programmingId = this.licenseManager.GetProgrammingIdForPCLicense();

                    var lic = attachedLicenses.FirstOrDefault(x => x.Id == license.Id);

                    if (lic == null)
                    {
                        break;
                    }

                    // IsWriteOnlyLicenseAvailable later compares the value stored here with the
                    // caller's programming ID.
                    lic.SetProgrammingId(programmingId);
                    return;
                }
            }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref = "AacLicenseManager" /> class. 
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref = "AacLicenseManager" /> is reclaimed by garbage collection.
        /// </summary>
        ~AacLicenseManager()
        {
            // The finalizer passes false, so only the disposed flag is set. The inner
            // LicenseManager is neither unsubscribed nor disposed on this path.
            this.Dispose(false);
        }

        #endregion Constructors and Destructor

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        #region Public Methods

        //~ Methods ................. .............. .............. .............. .............. ..............

        #endregion Public Methods

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        #region Non-Public Methods

        //~ Methods ................. .............. .............. .............. .............. ..............

        /// <summary>
        /// Releases all resources used by this <see cref="AacLicenseManager"/>
        /// </summary>
        public void Dispose()
        {
            // Managed cleanup runs here. GC.SuppressFinalize keeps the finalizer from running the
            // cleanup path a second time.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        //~ Methods ................. .............. .............. .............. .............. ..............

        private void Dispose(bool disposing)
        {
            // After the first call every later call does nothing, whether it comes from Dispose or
            // from the finalizer.
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.licenseManager != null)
                    {
                        // The handlers are detached before the inner manager is disposed, so no
                        // dongle event reaches this object afterwards. Both handlers also test
                        // disposed, in case an event is already on its way.
                        this.licenseManager.DongleAdded -= new EventHandler<LicenseEventArgs>(this.licenseManager_DongleAdded);
                        this.licenseManager.DongleRemoved -= new EventHandler<LicenseEventArgs>(this.licenseManager_DongleRemoved);
                        this.licenseManager.Dispose();
                        // Clearing the field makes the null check above skip this block on any
                        // later call.
                        this.licenseManager = null;
                    }
                }

                //// Indicate that the instance has been disposed.
                this.disposed = true;
            }
        }

        //~ Methods ................. .............. .............. .............. .............. ..............

        /// <summary>
        /// LicenseManager_DongleAdded
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">AACComponent.LicenseEventArgs</param>
        private void licenseManager_DongleAdded(object sender, LicenseEventArgs e)
        {
            // Dongle events that arrive after disposal are ignored.
            if (this.disposed)
            {
                return;
            }

            // A dongle licensed for another program family is dropped before it touches either
            // list, and no event is raised for it.
            if (!this.IsLicenseValidForEntryAssembly(e.License))
            {
                return;
            }

            // Always re-read Dongle License 
            var existingLicense = this.cachedLicenses.FirstOrDefault(x => x.Id == e.License.Id);

            // Replace an existing entry with the same Id.
            if (existingLicense == null)
            {
                // New Id: the license is cached only when the dongle is not corrupted.
                if (!e.License.IsDongleCorrupted)
                {
                    this.cachedLicenses.Add(e.License);
                }
            }
            else
            {
                // Known Id: the old entry is always removed, and the fresh read is added back only
                // when the dongle is not corrupted. Example: Id 7 is cached and the dongle is
                // plugged in again but now reads as corrupted; afterwards cachedLicenses holds no
                // entry for Id 7.
                this.cachedLicenses.Remove(existingLicense);
                if (!e.License.IsDongleCorrupted)
                {
                    this.cachedLicenses.Add(e.License);
                }
            }

            // AddToAttachedLicenses applies the same replace-by-Id rule to the wrapper list, which
            // keeps both lists in step.
            this.AddToAttachedLicenses(e.License);
            // The merged license is rebuilt before the events fire, so subscribers that read
            // licenses or networks see the new state.
            this.GetMergedLicense();
            // All three events fire on every accepted insertion, even when the new dongle carries
            // no networks or keys.
            this.RaiseLicensesChanged();
            this.RaiseP25NetworksChanged();
            this.RaiseSecurityKeysChanged();
        }

        //~ Methods ................. .............. .............. .............. .............. ..............

        /// <summary>
        /// LicenseManager_DongleRemoved
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">AACComponent.LicenseEventArgs</param>
        private void licenseManager_DongleRemoved(object sender, LicenseEventArgs e)
        {
            if (this.disposed)
            {
                return;
            }

            // Only the wrapper is removed. cachedLicenses, mergedLicense and mergedNetworks keep
            // the removed dongle's entries, and P25NetworksChanged is not raised on removal.
            this.RemoveFromAttachedLicenses(e.License);
        }

        //~ Methods ................. .............. .............. .............. .............. ..............

        /// <summary>
        /// RaiseLicensesChanged
        /// </summary>
        private void RaiseLicensesChanged()
        {
            if (this.LicensesChanged != null)
            {
                // The manager is the sender and the arguments are empty; when no handler is
                // subscribed, nothing happens.
                this.LicensesChanged(this, EventArgs.Empty);
            }
        }

        //~ Methods ................. .............. .............. .............. .............. ..............

        /// <summary>
        /// RaiseP25NetworksChanged
        /// </summary>
        private void RaiseP25NetworksChanged()
        {
            if (this.P25NetworksChanged != null)
            {
                // Raised after the merged networks are rebuilt, on dongle insertion and on a
                // change in a wrapper's authentication.
                this.P25NetworksChanged(this, EventArgs.Empty);
            }
        }

        //~ Methods ................. .............. .............. .............. .............. ..............

        /// <summary>
        /// RaiseSecurityKeysChanged
        /// </summary>
        private void RaiseSecurityKeysChanged()
        {
            if (this.SecurityKeysChanged != null)
            {
                // Raised on dongle insertion and removal and on a change in security key
                // authentication.
                this.SecurityKeysChanged(this, EventArgs.Empty);
            }
        }

        //~ Methods ................. .............. .............. .............. .............. ..............

        /// <summary>
        /// AddToAttachedLicenses
        /// </summary>
        /// <param name="license">License</param>
        private void AddToAttachedLicenses(ILicense license)
        {
            // A new wrapper is built on each call, so its properties come from the license just
            // read, not from any earlier wrapper with the same Id.
            var aacLicense = new AacLicense(license);
            // The handlers are attached before the method knows whether the wrapper will be kept.
            // The wrapper for a corrupted license is never added and is simply discarded.
            aacLicense.IsAuthenticatedChanged += new EventHandler(this.aacLicense_IsAuthenticatedChanged);
            // Security key authentication changes go to a separate handler, which recomputes keys
            // instead of rebuilding the merged license.
            aacLicense.IsSecurityKeyAuthenticatedChanged += new EventHandler(this.aacLicense_IsSecurityKeyAuthenticationChanged);

            // Always re-read Dongle License 
            var existingAttachedLicense = this.attachedLicenses.FirstOrDefault(x => x.Id == license.Id);

            // Replace an existing entry with the same Id.
            if (existingAttachedLicense == null)
            {
                // New Id: the wrapper is added only for a dongle that is not corrupted; with
                // corrupted input and no existing entry nothing changes.
                if (!license.IsDongleCorrupted)
                {
                    this.attachedLicenses.Add(aacLicense);
                }
            }
            else
            {
                // Same Id: the old wrapper is removed first, and the new one takes its place only
                // when the dongle is not corrupted, which mirrors the cache update in
                // licenseManager_DongleAdded.
                this.attachedLicenses.Remove(existingAttachedLicense);
                if (!license.IsDongleCorrupted)
                {
                    this.attachedLicenses.Add(aacLicense);
                }
            }
        }

        //~ Methods ................. .............. .............. .............. .............. ..............

        /// <summary>
        /// aacLicense_IsAuthenticatedChanged
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">EventArgs</param>
        private void aacLicense_IsAuthenticatedChanged(object sender, EventArgs e)
        {
            // A change in a wrapper's password state changes which licenses pass the password
            // filter in GetMergedLicense. The merged license and the networks are therefore
            // rebuilt and network subscribers are told; LicensesChanged is not raised here.
            this.GetMergedLicense();
            this.RaiseP25NetworksChanged();
        }

        //~ Methods ................. .............. .............. .............. .............. ..............

        /// <summary>
        /// aacLicense_IsSecurityKeyAuthenticationChanged
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">EventArgs</param>
        private void aacLicense_IsSecurityKeyAuthenticationChanged(object sender, EventArgs e)
        {
            // Recomputes the usable security keys after a key authentication change, then notifies
            // SecurityKeysChanged subscribers.
            this.GetAllSecurityKeys();
            this.RaiseSecurityKeysChanged();
        }

        //~ Methods ................. .............. .............. .............. .............. ..............

        /// <summary>
        /// RemoveFromAttachedLicenses
        /// </summary>
        /// <param name="license">License</param>
        private void RemoveFromAttachedLicenses(ILicense license)
        {
            // Matches by Id. A license that was never attached, for example one rejected for this
            // entry assembly, is ignored and raises no event.
            var existingAttachedLicense = this.attachedLicenses.FirstOrDefault(x => x.Id == license.Id);

            if (existingAttachedLicense != null)
            {
                this.attachedLicenses.Remove(existingAttachedLicense);

                // The events fire only when a wrapper was actually removed.
                this.RaiseLicensesChanged();
                this.RaiseSecurityKeysChanged();
            }
        }

        /// <summary>
        /// GetMergedLicense
        /// </summary>
        private void GetMergedLicense()
        {
            // Starts from an empty License typed Master. Each usable candidate is merged into it
            // in cachedLicenses order, and when no candidate is usable this empty Master license
            // is the result.
            var license = new License();
            license.LicenseType = LicenseType.Master;

            IList<ILicense> candidateList = new List<ILicense>();

            // RPM target: the only candidates are cached licenses whose IsLicensedForRpm is true,
            // so null or false is excluded. The foreach casts every cached entry to License, so in
            // this branch each cached entry must be a License.
            if (this.isPmTargetRpm)
            {
                candidateList = new List<ILicense>();
                foreach (License lic in this.cachedLicenses)
                {
                    if (lic.IsLicensedForRpm == true)
                    {
                        candidateList.Add(lic);
                    }
                }
            }
            else if (this.isPmTargetRpm2)
            {
                // RPM2 target: the same filter applied to IsLicensedForRpm2, with the same cast to
                // License.
                candidateList = new List<ILicense>();
                foreach (License lic in this.cachedLicenses)
                {
                    if (lic.IsLicensedForRpm2 == true)
                    {
                        candidateList.Add(lic);
                    }
                }
            }
            else
            {
                // With neither target set, every cached license is a candidate. The loop below
                // works on a copy, separate from cachedLicenses.
                candidateList = new List<ILicense>(this.cachedLicenses);
            }

            foreach (var candidate in candidateList)
            {
                // Invalid licenses contribute nothing.
                if (candidate.IsValid == false)
                {
                    continue;
                }

                // Licenses with an expired demo period are skipped.
                if (candidate.IsDemoExpired)
                {
                    continue;
                }
                
                // Licenses past their custom expiry are skipped as well.
                if (candidate.IsCustomExpired)
                {
                    continue;
                }

                // Locked licenses, for example after too many wrong passwords, are left out.
                if (candidate.IsLocked)
                {
                    continue;
                }

                // A password-protected license counts only after Authenticate has succeeded on it;
                // aacLicense_IsAuthenticatedChanged reruns this method when that changes.
                if (candidate.IsPasswordProtected == true && candidate.IsAuthenticated == false)
                {
                    continue;
                }

                // Each Merge result becomes the accumulator for the next candidate, so later
                // candidates are merged into whatever earlier ones produced.
                license = license.Merge(candidate) as License;
            }

            var networks = new List<IAacP25Network>();
            // One network is created for each WACN and system ID pair of the merged license, and
            // it is given the access policy that the merged license assigns to that pair.
            foreach (var pair in license.WacnSystemIdPairs)
            {
                var accessPolicy = license.AccessPolicyAssignments[pair];
                IAacP25Network network = new AacP25Network(pair, accessPolicy);
                networks.Add(network);
            }

            // Sorted with the elements' default comparison, so GetP25Networks and every search
            // return networks in that order.
            networks.Sort();

            // Both fields are assigned only after the new list is complete, so the previous merged
            // data stays in place until then.
            this.mergedLicense = license;
            this.mergedNetworks = networks;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // **** Public Methods ****
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Returns a list of AacLicenses containing <em>all</em> valid licenses.
        /// </summary>
        /// <returns>IList interface of AacLicense.</returns>
        public IList<IAacLicense> GetLicenses()
        {
            // Returns a copy, so callers can change the returned list without touching
            // attachedLicenses. The wrapper objects themselves are shared.
            return new List<IAacLicense>(this.attachedLicenses);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Determines if there is at least one valid license present.
        /// </summary>
        public bool IsStartUpLicensePresent
        {
            get
            {
                // Unlike IsLicensePresent, authentication is not checked. Example: one wrapper
                // that is valid, unexpired, primary, not locked out and password protected but not
                // yet authenticated gives true here and false in IsLicensePresent.
                var anthNeeded = false;
                foreach (AacLicense attachedLicense in this.attachedLicenses)
                {
                    // The first wrapper that qualifies ends the search; an empty list gives false.
                    if (attachedLicense.IsValid)
                    {
                        if (!attachedLicense.IsExpired)
                        {
                            if (!attachedLicense.IsSecondaryDistribution)
                            {
                                if (!attachedLicense.IsLockedOut)
                                {
                                    anthNeeded = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                return anthNeeded;
            }
        }

        /// <summary>
        /// Determines if there is at least one valid license present.
        /// </summary>
        public bool IsLicensePresent
        {
            get
            {
                // A usable wrapper is valid, unexpired, not a secondary distribution and not
                // locked out, and it either needs no authentication or has been authenticated. The
                // result is true as soon as one is found and false on an empty list.
                var anthNeeded = false;
                foreach (AacLicense attachedLicense in this.attachedLicenses)
                {
                    if (attachedLicense.IsValid)
                    {
                        if (!attachedLicense.IsExpired)
                        {
                            if (!attachedLicense.IsSecondaryDistribution)
                            {
                                if (!attachedLicense.IsLockedOut)
                                {
                                    // A wrapper that needs authentication counts only after a
                                    // successful Authenticate call.
                                    if (!attachedLicense.IsAuthenticationRequired || attachedLicense.IsAuthenticated)
                                    {
                                        anthNeeded = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                return anthNeeded;
            }
        }

        /// <summary>
        /// Determines if EntryAssembly is licensed
        /// </summary>
        /// <param name="license">License type</param>
        /// <returns>True if allowed, false otherwise</returns>
        private bool IsLicenseValidForEntryAssembly(ILicense license)
        {
            // Starts as not allowed, so Other, None and any value without a branch below reject
            // every license.
            var allowed = false;

            // The RPM2 family accepts only licenses whose IsLicensedForRpm2 is true; null or false
            // is rejected.
            if ((this.entryAssy == EntryAssembly.Rpm2) || (this.entryAssy == EntryAssembly.Rpm2Cli))
            {
                if (license.IsLicensedForRpm2 == true)
                {
                    allowed = true;
                }
            }
            else if ((this.entryAssy == EntryAssembly.Rpm)
                       || (this.entryAssy == EntryAssembly.CodeLoader)
                       || (this.entryAssy == EntryAssembly.RpmRadioMaint))
            {
                // Allow licenses without an RPM setting, or RPM licenses that also carry an RPM2 setting
                if ((license.IsLicensedForRpm2 != null && license.IsLicensedForRpm == true) || (license.IsLicensedForRpm == null))
                {
                    // Reached when IsLicensedForRpm is null, or when it is true and
                    // IsLicensedForRpm2 holds any value. Example: Rpm true with Rpm2 null is
                    // rejected; Rpm true with Rpm2 false is accepted; Rpm false is rejected
                    // whatever Rpm2 holds.
                    allowed = true;
                }
            }
            else if (this.entryAssy == EntryAssembly.ProMan)
            {
                // ProMan accepts RPM null or true, or RPM2 true. The only rejected case is RPM
                // false with RPM2 not true; for example, Rpm false with Rpm2 null is rejected.
                if (license.IsLicensedForRpm == null || license.IsLicensedForRpm == true || license.IsLicensedForRpm2 == true)
                {
                    allowed = true;
                }
            }

            return allowed;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Determines if all relevant licenses are licensed to do conventional only.
        /// </summary>
        public bool IsConventionalOnly
        {
            get
            {
                // Starts true, so an empty list or a list with no usable wrapper answers true. A
                // single usable wrapper that is not conventional only makes the answer false.
                var conventionalOnly = true;
                foreach (AacLicense attachedLicense in this.attachedLicenses)
                {
                    if (attachedLicense.IsValid)
                    {
                        if (!attachedLicense.IsExpired)
                        {
                            if (!attachedLicense.IsSecondaryDistribution)
                            {
                                if (!attachedLicense.IsLockedOut)
                                {
                                    if (!attachedLicense.IsAuthenticationRequired || attachedLicense.IsAuthenticated)
                                    {
                                        // Uses the same usability rules as IsLicensePresent;
                                        // unusable wrappers never change the result.
                                        if (!attachedLicense.IsConventionalOnly)
                                        {
                                            conventionalOnly = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return conventionalOnly;
            }
        }

        /// <summary>
        /// GetAllSecurityKeys
        /// </summary>
        /// <returns>Returns a collection of SecuirtyKey</returns>
        private IList<IAacSecurityKey> GetAllSecurityKeys()
        {
            // The first pass only counts the keys of usable licenses to size the list. The second
            // pass has to apply exactly the same filter; otherwise the capacity is just a hint and
            // the list grows as needed.
            var count = 0;

            foreach (ILicense lic in this.cachedLicenses)
            {
                // The same usability rules as GetMergedLicense: valid, neither demo nor custom
                // expired, and not locked.
                if (!lic.IsValid || lic.IsDemoExpired || lic.IsCustomExpired || lic.IsLocked)
                {
                    continue;
                }
                
                // Password-protected licenses add keys only after they are authenticated.
                if (lic.IsPasswordProtected == true && lic.IsAuthenticated == false)
                {
                    continue;
                }

                // Count() enumerates SecurityKeys once per usable license just to compute the
                // capacity.
                count += lic.SecurityKeys.Count();
            }

            var securityKeys = new List<IAacSecurityKey>(count);

            foreach (ILicense lic in this.cachedLicenses)
            {
                if (!lic.IsValid || lic.IsDemoExpired || lic.IsCustomExpired || lic.IsLocked)
                {
                    continue;
                }
                
                if (lic.IsPasswordProtected == true && lic.IsAuthenticated == false)
                {
                    continue;
                }

                foreach (ISecurityKey securityKey in lic.SecurityKeys)
                {
                    // Only the name and the value of each key are copied into a new
                    // AacSecurityKey.
                    securityKeys.Add(new AacSecurityKey(securityKey.Name, securityKey.Value));
                }
            }

            var uniqueKeys = new List<IAacSecurityKey>();

            foreach (var securityKey in securityKeys)
            {
                // A key is dropped when an earlier one has the same name, compared ignoring case
                // under the current culture, and an equal value; the first occurrence is kept.
                // Example: (Alpha, v1), (ALPHA, v1) and (Alpha, v2) leave the first and third.
                if (!uniqueKeys.Exists(
                        delegate(IAacSecurityKey x)
                        {
                            return string.Compare(x.Name, securityKey.Name, StringComparison.CurrentCultureIgnoreCase)
                                   == 0 && Equals(x.Value, securityKey.Value);
                        }))
                {
                    uniqueKeys.Add(securityKey);
                }
            }

            // Returns a new list; the lookup above is linear, so the cost grows with the square of
            // the key count.
            return uniqueKeys;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// IsWritePersonalityRestricted returns true unless a usable license without WritePersonalityRestricted is present
        /// </summary>
        public bool IsWritePersonalityRestricted
        {
            get
            {
                // Starts true, so an empty list or a list with no usable wrapper counts as
                // restricted. One usable wrapper without the restriction makes the result false.
                var disallowWrites = true;
                foreach (AacLicense attachedLicense in this.attachedLicenses)
                {
                    if (attachedLicense.IsValid)
                    {
                        if (!attachedLicense.IsExpired)
                        {
                            if (!attachedLicense.IsSecondaryDistribution)
                            {
                                if (!attachedLicense.IsLockedOut)
                                {
                                    if (!attachedLicense.IsAuthenticationRequired || attachedLicense.IsAuthenticated)
                                    {
                                        if (!attachedLicense.IsWritePersonalityRestricted)
                                        {
                                            disallowWrites = false; // Single license with WritePersonality NOT restricted
                                            break; // This AND statement is false so no need to check the rest
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return disallowWrites;
            }
        }

        /// <summary>
        /// Returns all the write personality restricted licenses
        /// </summary>
        /// <returns>Returns a collection of IAacLicenses</returns>
        public IList<IAacLicense> GetWritePersonalityLicenses()
        {
            // Collects usable wrappers that are restricted and still have a positive limit. A
            // restricted wrapper at zero is left out, matching the limit check that
            // DecrementWritePersonality makes before it writes.
            IList<IAacLicense> writeRestrictedLicenses = new List<IAacLicense>();

            foreach (AacLicense attachedLicense in this.attachedLicenses)
            {
                if (attachedLicense.IsValid)
                {
                    if (!attachedLicense.IsExpired)
                    {
                        if (!attachedLicense.IsSecondaryDistribution)
                        {
                            if (!attachedLicense.IsLockedOut)
                            {
                                if (!attachedLicense.IsAuthenticationRequired || attachedLicense.IsAuthenticated)
                                {
                                    if (attachedLicense.IsWritePersonalityRestricted && attachedLicense.WritePersonalityLimit > 0)
                                    {
                                        writeRestrictedLicenses.Add(attachedLicense);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return writeRestrictedLicenses;
        }

        /// <summary>
        /// Writes back to this license entry in the dongle
        /// </summary>
        /// <param name="aacLicense">A AacLicense whose license info is to be written in the dongle</param>
        /// <returns>A boolean indicating success or failure</returns>
        public bool DecrementWritePersonality(IAacLicense aacLicense)
        {
            // Decrements by one; all checks and exceptions are those of the two-argument overload.
            return this.DecrementWritePersonality(aacLicense, 1);
        }

        /// <summary>
        /// Writes back to this license entry in the dongle
        /// </summary>
        /// <param name="aacLicense">A AacLicense whose license info is to be written in the dongle</param>
        /// <param name="count">The amount to decrement the WritePersonalityLimit by</param>
        /// <returns>A boolean indicating success or failure</returns>
        public bool DecrementWritePersonality(IAacLicense aacLicense, ushort count)
        {
            if (aacLicense == null)
            {
                // A null license throws before any lookup.
                throw new ArgumentNullException("aacLicense");
            }

            if (count < 1)
            {
                // A ushort cannot be negative, so this rejects only zero.
                throw new ArgumentOutOfRangeException("count is smaller than 1");
            }

            // Stays false on the failures that are only logged; every other failure throws.
            var retVal = false;

            // Find the dongle in this aac that is valid, not expired and can write personality
            var listAacLicense = this.attachedLicenses.FirstOrDefault(x =>
                                                                      x.IsValid &&
                                                                      !x.IsExpired &&
                                                                      !x.IsSecondaryDistribution &&
                                                                      !x.IsLockedOut &&
                                                                      (!x.IsAuthenticationRequired || x.IsAuthenticated) &&
                                                                      x.Id == aacLicense.Id);
            // The Id must belong to a usable wrapper, otherwise the final else throws
            // InvalidOperationException.
            if (listAacLicense != null)
            {
                // The raw cached entry with the same Id is the object that gets changed and
                // written back.
                var cachedLicense = this.cachedLicenses.FirstOrDefault(x => x.Id == listAacLicense.Id);
                if (cachedLicense.IsValid && cachedLicense != null)
                {
                    // Only Master and Distribution licenses are accepted; any other type, a PC
                    // license for example, throws.
                    if ((cachedLicense.LicenseType != LicenseType.Master) && (cachedLicense.LicenseType != LicenseType.Distribution))
                    {
                        throw new InvalidOperationException(string.Format("DecrementWritePersonality() : {0} Not a dongle license!", listAacLicense.Id));
                    }

                    // The restriction flag and the limit are checked on the wrapper before the
                    // dongle is read again.
                    if (!listAacLicense.IsWritePersonalityRestricted)
                    {
                        throw new InvalidOperationException(string.Format("DecrementWritePersonality() : {0} No Write Personality restriction present!", listAacLicense.Id));
                    }

                    // Rejects a wrapper that already shows no remaining writes.
                    if (listAacLicense.WritePersonalityLimit <= 0)
                    {
                        throw new InvalidOperationException(string.Format("DecrementWritePersonality() : {0} Limit is <= 0!", listAacLicense.Id));
                    }

                    //// Seems ok so get a fresh copy from the dongle to deal with multiple users
                    var newLic = LicenseManager.ReadLicenseInfo(cachedLicense.Id, cachedLicense.LicenseType, false);
                    // A null fresh read means the dongle can no longer be read; this is logged,
                    // nothing changes and false is returned.
                    if (newLic == null)
                    {
                        TinyLog.Singleton.LogError(string.Format("DecrementWritePersonality() : {0} License is no longer available!", cachedLicense.Id));
                        //// retVal remains false;
                    }
                    else if (newLic.WritePersonalityLimit >= count)
                    {
                        // The dongle's value wins over the cached one, since another user may have
                        // decremented it after this process read it. Example: cached 5, dongle 4,
                        // count 3: the cached limit becomes 4, then 1 is written.
                        if (newLic.WritePersonalityLimit != cachedLicense.WritePersonalityLimit)
                        {
                            cachedLicense.WritePersonalityLimit = newLic.WritePersonalityLimit;
                        }

                        // Subtracts only after the test above has confirmed the fresh limit is at
                        // least count.
                        cachedLicense.WritePersonalityLimit -= count;

                        // Writes the decremented limit to the dongle; the write result becomes the
                        // method's return value.
                        retVal = LicenseManager.WriteDynamicDongleSettingsFor(cachedLicense);

                        if (!retVal)
                        {
                            // On a failed write the count is added back, so the cached limit
                            // returns to the value read from the dongle.
                            TinyLog.Singleton.LogError("DecrementWritePersonality() : WriteDynamicDongleSettingsFor() returned false.");

                            // Modification write failed, put the old count back so the in memory information doesn't look like you can make more modifications
                            cachedLicense.WritePersonalityLimit += count;
                        }
                        else
                        {
                            // The wrapper is updated only after a successful write, so it never
                            // shows a limit that the dongle does not hold.
                            listAacLicense.SetWritePersonalityLimit(cachedLicense.WritePersonalityLimit);
                        }
                    }
                    else
                    {
                        // Example: the dongle reads 2 and count is 3, so this throws and neither
                        // the cache nor the dongle changes.
                        throw new InvalidOperationException(string.Format("DecrementWritePersonality() : {0} Limit is smaller than count!", cachedLicense.Id));
                    }
                }
                else
                {
                    // Reached when no valid cached entry matches the wrapper's Id; the failure is
                    // logged and false is returned.
                    TinyLog.Singleton.LogError(string.Format("DecrementWritePersonality() : {0} attachedAacLicense not found in cachedLicenses", listAacLicense.Id));
                    //// retVal remains false;
                }
            }
            else
            {
                // No usable wrapper with this Id exists, so nothing is read or written.
                throw new InvalidOperationException(string.Format("DecrementWritePersonality() : {0} License not valid or not found!", aacLicense.Id));
            }

            return retVal;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// IsLoadCodeRestricted returns true unless a usable license without LoadCodeRestricted is present
        /// </summary>
        public bool IsLoadCodeRestricted
        {
            get
            {
                // Starts true: an empty list or a list with no usable wrapper counts as
                // restricted, and one usable wrapper without the load code restriction makes it
                // false.
                var disallowWrites = true;
                foreach (AacLicense attachedLicense in this.attachedLicenses)
                {
                    if (attachedLicense.IsValid)
                    {
                        if (!attachedLicense.IsExpired)
                        {
                            if (!attachedLicense.IsSecondaryDistribution)
                            {
                                if (!attachedLicense.IsLockedOut)
                                {
                                    if (!attachedLicense.IsAuthenticationRequired || attachedLicense.IsAuthenticated)
                                    {
                                        if (!attachedLicense.IsLoadCodeRestricted)
                                        {
                                            disallowWrites = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return disallowWrites;
            }
        }

        /// <summary>
        /// Returns all the load code restricted licenses
        /// </summary>
        /// <returns>Returns a collection of IAacLicenses</returns>
        public IList<IAacLicense> GetLoadCodeLicenses()
        {
            // Collects usable wrappers that are load code restricted and still have a positive
            // limit, the same set that DecrementLoadCode accepts.
            IList<IAacLicense> writeRestrictedLicenses = new List<IAacLicense>();

            foreach (AacLicense attachedLicense in this.attachedLicenses)
            {
                if (attachedLicense.IsValid)
                {
                    if (!attachedLicense.IsExpired)
                    {
                        if (!attachedLicense.IsSecondaryDistribution)
                        {
                            if (!attachedLicense.IsLockedOut)
                            {
                                if (!attachedLicense.IsAuthenticationRequired || attachedLicense.IsAuthenticated)
                                {
                                    if (attachedLicense.IsLoadCodeRestricted && attachedLicense.LoadCodeLimit > 0)
                                    {
                                        writeRestrictedLicenses.Add(attachedLicense);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return writeRestrictedLicenses;
        }

        /// <summary>
        /// Writes back to this license entry
        /// </summary>
        /// <param name="aacLicense">A AacLicense whose license info is to be written in the dongle</param>
        /// <returns>A boolean indicating success or failure</returns>
        public bool DecrementLoadCode(IAacLicense aacLicense)
        {
            // Decrements by one through the two-argument overload.
            return this.DecrementLoadCode(aacLicense, 1);
        }

        /// <summary>
        /// Writes back to this license entry in the dongle
        /// </summary>
        /// <param name="aacLicense">A AacLicense whose license info is to be written in the dongle</param>
        /// <param name="count">The amount to decrement the LoadCodeLimit by</param>
        /// <returns>A boolean indicating success or failure</returns>
        public bool DecrementLoadCode(IAacLicense aacLicense, ushort count)
        {
            if (aacLicense == null)
            {
                // Same argument rules as DecrementWritePersonality.
                throw new ArgumentNullException("aacLicense");
            }

            if (count < 1)
            {
                // Only zero is rejected, because count is unsigned.
                throw new ArgumentOutOfRangeException("count is smaller than 1");
            }

            var retVal = false;

            // Find the dongle in this aac that is load restricted
            var listAacLicense = this.attachedLicenses.FirstOrDefault(x =>
                                                                      x.IsValid &&
                                                                      !x.IsExpired &&
                                                                      !x.IsSecondaryDistribution &&
                                                                      !x.IsLockedOut &&
                                                                      (!x.IsAuthenticationRequired || x.IsAuthenticated) &&
                                                                      x.Id == aacLicense.Id);
            // The Id must match a usable wrapper, otherwise the final else throws.
            if (listAacLicense != null)
            {
                // The cached entry with the same Id is what gets changed and written to the
                // dongle.
                var cachedLicense = this.cachedLicenses.FirstOrDefault(x => x.Id == listAacLicense.Id);
                if (cachedLicense.IsValid && cachedLicense != null)
                {
                    // Only Master and Distribution licenses can be decremented; other types throw.
                    if ((cachedLicense.LicenseType != LicenseType.Master) && (cachedLicense.LicenseType != LicenseType.Distribution))
                    {
                        throw new InvalidOperationException(string.Format("DecrementLoadCode() : {0} Not a dongle license!", listAacLicense.Id));
                    }

                    // The wrapper has to carry the load code restriction and a positive limit
                    // before the dongle is read again.
                    if (!listAacLicense.IsLoadCodeRestricted)
                    {
                        throw new InvalidOperationException(string.Format("DecrementLoadCode() : {0} No Load Code restriction present!", listAacLicense.Id));
                    }

                    if (listAacLicense.LoadCodeLimit <= 0)
                    {
                        throw new InvalidOperationException(string.Format("DecrementLoadCode() : {0} Limit is <= 0!", listAacLicense.Id));
                    }

                    //// Seems ok to decrement so get a fresh copy from the dongle to deal with multiple users
                    var newLic = LicenseManager.ReadLicenseInfo(cachedLicense.Id, cachedLicense.LicenseType, false);
                    // A failed fresh read is logged and leaves everything unchanged, returning
                    // false.
                    if (newLic == null)
                    {
                        TinyLog.Singleton.LogError(string.Format("DecrementLoadCode() : {0} License is no longer available!", cachedLicense.Id));
                        //// retVal remains false;
                    }
                    else if (newLic.LoadCodeLimit >= count)
                    {
                        // The dongle's current limit replaces the cached one before subtracting.
                        // Example: cached 10, dongle 8, count 2: the cached limit becomes 8, then
                        // 6 is written.
                        if (newLic.LoadCodeLimit != cachedLicense.LoadCodeLimit)
                        {
                            cachedLicense.LoadCodeLimit = newLic.LoadCodeLimit;
                        }

                        cachedLicense.LoadCodeLimit -= count;
                        // The write result is the return value; on failure the count is added back
                        // below.
                        retVal = LicenseManager.WriteDynamicDongleSettingsFor(cachedLicense);
                        if (!retVal)
                        {
                            TinyLog.Singleton.LogError("DecrementLoadCode() : WriteDynamicDongleSettingsFor() returned false.");

                            // Modification write failed, put the old count back so the in memory information doesn't look like you can make more modifications
                            cachedLicense.LoadCodeLimit += count;
                        }
                        else
                        {
                            // The wrapper is updated only after the dongle write succeeds.
                            listAacLicense.SetLoadCodeLimit(cachedLicense.LoadCodeLimit);
                        }
                    }
                    else
                    {
                        // The fresh limit is below count, so nothing is changed.
                        throw new InvalidOperationException(string.Format("DecrementLoadCode() : {0} Limit is smaller than count!", cachedLicense.Id));
                    }
                }
                else
                {
                    // No valid cached entry behind the wrapper; logged, false is returned.
                    TinyLog.Singleton.LogError(string.Format("DecrementLoadCode() : {0} attachedAacLicense not valid or not found in cachedLicenses!", listAacLicense.Id));
                    //// retVal remains false;
                }
            }
            else
            {
                // No usable wrapper with this Id, so the method throws before touching the dongle.
                throw new InvalidOperationException(string.Format("DecrementLoadCode() : {0} License not found!", aacLicense.Id));
            }

            return retVal;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// GetP25Networks
        /// </summary>
        /// <returns>List of available networks</returns>
        public IList<IAacP25Network> GetP25Networks()
        {
            // Returns a copy of the merged networks; the network objects themselves are shared.
            return new List<IAacP25Network>(this.mergedNetworks);
        }

        /// <summary>
        /// Returns a list of IAacP25Network for creating
        /// Either all networks or just the options with wild cards are returned
        /// </summary> 
        /// <returns>IList interface of IAacP25Network</returns>
        public IList<IAacP25Network> GetCreatableNetworks()
        {
            // Keeps only IsCreatable networks, in the sorted order of mergedNetworks; the result
            // is empty when none qualify.
            IList<IAacP25Network> creatableNetworks = new List<IAacP25Network>();

            foreach (var aacNetwork in this.mergedNetworks)
            {
                if (aacNetwork.IsCreatable)
                {
                    creatableNetworks.Add(aacNetwork);
                }
            }

            return creatableNetworks;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Returns a list of IAacP25Network for editing
        /// </summary>
        /// <returns>IList interface of IAacP25Network</returns>
        public IList<IAacP25Network> GetEditableNetworks()
        {
            // Keeps only IsEditable networks, in merged order.
            IList<IAacP25Network> editableNetworks = new List<IAacP25Network>();

            foreach (IAacP25Network aacNetwork in this.mergedNetworks)
            {
                if (aacNetwork.IsEditable)
                {
                    editableNetworks.Add(aacNetwork);
                }
            }

            return editableNetworks;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Searches the merged networks collection for a specific network
        /// </summary>
        /// <param name="wacn">The wacn of the network to search for</param>
        /// <param name="systemId">The systemId of the network to search for</param>
        /// <returns>IAacP25Network. Null if:: The network isn't allowed or is not available</returns>
        public IAacP25Network GetP25Network(uint wacn, ushort systemId)
        {
            // The pair is built from the raw values, and the match below compares the WACN and the
            // system ID separately.
            IWacnSystemIdPair pair = new WacnSystemIdPair(wacn, systemId);

            // Returns the first match or null when the pair is not in the merged license.
            return this.mergedNetworks.FirstOrDefault(
                delegate(IAacP25Network x)
                {
                    return x.Network.WacnValue == pair.WacnValue && x.Network.SystemIdValue == pair.SystemIdValue;
                });
        }

        /// <summary>
        /// Given a list of Wacn and System Id Pairs return the list of editable networks.
        /// </summary>
        /// <param name="wacns">List of wacns.</param>
        /// <param name="systemIds">List of system Ids.</param>
        /// <returns>List of IAacP25Network, throws an exception if one of the pairs doesn't exist</returns>
        public IList<IAacP25Network> GetEditableNetworks(IList<uint> wacns, IList<ushort> systemIds)
        {
            IList<IAacP25Network> editableNetworks = new List<IAacP25Network>();
            // MakePairsFromValues throws on null, mismatched or empty lists before any lookup is
            // made.
            foreach (IWacnSystemIdPair pair in this.MakePairsFromValues(wacns, systemIds))
            {
                IAacP25Network mergedNetwork = this.mergedNetworks.FirstOrDefault(
                    delegate(IAacP25Network x)
                    {
                        return x.Network.WacnValue == pair.WacnValue && x.Network.SystemIdValue == pair.SystemIdValue;
                    });

                // Pairs with no merged network or a network that is not editable are left out
                // without an exception, so the result can be shorter than the input, or empty.
                if (mergedNetwork != null && mergedNetwork.IsEditable)
                {
                    editableNetworks.Add(mergedNetwork);
                }
            }

            return editableNetworks;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Takes a lists of Wacn and SystemId pairs and returns true if they are editable.
        /// </summary>
        /// <param name="wacns">A IList of wacn IDs</param>
        /// <param name="systemIds">A IList of systemId IDs</param>
        /// <returns>Boolean</returns>
        public bool AreEditable(IList<uint> wacns, IList<ushort> systemIds)
        {
            // Every pair has to pass. The first unknown or non-editable pair ends the loop with
            // false. Example: two pairs where the first is editable and the second is missing give
            // false.
            var retVal = true;
            foreach (IWacnSystemIdPair pair in this.MakePairsFromValues(wacns, systemIds))
            {
                IAacP25Network mergedNetwork = this.mergedNetworks.FirstOrDefault(
                    delegate(IAacP25Network x)
                    {
                        return x.Network.WacnValue == pair.WacnValue && x.Network.SystemIdValue == pair.SystemIdValue;
                    });

                if (mergedNetwork != null)
                {
                    if (mergedNetwork.IsEditable)
                    {
                        continue;
                    }

                    // Found but not editable.
                    retVal = false;
                    break;
                }

                // Reached only when no merged network matched the pair.
                retVal = false;
                break;
            }

            return retVal;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Takes a lists of Wacn and SystemId pairs and returns true if they are creatable.
        /// </summary>
        /// <param name="wacns">A IList of wacn IDs</param>
        /// <param name="systemIds">A IList of systemId IDs</param>
        /// <returns>Boolean</returns>
        public bool AreCreatable(IList<uint> wacns, IList<ushort> systemIds)
        {
            // Same all-or-nothing scheme as AreEditable, using IsCreatable; an unknown pair also
            // gives false.
            var retVal = true;
            foreach (IWacnSystemIdPair pair in this.MakePairsFromValues(wacns, systemIds))
            {
                IAacP25Network mergedNetwork = this.mergedNetworks.FirstOrDefault(
                    delegate(IAacP25Network x)
                    {
                        return x.Network.WacnValue == pair.WacnValue && x.Network.SystemIdValue == pair.SystemIdValue;
                    });

                if (mergedNetwork != null)
                {
                    if (mergedNetwork.IsCreatable)
                    {
                        continue;
                    }

                    retVal = false;
                    break;
                }

                retVal = false;
                break;
            }

            return retVal;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Determines if there is a wildcard network entry so any list of networks can be created.
        /// </summary>
        public bool CanCreateAllP25Networks
        {
            get
            {
                // A single wildcard network is enough; an empty network list gives false.
                var hasWildCard = false;
                foreach (AacP25Network mergedNetwork in this.mergedNetworks)
                {
                    if (mergedNetwork.IsWildCard)
                    {
                        hasWildCard = true;
                        break;
                    }
                }

                return hasWildCard;
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Checks to see if a list of pairs can have their UnitId changed.
        /// </summary>
        /// <param name="wacns">A IList of wacn IDs</param>
        /// <param name="systemIds">A IList of systemId IDs</param>
        /// <returns>Boolean</returns>
        public bool CanEditUnitId(IList<uint> wacns, IList<ushort> systemIds)
        {
            // All pairs must exist and allow unit ID edits; the first failing pair returns false.
            var retVal = true;
            foreach (IWacnSystemIdPair pair in this.MakePairsFromValues(wacns, systemIds))
            {
                IAacP25Network mergedNetwork = this.mergedNetworks.FirstOrDefault(
                    delegate(IAacP25Network x)
                    {
                        return x.Network.WacnValue == pair.WacnValue && x.Network.SystemIdValue == pair.SystemIdValue;
                    });

                if (mergedNetwork != null)
                {
                    if (mergedNetwork.CanEditUnitId)
                    {
                        continue;
                    }

                    retVal = false;
                    break;
                }

                retVal = false;
                break;
            }

            return retVal;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        ///  Checks to see if a list of pairs can have their TalkGroup changed.
        /// </summary>
        /// <param name="wacns">A IList of wacn IDs</param>
        /// <param name="systemIds">A IList of systemId IDs</param>
        /// <returns>Boolean</returns>
        public bool CanEditTalkGroup(IList<uint> wacns, IList<ushort> systemIds)
        {
            // All pairs must exist and allow talk group edits; the first unknown or refusing pair
            // gives false.
            var retVal = true;
            foreach (IWacnSystemIdPair pair in this.MakePairsFromValues(wacns, systemIds))
            {
                IAacP25Network mergedNetwork = this.mergedNetworks.FirstOrDefault(
                    delegate(IAacP25Network x)
                    {
                        return x.Network.WacnValue == pair.WacnValue && x.Network.SystemIdValue == pair.SystemIdValue;
                    });

                if (mergedNetwork != null)
                {
                    if (mergedNetwork.CanEditTalkGroup)
                    {
                        continue;
                    }

                    retVal = false;
                    break;
                }

                retVal = false;
                break;
            }

            return retVal;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Checks to see if a ative IdenSet pair is able to be changed.
        /// </summary>
        /// <param name="wacns">IList of Wacn IDs</param>
        /// <param name="systemIds">IList of systemId IDs</param>
        /// <returns>bool</returns>
        public bool CanEditIdenSet(IList<uint> wacns, IList<ushort> systemIds)
        {
            // All pairs must exist and allow IdenSet edits, with the same early exit on the first
            // failure.
            var retVal = true;
            foreach (IWacnSystemIdPair pair in this.MakePairsFromValues(wacns, systemIds))
            {
                IAacP25Network mergedNetwork = this.mergedNetworks.FirstOrDefault(
                    delegate(IAacP25Network x)
                    {
                        return x.Network.WacnValue == pair.WacnValue && x.Network.SystemIdValue == pair.SystemIdValue;
                    });

                if (mergedNetwork != null)
                {
                    if (mergedNetwork.CanEditIdenSet)
                    {
                        continue;
                    }

                    retVal = false;
                    break;
                }

                retVal = false;
                break;
            }

            return retVal;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Checks to see if a ative trunked frequency pair is able to be changed.
        /// </summary>
        /// <param name="wacns">IList of Wacn IDs</param>
        /// <param name="systemIds">IList of systemId IDs</param>
        /// <returns>bool</returns>
        public bool CanEditTrunkedFrequencySet(IList<uint> wacns, IList<ushort> systemIds)
        {
            // All pairs must exist and allow trunked frequency set edits; a missing pair counts as
            // refused.
            var retVal = true;
            foreach (IWacnSystemIdPair pair in this.MakePairsFromValues(wacns, systemIds))
            {
                IAacP25Network mergedNetwork = this.mergedNetworks.FirstOrDefault(
                    delegate(IAacP25Network x)
                    {
                        return x.Network.WacnValue == pair.WacnValue && x.Network.SystemIdValue == pair.SystemIdValue;
                    });

                if (mergedNetwork != null)
                {
                    if (mergedNetwork.CanEditTrunkedFrequencySet)
                    {
                        continue;
                    }

                    retVal = false;
                    break;
                }

                retVal = false;
                break;
            }

            return retVal;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Checks to see if a list of pairs have the specified UnitId
        /// </summary>
        /// <param name="wacns">A IList of wacn IDs</param>
        /// <param name="systemIds">A IList of systemId IDs</param>
        /// <param name="UnitId">An unsigned integer UnitId</param>
        /// <returns>Boolean</returns>
        public bool IsUnitIdAllowed(IList<uint> wacns, IList<ushort> systemIds, uint UnitId)
        {
            // The unit ID must be allowed on every listed network; one unknown pair or one refusal
            // gives false.
            var retVal = true;

            foreach (IWacnSystemIdPair pair in this.MakePairsFromValues(wacns, systemIds))
            {
                IAacP25Network mergedNetwork = this.mergedNetworks.FirstOrDefault(
                    delegate(IAacP25Network x)
                    {
                        return x.Network.WacnValue == pair.WacnValue && x.Network.SystemIdValue == pair.SystemIdValue;
                    });

                if (mergedNetwork != null)
                {
                    // Each network decides from its own ranges whether the unit ID is allowed.
                    if (mergedNetwork.IsUnitIdAllowed(UnitId))
                    {
                        continue;
                    }

                    retVal = false;
                    break;
                }

                retVal = false;
                break;
            }

            return retVal;
        }

        /// <summary>
        /// Write only. Setting true targets RPM and clears the RPM2 target, while setting false
        /// leaves both cleared, so every cached license becomes a candidate. The merged data is
        /// rebuilt at once but no event is raised.
        /// </summary>
        public bool IsPmTargetRpm
        {
            set
            {
                this.isPmTargetRpm2 = false;
                this.isPmTargetRpm = value;
                this.GetMergedLicense();
            }
        }

        /// <summary>
        /// Mirror of IsPmTargetRpm: setting true targets RPM2 and clears the RPM target, and the
        /// merged data is rebuilt without raising events.
        /// </summary>
        public bool IsPmTargetRpm2
        {
            set
            {
                this.isPmTargetRpm = false;
                this.isPmTargetRpm2 = value;
                this.GetMergedLicense();
            }
        }

        /// <summary>
        /// Checks to see if a list of pairs have the specified TalkGroupId
        /// </summary>
        /// <param name="wacns">A IList of wacn IDs</param>
        /// <param name="systemIds">A IList of systemId IDs</param>
        /// <param name="talkGroupId">An unsigned short talkGroupId</param>
        /// <returns>Boolean</returns>
        public bool IsTalkGroupIdAllowed(IList<uint> wacns, IList<ushort> systemIds, ushort talkGroupId)
        {
            // The public overload validates the lists and builds the pairs, then delegates the
            // check.
            var pairs = this.MakePairsFromValues(wacns, systemIds);
            return this.IsTalkGroupIdAllowed(pairs, talkGroupId);
        }

        private bool IsTalkGroupIdAllowed(IList<IWacnSystemIdPair> pairs, ushort talkGroupId)
        {
            // The private overload takes pairs already built, so AreTalkGroupIdsAllowed validates
            // and builds them only once for all IDs. Every pair must exist and allow the ID.
            var retVal = true;
            foreach (IWacnSystemIdPair pair in pairs)
            {
                IAacP25Network mergedNetwork = this.mergedNetworks.FirstOrDefault(
                    delegate(IAacP25Network x)
                    {
                        return x.Network.WacnValue == pair.WacnValue && x.Network.SystemIdValue == pair.SystemIdValue;
                    });

                if (mergedNetwork != null)
                {
                    if (mergedNetwork.IsTalkGroupIdAllowed(talkGroupId))
                    {
                        continue;
                    }

                    retVal = false;
                    break;
                }

                retVal = false;
                break;
            }

            return retVal;
        }

        public bool AreTalkGroupIdsAllowed(IList<uint> wacns, IList<ushort> systemIds, IList<ushort> TalkGroupIds)
        {
            // Starts false, so an empty TalkGroupIds list answers false. Each ID is checked
            // against all pairs, and the first disallowed ID stops the loop with false.
            var allowed = false;
            var pairs = this.MakePairsFromValues(wacns, systemIds);

            foreach (ushort talkGroupId in TalkGroupIds)
            {
                allowed = this.IsTalkGroupIdAllowed(pairs, talkGroupId);

                if (!allowed)
                {
                    break;
                }
            }
            
            return allowed;
        }

        ////the wacns/systemids coming in are from one of the (networks/other systems) from a personality that 'sees' more than 1 other system (actually usually from 1 other system only)
        ////the problem is that we don't know *which* one of those (networks/other systems) was selected, so the intersection() of (Unrestricted plus the correct range) is unknown
        ////foreach of the (wacn/systemId) coming in, keep a running union() of all allowed ranges from all unrestricted networks
        ////if any one of the incoming networks in NOT unrestricted, then throw away the union of unrestricted networks, and just do union of all allowed ranges from all (not unrestricted) networks
        public string GetAllowedUnitIds(IList<uint> wacns, IList<ushort> systemIds)
        {
            // Three outcomes: None when any pair is unknown, Unrestricted when all pairs are known
            // and none has unit ID restrictions, otherwise the union of the restricted networks'
            // ranges as a string. Example: pair A unrestricted and pair B restricted to ranges r1
            // give the string for r1 alone.
            var allowedUnitIds = "None";
            IList<IRange> retVal = new List<IRange>();
            IList<IWacnSystemIdPair> pairs = this.MakePairsFromValues(wacns, systemIds);
            var unrestricted = true;

            foreach (IWacnSystemIdPair pair in pairs)
            {
                var mergedNetwork = this.mergedNetworks.FirstOrDefault(
                    delegate(IAacP25Network x)
                    {
                        return x.Network.WacnValue == pair.WacnValue && x.Network.SystemIdValue == pair.SystemIdValue;
                    }) as AacP25Network;

                if (mergedNetwork != null)
                {
                    if (mergedNetwork.HasUnitIdRestrictions)
                    {
                        // Enumerable.Union drops ranges that compare equal and keeps first-seen
                        // order; networks without restrictions add nothing to the union.
                        retVal = retVal.Union(mergedNetwork.RangeUnitIds).ToList();
                        unrestricted = false;
                    }
                }
                else
                {
                    // An unknown pair discards everything collected and leaves the result as None.
                    retVal = null;
                    unrestricted = false;
                    break;
                }
            }

            if (unrestricted)
            {
                allowedUnitIds = "Unrestricted";
            }
            else
            {
                if (retVal != null)
                {
                    allowedUnitIds = AacP25Network.GetRangeIdsAsString(retVal);
                }
            }

            return allowedUnitIds;
        }

        ////the wacns/systemids coming in are from one of the (networks/other systems) from a personality that 'sees' more than 1 other system (actually usually from 1 other system only)
        ////the problem is that we don't know *which* one of those (networks/other systems) was selected, so the intersection() of (Unrestricted plus the correct range) is unknown
        ////foreach of the (wacn/systemId) coming in, keep a running union() of all allowed ranges from all unrestricted networks
        ////if any one of the incoming networks in NOT unrestricted, then throw away the union of unrestricted networks, and just do union of all allowed ranges from all (not unrestricted) networks
        public string GetAllowedTalkGroupIds(IList<uint> wacns, IList<ushort> systemIds)
        {
            // Same scheme as GetAllowedUnitIds, applied to talk group ranges: None, Unrestricted,
            // or the union string of the restricted networks.
            var allowedTalkGroupIds = "None";
            IList<IWacnSystemIdPair> pairs = this.MakePairsFromValues(wacns, systemIds);
            IList<IRange> retVal = new List<IRange>();
            var unrestricted = true;

            // The foreach casts to WacnSystemIdPair, which holds because MakePairsFromValues
            // builds only that type.
            foreach (WacnSystemIdPair pair in pairs)
            {
                var mergedNetwork = this.mergedNetworks.FirstOrDefault(
                    delegate(IAacP25Network x)
                    {
                        return x.Network.WacnValue == pair.WacnValue && x.Network.SystemIdValue == pair.SystemIdValue;
                    }) as AacP25Network;

                if (mergedNetwork != null)
                {
                    if (mergedNetwork.HasTalkGroupIdRestrictions)
                    {
                        // Union removes duplicate ranges by equality; unrestricted networks
                        // contribute nothing.
                        retVal = retVal.Union(mergedNetwork.RangeTalkGroupIds).ToList();
                        unrestricted = false;
                    }
                }
                else
                {
                    // An unknown pair forces None and stops the scan.
                    retVal = null;
                    unrestricted = false;
                    break;
                }
            }

            if (unrestricted)
            {
                allowedTalkGroupIds = "Unrestricted";
            }
            else
            {
                if (retVal != null)
                {
                    allowedTalkGroupIds = AacP25Network.GetRangeIdsAsString(retVal);
                }
            }

            return allowedTalkGroupIds;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Authenticates the AACLicense
        /// </summary>
        /// <param name="aacLicense">IAacLicense interface whose license info is required for authentication</param>
        /// <param name="password">Password for authentication</param>
        /// <param name="lockedOut">true if license is locked out, otherwise false</param>
        /// <returns>Returns true if authentication is successful, otherwise false</returns>
        public bool Authenticate(IAacLicense aacLicense, string password, out bool lockedOut)
        {
            if (aacLicense == null)
            {
                throw new ArgumentNullException("aacLicense");
            }

            if (password == null)
            {
                throw new ArgumentNullException("password");
            }

            // Assigned before any other step, so every return path delivers a value.
            lockedOut = false;

            var retVal = false;

            // Find the dongle in this aac that is password protected
            var listAacLicense = this.attachedLicenses.FirstOrDefault(x =>
                                                                      x.IsValid &&
                                                                      !x.IsExpired &&
                                                                      x.Id == aacLicense.Id);
            // The wrapper search does not exclude locked-out wrappers, so a locked-out license
            // reaches the check below and reports lockedOut instead of throwing.
            if (listAacLicense != null)
            {
                if (listAacLicense.IsLockedOut)
                {
                    lockedOut = true;
                    return false;
                }

                var cachedLicense = this.cachedLicenses.FirstOrDefault(x => x.Id == listAacLicense.Id);
                // Without a valid cached entry behind the wrapper, nothing is tried; the else
                // branch logs and false is returned.
                if ((cachedLicense != null) && cachedLicense.IsValid)
                {
                    // Only Master and Distribution licenses can be authenticated; other types
                    // throw.
                    if ((cachedLicense.LicenseType != LicenseType.Master) && (cachedLicense.LicenseType != LicenseType.Distribution))
                    {
                        throw new InvalidOperationException(string.Format("Authenticate() : {0} Not a dongle license!", cachedLicense.Id));
                    }

                    // Calling this for a license without a password is treated as a caller error.
                    if (!cachedLicense.IsPasswordProtected)
                    {
                        throw new InvalidOperationException(string.Format("Authenticate() : {0} License is not password protected!", cachedLicense.Id));
                    }

                    // The cached license checks the password; the counters below are kept on the
                    // dongle.
                    retVal = cachedLicense.Authenticate(password);
                    if (retVal)
                    {
                        // Success resets the wrong-attempt counter. A failed write is only logged,
                        // and the method still returns true.
                        cachedLicense.IncorrectPasswordAttempts = 0;
                        if (!LicenseManager.WriteDynamicDongleSettingsFor(cachedLicense))
                        {
                            TinyLog.Singleton.LogError(
                                string.Format("Authenticate() : {0} Authentication succeeded but WriteDynamicDongleSettingsFor() failed to write IncorrectPasswordAttempts=0 to dongle!", cachedLicense.Id));
                        }
                        // Raising the wrapper's event runs aacLicense_IsAuthenticatedChanged,
                        // which rebuilds the merged data so that this license's networks become
                        // usable.
                        listAacLicense.RaiseIsAuthenticatedChanged();
                    }
                    else
                    {
                        // Failure increments the counter and writes it to the dongle. If that
                        // write fails, the increment is undone and a general Exception is thrown,
                        // so the caller gets an error instead of false.
                        cachedLicense.IncorrectPasswordAttempts += 1;
                        if (!LicenseManager.WriteDynamicDongleSettingsFor(cachedLicense))
                        {
                            cachedLicense.IncorrectPasswordAttempts -= 1;
                            TinyLog.Singleton.LogError(
                                string.Format("Authenticate() : {0} Authentication succeeded but WriteDynamicDongleSettingsFor() failed to write IncorrectPasswordAttempts={1} to dongle!",
                                    cachedLicense.Id, cachedLicense.IncorrectPasswordAttempts));
                            throw new Exception(string.Format("Authenticate() : {0} Authentication succeeded but WriteDynamicDongleSettingsFor() failed to write IncorrectPasswordAttempts={1} to dongle!",
                                    cachedLicense.Id, cachedLicense.IncorrectPasswordAttempts));
                        }

                        // The increment may have locked the license. Then lockedOut is set and the
                        // merged data is rebuilt through the wrapper event.
                        if (cachedLicense.IsLocked)
                        {
                            lockedOut = true;
                            listAacLicense.RaiseIsAuthenticatedChanged();
                        }
                    }
                }
                else
                {
                    // Logged as an exception object without throwing, and false is returned.
                    TinyLog.Singleton.LogException(new InvalidOperationException(string.Format("Authenticate() : {0} attachedAacLicense not valid or not found in cachedLicenses", listAacLicense.Id)));
                }
            }
            else
            {
                // No valid, unexpired wrapper with this Id exists.
                throw new InvalidOperationException(string.Format("Authenticate() : {0} License not found or is invalid, expired or locked out!", aacLicense.Id));
            }

            return retVal;
        }

        public bool AuthenticateSecurityKeys(IAacLicense aacLicense, string password, out byte incorrectPasswordAttempts)
        {
            if (aacLicense == null)
            {
                throw new ArgumentNullException("aacLicense");
            }

            if (password == null)
            {
                throw new ArgumentNullException("password");
            }

            // The out value starts from the caller's wrapper, so the early lockout return reports
            // the count the caller already had.
            incorrectPasswordAttempts = aacLicense.IncorrectSecurityKeysPasswordAttempts;

            var retVal = false;

            // Find the dongle in this aac that is password protected
            var attachedAacLicense = this.attachedLicenses.FirstOrDefault(x =>
                                                                      x.IsValid &&
                                                                      !x.IsExpired &&
                                                                      x.Id == aacLicense.Id);
            // As in Authenticate, the wrapper search ignores lockout; the key lockout check comes
            // next.
            if (attachedAacLicense != null)
            {
                if (attachedAacLicense.AreSecurityKeysLockedOut)
                {
                    // Even when the keys are locked out the event is raised, so subscribers
                    // refresh their keys, and the password is never tried.
                    attachedAacLicense.RaiseIsSecurityKeyAuthenticatedChanged();
                    return false;
                }

                var cachedLicense = this.cachedLicenses.FirstOrDefault(x => x.Id == attachedAacLicense.Id);
                if ((cachedLicense != null) && cachedLicense.IsValid)
                {
                    // Only Master and Distribution licenses are accepted. Unlike Authenticate,
                    // there is no password-protection check here.
                    if ((cachedLicense.LicenseType != LicenseType.Master) && (cachedLicense.LicenseType != LicenseType.Distribution))
                    {
                        throw new InvalidOperationException(string.Format("Authenticate() : {0} Not a dongle license!", cachedLicense.Id));
                    }

                    // The cached license checks the key password.
                    retVal = cachedLicense.AuthenticateSecurityKeys(password, false);
                    if (retVal)
                    {
                        // The chained assignment sets both the out value and the cached counter to
                        // 0; a failed write is only logged.
                        cachedLicense.IncorrectSecurityKeysUserPasswordAttempts = (byte) (incorrectPasswordAttempts = 0);
                        if (!LicenseManager.WriteDynamicDongleSettingsFor(cachedLicense))
                        {
                            TinyLog.Singleton.LogError(
                                string.Format("Authenticate() : {0} Authentication succeeded but WriteDongleSettingsFor() failed to write IncorrectSecurityKeysUserPasswordAttempts=0 to dongle!", cachedLicense.Id));
                        }
                        // The event recomputes the security keys and raises SecurityKeysChanged.
                        attachedAacLicense.RaiseIsSecurityKeyAuthenticatedChanged();
                    }
                    else
                    {
                        // The out value follows the incremented counter. If the write fails, both
                        // are decremented again and a general Exception is thrown.
                        ++cachedLicense.IncorrectSecurityKeysUserPasswordAttempts;
                        incorrectPasswordAttempts = cachedLicense.IncorrectSecurityKeysUserPasswordAttempts;
                        if (!LicenseManager.WriteDynamicDongleSettingsFor(cachedLicense))
                        {
                            --cachedLicense.IncorrectSecurityKeysUserPasswordAttempts;
                            incorrectPasswordAttempts = cachedLicense.IncorrectSecurityKeysUserPasswordAttempts;
                            TinyLog.Singleton.LogError(
                                string.Format("Authenticate() : {0} Authentication succeeded but WriteDongleSettingsFor() failed to write IncorrectSecurityKeysUserPasswordAttempts={1} to dongle!",
                                    cachedLicense.Id, cachedLicense.IncorrectSecurityKeysUserPasswordAttempts));
                            throw new Exception(string.Format("Authenticate() : {0} Authentication succeeded but WriteDongleSettingsFor() failed to write IncorrectSecurityKeysUserPasswordAttempts={1} to dongle!",
                                    cachedLicense.Id, cachedLicense.IncorrectSecurityKeysUserPasswordAttempts));
                        }

                        // The event is raised only when the wrong attempt just locked the keys, so
                        // subscribers see them disappear.
                        if (cachedLicense.IsSecurityKeysUserLocked)
                        {
                            attachedAacLicense.RaiseIsSecurityKeyAuthenticatedChanged();
                        }
                    }
                }
                else
                {
                    // Logged without throwing; false is returned.
                    TinyLog.Singleton.LogException(new InvalidOperationException(string.Format("Authenticate() : {0} attachedAacLicense not valid or not found in cachedLicenses", attachedAacLicense.Id)));
                }
            }
            else
            {
                // No valid, unexpired wrapper with this Id exists.
                throw new InvalidOperationException(string.Format("Authenticate() : {0} License not found or is invalid, expired or locked out!", aacLicense.Id));
            }

            return retVal;
        }

        public IList<IAacLicense> GetWriteOnlyLicenses()
        {
            // Collects usable wrappers flagged as write only, using the same usability rules as
            // the other getters.
            IList<IAacLicense> rpm2ExtLicenses = new List<IAacLicense>();

            foreach (var attachedLicense in this.attachedLicenses)
            {
                if (attachedLicense.IsValid)
                {
                    if (!attachedLicense.IsExpired)
                    {
                        if (!attachedLicense.IsSecondaryDistribution)
                        {
                            if (!attachedLicense.IsLockedOut)
                            {
                                if (!attachedLicense.IsAuthenticationRequired || attachedLicense.IsAuthenticated)
                                {
                                    if (attachedLicense.IsWriteOnlyLicense)
                                    {
                                        rpm2ExtLicenses.Add(attachedLicense);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return rpm2ExtLicenses;
        }

        /// <summary>
        /// Unlike GetWriteOnlyLicenses, the write-only flag is not checked. Any usable wrapper
        /// whose ProgrammingId equals the argument counts, and the constructor sets that ID only on
        /// the first PC license.
        /// </summary>
        public bool IsWriteOnlyLicenseAvailable(string programmingId)
        {
            bool licenseAvailable = false;
            
            foreach (var attachedLicense in attachedLicenses)
            {
                if(attachedLicense.IsValid && !attachedLicense.IsExpired && !attachedLicense.IsSecondaryDistribution && !attachedLicense.IsLockedOut)
                {
                    if (!attachedLicense.IsAuthenticationRequired || attachedLicense.IsAuthenticated)
                    {
                        // Compared with ==; the first match ends the loop and an empty list gives
                        // false.
                        if (attachedLicense.ProgrammingId == programmingId)
                        {
                            licenseAvailable = true;
                            break;
                        }
                    }
                }
            }

            return licenseAvailable;
        }

        /// <summary>
        /// Returns a license capable of fingerprint comparison
        /// </summary>
        /// <returns>IAacLicense interface</returns>
        public IAacLicense GetFingerprintLicense()
        {
            // Throws whenever the restriction property is true, and that includes the case where
            // no usable license exists at all.
            if (this.IsWritePersonalityRestricted)
            {
                throw new InvalidOperationException("Only use this method when write restricted licenses are not present.");
            }

            IAacLicense licCandidate = null;

            // find a Master
            var master = this.attachedLicenses.FirstOrDefault(
                x =>
                x.IsValid && !x.IsExpired && !x.IsSecondaryDistribution && !x.IsLockedOut &&
                (!x.IsAuthenticationRequired || x.IsAuthenticated) && x.LicenseType == LicenseType.Master);
            // Preference order is Master first, then PC, then a Distribution without the write
            // restriction.
            if (master != null)
            {
                licCandidate = master;
            }

            // else find a PC License
            if (licCandidate == null)
            {
                // The PC fallback checks only IsValid, not expiry, lockout or authentication.
                var pc = this.attachedLicenses.FirstOrDefault(x => x.IsValid && x.LicenseType == LicenseType.PC);
                if (pc != null)
                {
                    licCandidate = pc;
                }
            }

            // else find a non-write restricted Distribution
            if (licCandidate == null)
            {
                // A Distribution qualifies only when it is usable and not write restricted.
                var distri = this.attachedLicenses.FirstOrDefault(
                    x =>
                    x.IsValid && !x.IsExpired && !x.IsSecondaryDistribution && !x.IsLockedOut &&
                    (!x.IsAuthenticationRequired || x.IsAuthenticated) && !x.IsWritePersonalityRestricted &&
                    x.LicenseType == LicenseType.Distribution);
                if (distri != null)
                {
                    licCandidate = distri;
                }
            }

            // Can be null when none of the three kinds qualifies, even though the check above
            // passed.
            return licCandidate;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // **** Private Methods ****
        /////////////////////////////////////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        #endregion Non-Public Methods

        #region EntryAssembly

        private IList<IWacnSystemIdPair> MakePairsFromValues(IList<uint> wacns, IList<ushort> systemIds)
        {
            // Both lists are validated before any pair is built.
            if (wacns == null)
            {
                throw new ArgumentNullException("wacns");
            }

            if (systemIds == null)
            {
                throw new ArgumentNullException("systemIds");
            }

            // The lists pair up by index, so their counts have to match.
            if (wacns.Count != systemIds.Count)
            {
                throw new ArgumentException("wacn and systemId count mismatch");
            }

            // Empty input throws rather than giving a vacuous true in the Are and Can methods.
            if (wacns.Count <= 0)
            {
                throw new ArgumentOutOfRangeException("wacns or systemIds cannot be empty");
            }

            IList<IWacnSystemIdPair> pairs = new List<IWacnSystemIdPair>(wacns.Count);

            // Pairs are built by index. Example: wacns {1, 2} with systemIds {10, 20} give (1, 10)
            // and (2, 20).
            for (var index = 0; index < wacns.Count; index = index + 1)
            {
                IWacnSystemIdPair pair = new WacnSystemIdPair(wacns[index], systemIds[index]);
                pairs.Add(pair);
            }

            return pairs;
        }

        /////
        internal enum EntryAssembly
        {
            Rpm,
            Rpm2,
            Rpm2Cli,
            ProMan,
            CodeLoader,
            RpmRadioMaint,
            /// <summary>
            /// PersonalityComparer has no branch in IsLicenseValidForEntryAssembly, and neither do
            /// Other and None, so none of them admits a license. SetEntryAssembly never assigns
            /// PersonalityComparer or RpmRadioMaint.
            /// </summary>
            PersonalityComparer,
            Other,
            None
        }

        /// <summary>
        ///  Sets EntryAssembly variable
        /// </summary>
        private void SetEntryAssembly(string inputEntryAssy)
        {
            // Reset first; it stays None only when no name can be found.
            this.entryAssy = EntryAssembly.None;
            var executable = string.Empty;

            // A name passed in is used exactly as given, so it matches below only in upper case.
            // Example: rpm2 becomes Other.
            if (!string.IsNullOrEmpty(inputEntryAssy))
            {
                executable = inputEntryAssy;
            }
            else if (!string.IsNullOrEmpty(Assembly.GetEntryAssembly().Location.ToUpper()))
            {
                // Otherwise the entry assembly's file name is used, upper-cased and without
                // extension. Example: Rpm2.exe becomes RPM2.
                executable = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location.ToUpper());
            }

            // With no name at all, entryAssy stays None and every license is rejected.
            if (!string.IsNullOrEmpty(executable))
            {
                switch (executable)
                {
                    case "RADPERSMGR":
                        this.entryAssy = EntryAssembly.Rpm;
                        break;

                    case "RPM2":
                        this.entryAssy = EntryAssembly.Rpm2;
                        break;

                    case "RPM2_CLI":
                        this.entryAssy = EntryAssembly.Rpm2Cli;
                        break;

                    case "PROMAN":
                        this.entryAssy = EntryAssembly.ProMan;
                        break;

                    case "CODELOADER":
                        this.entryAssy = EntryAssembly.CodeLoader;
                        break;

                    // RPMRADIOMAINT is mapped to ProMan, so it gets ProMan's looser license rule.
                    case "RPMRADIOMAINT":
                        this.entryAssy = EntryAssembly.ProMan;
                        break;

                    // PERSONALITYCOMPARER is mapped to Rpm2, so it accepts only RPM2 licenses.
                    case "PERSONALITYCOMPARER":
                        this.entryAssy = EntryAssembly.Rpm2;
                        break;

                    default:
                        // Any other name becomes Other, which IsLicenseValidForEntryAssembly
                        // rejects for every license.
                        this.entryAssy = EntryAssembly.Other;
                        break;
                }
            }
        }

        #endregion EntryAssembly
    }
}
