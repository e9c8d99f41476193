/*
 * Sets per-type defaults and numeric limits for P25 trunk system fields, refreshes AAC data under
 * a temporarily swapped shared personality, and maps validation keys to the properties that report
 * their errors. UpdateDataErrorDictionary fills _dataErrors so that each key (a selection or set)
 * is linked to its data property and its name property. Dispose detaches events before handing off
 * to the base class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using RPM2_Model;
using RPM2_Utilities;
using Caliburn.Micro;

namespace RPM2_ViewModel
{
    public partial class P25TrunkSystem : TrunkSystem, IHandle<ConvSystem>, IHandle<P25ConvSystem>, IHandle<TrunkSetViewModel>,
        IHandle<P25GroupSet>, IHandle<IdenSetViewModel>, IHandle<IndividualCallSet>, IHandle<PhoneCallSet>,
        IHandle<P25NetworkViewModel>, IHandle<AddedRadioBandSplitDefinitionsViewModel>,
        IHandle<VACFileChangeMode>, IHandle<P25NetworksEventAggregator>, IHandle<P25SystemAndWanChangedEventAggregator>,
        IHandle<EDataConfiguration>, IHandle<EDataConfigurationsViewModel>, IHandle<PreferredSysTableEvent>,
        IHandle<P25TrunkSystem>, IHandle<SystemScanOptPriorityScan>, IHandle<P25TrunkCustomConvCheckEA>
    {
        /// <summary>
        /// Runs once, before the first use of the type, so every instance sees the same limits:
        /// SYSNAC from 0 to 4095 (0x0fff) and RFSSID and SiteId from 0 to 255 (0xff).
        /// </summary>
        static P25TrunkSystem()
        {
            _UDPPortVal = 1027;
            _IPAddrVal = 0;
            SYSNAC_MIN = 0x0000;
            SYSNAC_MAX = 0x0fff;
            RFSSID_MIN = 0x00;
            RFSSID_MAX = 0xff;
            SiteId_MIN = 0x00;
            SiteId_MAX = 0xff;
        }

        /// <summary>
        /// RefereshAAC works against the static PersonalityDistributor._currentPersViewModel, so
        /// the aggregator's current personality is put there for the duration of the call. The
        /// previous value is then put back, leaving other users of that shared field with what they
        /// had before.
        /// </summary>
        private void AACLicensesChanged(object sender, EventArgs e)
        {
            PersonalityViewModel tmp = PersonalityDistributor._currentPersViewModel;
            PersonalityDistributor._currentPersViewModel = (_eventAggregator as RPMEventAggregator).CurrentPersonalityViewModel as PersonalityViewModel;
            RefereshAAC();
            PersonalityDistributor._currentPersViewModel = tmp;
        }
#region Error Processing
        /// <summary>
        /// Each key gets a freshly built list, so calling this again replaces the entries instead
        /// of appending duplicates. Every list holds exactly two property names: the data or
        /// selection property first, then its display-name property.
        /// </summary>
        internal override void UpdateDataErrorDictionary()
        {
            _dataErrors[nameof(GroupSet)] = new List<string>();
            _dataErrors[nameof(GroupSet)].Add(nameof(GroupSetData));
            _dataErrors[nameof(GroupSet)].Add(nameof(GroupSetName));

            _dataErrors[nameof(ICallSet)] = new List<string>();
            _dataErrors[nameof(ICallSet)].Add(nameof(ICallSetData));
            _dataErrors[nameof(ICallSet)].Add(nameof(IndividualCallSetName));

            _dataErrors[nameof(PCallSet)] = new List<string>();
            _dataErrors[nameof(PCallSet)].Add(nameof(PCallSetData));
            _dataErrors[nameof(PCallSet)].Add(nameof(PhoneCallSetName));

            _dataErrors[nameof(TrunkSet)] = new List<string>();
            _dataErrors[nameof(TrunkSet)].Add(nameof(TrunkSetData));
            _dataErrors[nameof(TrunkSet)].Add(nameof(TrunkSetName));

            _dataErrors[nameof(P25ConventionalFallbackTrunkSet)] = new List<string>();
            _dataErrors[nameof(P25ConventionalFallbackTrunkSet)].Add(nameof(P25ConventionalFallbackTrunkSetData));
            _dataErrors[nameof(P25ConventionalFallbackTrunkSet)].Add(nameof(P25ConventionalFallbackTrunkSetName));

            // The HomeWAN and IdenSet keys are plain string literals, not nameof, so renaming a
            // related property will not update them.
            _dataErrors["HomeWAN"] = new List<string>();
            _dataErrors["HomeWAN"].Add(nameof(SelectedHomeWAN));
            _dataErrors["HomeWAN"].Add(nameof(HomeIdP25WanName));

            // The key is also the first entry of its own list, so an error on SelectedWAN is
            // reported on SelectedWAN itself as well as on P25WanName.
            _dataErrors[nameof(SelectedWAN)] = new List<string>();
            _dataErrors[nameof(SelectedWAN)].Add(nameof(SelectedWAN));
            _dataErrors[nameof(SelectedWAN)].Add(nameof(P25WanName));

            _dataErrors["IdenSet"] = new List<string>();
            _dataErrors["IdenSet"].Add(nameof(IdenSetData));
            _dataErrors["IdenSet"].Add(nameof(IdenSetName));

            // The four IP address octet keys all include RadioTxtLink, so an error on any one
            // octet also marks the shared RadioTxtLink property.
            _dataErrors[nameof(RadioTxtLinkIPAddr0)] = new List<string>();
            _dataErrors[nameof(RadioTxtLinkIPAddr0)].Add(nameof(RadioTxtLink));
            _dataErrors[nameof(RadioTxtLinkIPAddr0)].Add(nameof(RadioTxtLinkIPAddr0));

            _dataErrors[nameof(RadioTxtLinkIPAddr1)] = new List<string>();
            _dataErrors[nameof(RadioTxtLinkIPAddr1)].Add(nameof(RadioTxtLink));
            _dataErrors[nameof(RadioTxtLinkIPAddr1)].Add(nameof(RadioTxtLinkIPAddr1));

            _dataErrors[nameof(RadioTxtLinkIPAddr2)] = new List<string>();
            _dataErrors[nameof(RadioTxtLinkIPAddr2)].Add(nameof(RadioTxtLink));
            _dataErrors[nameof(RadioTxtLinkIPAddr2)].Add(nameof(RadioTxtLinkIPAddr2));

            _dataErrors[nameof(RadioTxtLinkIPAddr3)] = new List<string>();
            _dataErrors[nameof(RadioTxtLinkIPAddr3)].Add(nameof(RadioTxtLink));
            _dataErrors[nameof(RadioTxtLinkIPAddr3)].Add(nameof(RadioTxtLinkIPAddr3));

            _dataErrors[nameof(SelectedConvPrioritySystem)] = new List<string>();
            _dataErrors[nameof(SelectedConvPrioritySystem)].Add(nameof(ConvSystemModelData));
            _dataErrors[nameof(SelectedConvPrioritySystem)].Add(nameof(SelectedConvPrioritySystemName));
            // This entry uses a collection initializer but follows the same two-entry pattern as
            // the others.
            _dataErrors[nameof(SelectedCustomScan)] = new List<string> { nameof(SelectedCustomScanData), nameof(SelectedCustomScanName) };

            _dataErrors[nameof(SelectedBeOnSystem)] = new List<string>();
            _dataErrors[nameof(SelectedBeOnSystem)].Add(nameof(BeOnSystemModelData));
            _dataErrors[nameof(SelectedBeOnSystem)].Add(nameof(SelectedBeOnSystemName));

            // As with SelectedWAN, the selection property reports its own errors together with the
            // name property.
            _dataErrors[nameof(SelectedEDataConfig)] = new List<string>();
            _dataErrors[nameof(SelectedEDataConfig)].Add(nameof(SelectedEDataConfig));
            _dataErrors[nameof(SelectedEDataConfig)].Add(nameof(EDataConfigName));

            _dataErrors[nameof(SelectedScanPrioritySystem)] = new List<string>();
            _dataErrors[nameof(SelectedScanPrioritySystem)].Add(nameof(SelectedScanPrioritySystemData));
            _dataErrors[nameof(SelectedScanPrioritySystem)].Add(nameof(SelectedScanPrioritySystemName));
        }

        /// <summary>
        /// On .NET Framework, this attribute lets corrupted-state exceptions raised inside the
        /// method reach its exception handling, including the finally block below.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose runs DeRegisterEventsOnDispose. A finalizer-driven call goes straight to the base
            // with false.
            if (disposing)
            {
                // The try/finally makes sure base disposal always runs, even if DeRegisterEventsOnDispose throws.
                try
                {
                    // Events are deregistered before base.Dispose(true) runs, so the handlers are
                    // detached while the object is still whole.
                    DeRegisterEventsOnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
#endregion Error Processing
    }
}
