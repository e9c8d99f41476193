/*
 * Decides whether each personality rail item, keyed by a ViewModelEnum value, should be shown for
 * the radio model currently held in SelectedRadioType. The constructor registers each view model
 * once, pairing it with an array of radio IDs and a predicate, and stores the result in a static
 * dictionary. Callers reach the lazily created shared instance through Instance, set
 * SelectedRadioType, and then read the indexer with a view model key. The indexer looks up the
 * registered entry and asks it about the selected radio. View models that were never registered,
 * and selections at or below Radios.ID_None, always read as visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RPM2_Utilities
{
    /// <summary>
    /// Holds the visibility rules as data. Each rule is a pair of a supported-radio array and a
    /// predicate, and the predicate receives the selected radio and that array. Predicates in this
    /// class take one of four forms: a family check from CommonFunctionalities with an empty array,
    /// a family check OR-ed with array membership, array membership alone, or a negated family
    /// check. The rules live in a static dictionary, while SelectedRadioType is per instance, so
    /// the shared Instance is the only object whose selection matters to most callers.
    /// </summary>
    public class PersonalityRailItems
    {
        #region Constructor

        /// <summary>
        /// Fills the static _railItems dictionary with one entry per view model. AddRailItem uses
        /// Dictionary.Add, which throws ArgumentException on a duplicate key. The dictionary is
        /// static and is never cleared here, so running this constructor a second time in the same
        /// process throws on its first registration. Instance creates the object only once through
        /// Lazy. Registration order does not affect lookups; only the key, the array and the
        /// predicate of each entry matter.
        /// </summary>
        public PersonalityRailItems()
        {
            // The empty array is never read by this predicate, so visibility depends only on
            // whether CommonFunctionalities.IsXLType reports the selected radio. Adding radio IDs
            // to the array would change nothing unless the predicate also tests membership.
            AddRailItem(ViewModelEnum.BeOnSystems, new Radios[0],
                        delegate (Radios selectedRadio, Radios[] supportedRadios) { return CommonFunctionalities.IsXLType(selectedRadio); });

            // Same XL-only rule as the systems list, so the detail view is visible for exactly the
            // radios that can see the list above.
            AddRailItem(ViewModelEnum.BeOnSystemDetailView, new Radios[0],
                        delegate (Radios selectedRadio, Radios[] supportedRadios) { return CommonFunctionalities.IsXLType(selectedRadio); });

            // The default grid view follows the same XL-only rule as the other two systems
            // entries, so all three change together only if each registration is edited.
            AddRailItem(ViewModelEnum.DefaultBeOnSystemGridView, new Radios[0],
                        delegate (Radios selectedRadio, Radios[] supportedRadios) { return CommonFunctionalities.IsXLType(selectedRadio); });

            // Same three-entry pattern as the systems group above, with the same IsXLType-only
            // predicate and an ignored empty array.
            AddRailItem(ViewModelEnum.MCPTTSystems, new Radios[0],
                        delegate (Radios selectedRadio, Radios[] supportedRadios) { return CommonFunctionalities.IsXLType(selectedRadio); });

            // Detail view for the group above; same IsXLType-only predicate.
            AddRailItem(ViewModelEnum.MCPTTSystemDetailView, new Radios[0],
                        delegate (Radios selectedRadio, Radios[] supportedRadios) { return CommonFunctionalities.IsXLType(selectedRadio); });

            // Default grid for the group above; same IsXLType-only predicate.
            AddRailItem(ViewModelEnum.DefaultMCPTTSystemGridView, new Radios[0],
                        delegate (Radios selectedRadio, Radios[] supportedRadios) { return CommonFunctionalities.IsXLType(selectedRadio); });

            // Visible for XL-family radios and for the nine listed XG IDs. For example, with
            // ID_XG75_SYS_Radio selected and IsXLType false for it, Contains finds it in the array
            // and the item shows. A radio that is neither XL-type nor listed gets false and the
            // item is hidden.
            AddRailItem(ViewModelEnum.EDACSSystems,
                        new[]
                        {
                                Radios.ID_XG25M_Radio,
                                Radios.ID_XG25_SCAN_Radio,
                                Radios.ID_XG25_SYS_Radio,
                                Radios.ID_XG75_SCAN_Radio,
                                Radios.ID_XG75_SYS_Radio,
                                Radios.ID_XG75M_Radio,
                                Radios.ID_XG75PE_SCAN_Radio,
                                Radios.ID_XG75PE_SYS_Radio,
                                Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // The || short-circuits, so Contains scans the array only when
                            // IsXLType returns false. Each check is then at most nine equality
                            // comparisons with the enum's default equality.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });

            // Repeats the nine-entry list of EDACSSystems as a separate array literal. Supporting
            // a new radio in every EDACS view means adding it to each of these arrays
            // individually.
            AddRailItem(ViewModelEnum.EDACSSystemDetailsView,
                        new[]
                        {
                                Radios.ID_XG25M_Radio,
                                Radios.ID_XG25_SCAN_Radio,
                                Radios.ID_XG25_SYS_Radio,
                                Radios.ID_XG75_SCAN_Radio,
                                Radios.ID_XG75_SYS_Radio,
                                Radios.ID_XG75M_Radio,
                                Radios.ID_XG75PE_SCAN_Radio,
                                Radios.ID_XG75PE_SYS_Radio,
                                Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Same XL-or-listed test as the EDACS systems entry.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });

            // Same nine radios and XL-or-listed predicate as the EDACS entries above.
            AddRailItem(ViewModelEnum.EDACSIPSystems,
                        new[]
                        {
                                Radios.ID_XG25M_Radio,
                                Radios.ID_XG25_SCAN_Radio,
                                Radios.ID_XG25_SYS_Radio,
                                Radios.ID_XG75_SCAN_Radio,
                                Radios.ID_XG75_SYS_Radio,
                                Radios.ID_XG75M_Radio,
                                Radios.ID_XG75PE_SCAN_Radio,
                                Radios.ID_XG75PE_SYS_Radio,
                                Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Same XL-or-listed test as above.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });

            // Detail view paired with EDACSIPSystems, registered with an identical array and
            // predicate.
            AddRailItem(ViewModelEnum.EDACSIPSystemDetailsView,
                        new[]
                        {
                                Radios.ID_XG25M_Radio,
                                Radios.ID_XG25_SCAN_Radio,
                                Radios.ID_XG25_SYS_Radio,
                                Radios.ID_XG75_SCAN_Radio,
                                Radios.ID_XG75_SYS_Radio,
                                Radios.ID_XG75M_Radio,
                                Radios.ID_XG75PE_SCAN_Radio,
                                Radios.ID_XG75PE_SYS_Radio,
                                Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Same XL-or-listed test as above.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });

            // Group-set grid shares the EDACS nine-radio list and XL-or-listed rule.
            AddRailItem(ViewModelEnum.EDACSGroupSetsGridView,
                        new[]
                        {
                                Radios.ID_XG25M_Radio,
                                Radios.ID_XG25_SCAN_Radio,
                                Radios.ID_XG25_SYS_Radio,
                                Radios.ID_XG75_SCAN_Radio,
                                Radios.ID_XG75_SYS_Radio,
                                Radios.ID_XG75M_Radio,
                                Radios.ID_XG75PE_SCAN_Radio,
                                Radios.ID_XG75PE_SYS_Radio,
                                Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Same XL-or-listed test as above.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });

            // Group-set detail page; same list and predicate as the grid.
            AddRailItem(ViewModelEnum.EDACSGroupSetDetailedPageView,
                        new[]
                        {
                                Radios.ID_XG25M_Radio,
                                Radios.ID_XG25_SCAN_Radio,
                                Radios.ID_XG25_SYS_Radio,
                                Radios.ID_XG75_SCAN_Radio,
                                Radios.ID_XG75_SYS_Radio,
                                Radios.ID_XG75M_Radio,
                                Radios.ID_XG75PE_SCAN_Radio,
                                Radios.ID_XG75PE_SYS_Radio,
                                Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Same XL-or-listed test as above.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });

            // The empty-state grid is registered with the same list as the populated grid, so both
            // are visible for the same radios.
            AddRailItem(ViewModelEnum.NoEDACSGroupSetsGridView,
                        new[]
                        {
                                Radios.ID_XG25M_Radio,
                                Radios.ID_XG25_SCAN_Radio,
                                Radios.ID_XG25_SYS_Radio,
                                Radios.ID_XG75_SCAN_Radio,
                                Radios.ID_XG75_SYS_Radio,
                                Radios.ID_XG75M_Radio,
                                Radios.ID_XG75PE_SCAN_Radio,
                                Radios.ID_XG75PE_SYS_Radio,
                                Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Same XL-or-listed test as above.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });

            // IP group-set grid, again with the nine-radio EDACS list.
            AddRailItem(ViewModelEnum.EdacsIpGroupSetGridView,
                        new[]
                        {
                                Radios.ID_XG25M_Radio,
                                Radios.ID_XG25_SCAN_Radio,
                                Radios.ID_XG25_SYS_Radio,
                                Radios.ID_XG75_SCAN_Radio,
                                Radios.ID_XG75_SYS_Radio,
                                Radios.ID_XG75M_Radio,
                                Radios.ID_XG75PE_SCAN_Radio,
                                Radios.ID_XG75PE_SYS_Radio,
                                Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Same XL-or-listed test as above.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });

            // IP group-set detail page; same list and predicate as the IP grid.
            AddRailItem(ViewModelEnum.EdacsIpGroupSetDetailedPageView,
                        new[]
                        {
                                Radios.ID_XG25M_Radio,
                                Radios.ID_XG25_SCAN_Radio,
                                Radios.ID_XG25_SYS_Radio,
                                Radios.ID_XG75_SCAN_Radio,
                                Radios.ID_XG75_SYS_Radio,
                                Radios.ID_XG75M_Radio,
                                Radios.ID_XG75PE_SCAN_Radio,
                                Radios.ID_XG75PE_SYS_Radio,
                                Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Same XL-or-listed test as above.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });

            // Empty-state IP group-set grid, matching the IP grid's list so both share visibility.
            AddRailItem(ViewModelEnum.NoEdacsIpGroupSetsGridView,
                        new[]
                        {
                                Radios.ID_XG25M_Radio,
                                Radios.ID_XG25_SCAN_Radio,
                                Radios.ID_XG25_SYS_Radio,
                                Radios.ID_XG75_SCAN_Radio,
                                Radios.ID_XG75_SYS_Radio,
                                Radios.ID_XG75M_Radio,
                                Radios.ID_XG75PE_SCAN_Radio,
                                Radios.ID_XG75PE_SYS_Radio,
                                Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Same XL-or-listed test as above.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });

            // Uses IsXLPortable instead of IsXLType for the family check, and its seven listed IDs
            // include ID_XG15_SYS_Radio but no mobile XG IDs such as ID_XG25M_Radio.
            AddRailItem(ViewModelEnum.AccessoryDeviceOptions,
                        new[]
                        {
                                Radios.ID_XG25_SCAN_Radio,
                                Radios.ID_XG25_SYS_Radio,
                                Radios.ID_XG15_SYS_Radio,
                                Radios.ID_XG75_SCAN_Radio,
                                Radios.ID_XG75_SYS_Radio,
                                Radios.ID_XG75PE_SCAN_Radio,
                                Radios.ID_XG75PE_SYS_Radio
                        },
                        delegate(Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True when IsXLPortable accepts the radio; otherwise true only when
                            // the radio appears in the seven-entry array.
                            return CommonFunctionalities.IsXLPortable(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });

            // Same nine radios as the EDACS entries, combined with the XL family check.
            AddRailItem(ViewModelEnum.AgencyDataOptions,
                        new[]
                        {
                            Radios.ID_XG25M_Radio,
                            Radios.ID_XG25_SCAN_Radio,
                            Radios.ID_XG25_SYS_Radio,
                            Radios.ID_XG75_SCAN_Radio,
                            Radios.ID_XG75_SYS_Radio,
                            Radios.ID_XG75M_Radio,
                            Radios.ID_XG75PE_SCAN_Radio,
                            Radios.ID_XG75PE_SYS_Radio,
                            Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Same XL-or-listed test as the EDACS entries.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });

            // IP variant of agency data options, registered with an identical list and predicate.
            AddRailItem(ViewModelEnum.AgencyDataOptionsIP,
                        new[]
                        {
                            Radios.ID_XG25M_Radio,
                            Radios.ID_XG25_SCAN_Radio,
                            Radios.ID_XG25_SYS_Radio,
                            Radios.ID_XG75_SCAN_Radio,
                            Radios.ID_XG75_SYS_Radio,
                            Radios.ID_XG75M_Radio,
                            Radios.ID_XG75PE_SCAN_Radio,
                            Radios.ID_XG75PE_SYS_Radio,
                            Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Same XL-or-listed test as above.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });

            // Membership only: no family check is OR-ed in. A radio for which IsXLType is true
            // still gets false here unless its own ID is in this three-entry array.
            AddRailItem(ViewModelEnum.AnalogVehicularRepeater,
                        new[]
                        {
                            Radios.ID_XG75M_Radio,
                            Radios.ID_XG100M_CH721_Radio,
                            Radios.ID_XG100M_CH100_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Visibility is exactly whether the selected radio is one of the three
                            // listed IDs.
                            return supportedRadios.Contains(selectedRadio);
                        });

            // Visibility depends only on IsXLType; the empty array is unused.
            AddRailItem(ViewModelEnum.BatterySettings, new Radios[0],
                        delegate (Radios selectedRadio, Radios[] supportedRadios) { return CommonFunctionalities.IsXLType(selectedRadio); });

            // The four listed XG IDs are added to the XL family. Other XG models, such as
            // ID_XG75_SYS_Radio, get false unless IsXLType accepts them.
            AddRailItem(ViewModelEnum.BluetoothSettings,
                        new[]
                        {
                            Radios.ID_XG25M_Radio,
                            Radios.ID_XG25_SCAN_Radio,
                            Radios.ID_XG25_SYS_Radio,
                            Radios.ID_XG100M_CH100_Radio
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // XL-family radios pass first; otherwise membership in the four-entry
                            // array decides.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });
            // A single listed ID widens the XL family check to include ID_XG100M_CH100_Radio.
            AddRailItem(ViewModelEnum.ClockSettings,
                        new[]
                        {
                            Radios.ID_XG100M_CH100_Radio
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True for XL-type radios or for the one listed XG100M ID.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });
            // Membership only, so this item is shown for exactly these three IDs and hidden for
            // every XL radio.
            AddRailItem(ViewModelEnum.ControlUnitKeypadOptions,
                        new[]
                        {
                            Radios.ID_XG75M_Radio,
                            Radios.ID_XG100M_CH721_Radio,
                            Radios.ID_XG25M_Radio, // Note: XGM25 with single VP
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Returns Contains alone; with ID_XG25_SYS_Radio selected the result
                            // is false because only the mobile XG25 ID is listed.
                            return supportedRadios.Contains(selectedRadio);
                        });

            // Single-entry membership list: true only when the selected radio is ID_XG75M_Radio.
            AddRailItem(ViewModelEnum.DesktopOptions,
                        new[]
                        {
                            Radios.ID_XG75M_Radio
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Membership in the one-entry array is the whole rule.
                            return supportedRadios.Contains(selectedRadio);
                        });

            // Eleven listed XG IDs, portable and mobile, are OR-ed with the XL family check.
            AddRailItem(ViewModelEnum.DisplaySettingsOptions,
                        new[]
                        {
                            Radios.ID_XG25_SCAN_Radio,
                            Radios.ID_XG25_SYS_Radio,
                            Radios.ID_XG15_SYS_Radio,
                            Radios.ID_XG75_SCAN_Radio,
                            Radios.ID_XG75_SYS_Radio,
                            Radios.ID_XG75PE_SCAN_Radio,
                            Radios.ID_XG75PE_SYS_Radio,
                            Radios.ID_XG25M_Radio,           // Requires peripherals
                            Radios.ID_XG75M_Radio,           // Requires peripherals
                            Radios.ID_XG100M_CH721_Radio,    // Requires peripherals
                            Radios.ID_XG100M_CH100_Radio,    // Requires peripherals
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // IsXLType first, then a scan of the eleven-entry array.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                supportedRadios.Contains(selectedRadio);
                        });

            // Ten XG IDs plus the XL family. The list matches NoeDataConfigurations, so the
            // populated and empty variants are visible for the same radios.
            AddRailItem(ViewModelEnum.eDataConfigurations,
                        new[]
                        {
                            Radios.ID_XG25M_Radio,
                            Radios.ID_XG25_SCAN_Radio,
                            Radios.ID_XG25_SYS_Radio,
                            Radios.ID_XG75_SCAN_Radio,
                            Radios.ID_XG75_SYS_Radio,
                            Radios.ID_XG75PE_SYS_Radio,
                            Radios.ID_XG75PE_SCAN_Radio,
                            Radios.ID_XG75M_Radio,
                            Radios.ID_XG100M_CH721_Radio,
                            Radios.ID_XG100M_CH100_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Same XL-or-listed pattern over the ten-entry array.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });
            // Empty-state variant of eDataConfigurations with an identical array and predicate.
            AddRailItem(ViewModelEnum.NoeDataConfigurations,
                        new[]
                        {
                            Radios.ID_XG25M_Radio,
                            Radios.ID_XG25_SCAN_Radio,
                            Radios.ID_XG25_SYS_Radio,
                            Radios.ID_XG75_SCAN_Radio,
                            Radios.ID_XG75_SYS_Radio,
                            Radios.ID_XG75PE_SYS_Radio,
                            Radios.ID_XG75PE_SCAN_Radio,
                            Radios.ID_XG75M_Radio,
                            Radios.ID_XG100M_CH721_Radio,
                            Radios.ID_XG100M_CH100_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Same XL-or-listed test over the ten-entry array.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });

            // Only IsXLPortable decides; the empty array is never consulted.
            AddRailItem(ViewModelEnum.EventLogOptions,
                        new Radios[0],
            delegate (Radios selectedRadio, Radios[] supportedRadios)
                    {
                        return CommonFunctionalities.IsXLPortable(selectedRadio);
                    });
            // Membership only, so the two XL200M IDs are listed explicitly. Without them those
            // radios would be hidden, because no family check is OR-ed in.
            AddRailItem(ViewModelEnum.ExternalIOOptions,
                        new[]
                        {
                            Radios.ID_XG25M_Radio,           // Requires peripherals
                            Radios.ID_XG75M_Radio,           // Requires peripherals
                            Radios.ID_XG100M_CH721_Radio,    // Requires peripherals
                            Radios.ID_XG100M_CH100_Radio,    // Requires peripherals
                            Radios.ID_XL200M_Radio,
                            Radios.ID_XL200M_NoRFDSP_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True exactly for the six listed IDs.
                            return supportedRadios.Contains(selectedRadio);
                        });

            // Membership-only list of six mobile IDs, including the two XL200M variants named
            // directly.
            AddRailItem(ViewModelEnum.ExternalSpeakerOptions,
                        new[]
                        {
                            Radios.ID_XG25M_Radio,
                            Radios.ID_XG75M_Radio,
                            Radios.ID_XG100M_CH721_Radio,
                            Radios.ID_XL200M_Radio,
                            Radios.ID_XL200M_NoRFDSP_Radio,
                            Radios.ID_XG100M_CH100_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True exactly for the six listed IDs.
                            return supportedRadios.Contains(selectedRadio);
                        });

            // XL family plus the single listed XG100M ID.
            AddRailItem(ViewModelEnum.GPSSettings,
                        new[]
                        {
                            Radios.ID_XG100M_CH100_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True for XL-type radios or for ID_XG100M_CH100_Radio.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });
            // Portable XL check alone; the empty array is ignored.
            AddRailItem(ViewModelEnum.HazardModeOptions,
                        new Radios[0],
            delegate (Radios selectedRadio, Radios[] supportedRadios)
                    {
                        return CommonFunctionalities.IsXLPortable(selectedRadio);
                    });
            // XL family check alone; the empty array is ignored.
            AddRailItem(ViewModelEnum.IncidentCommandOptions,
                        new Radios[0],
            delegate (Radios selectedRadio, Radios[] supportedRadios)
                    {
                        return CommonFunctionalities.IsXLType(selectedRadio);
                    });
            // XL family plus ID_XG100M_CH100_Radio, the same shape as the clock and GPS entries.
            AddRailItem(ViewModelEnum.KeyNamesListOptions,
              new[] { Radios.ID_XG100M_CH100_Radio },
              delegate (Radios selectedRadio, Radios[] supportedRadios)
                    {
                        // XL-type radios pass first; otherwise the one-entry array decides.
                        return CommonFunctionalities.IsXLType(selectedRadio) ||
                               supportedRadios.Contains(selectedRadio);
                    });
            // Membership only across fifteen IDs, mixing XG portables, XG mobiles and four named
            // XL variants. Any XL radio not among those four gets false.
            AddRailItem(ViewModelEnum.KeypadOptions,
                        new[]
                        {
                            Radios.ID_XG25_SCAN_Radio,
                            Radios.ID_XG25_SYS_Radio,
                            Radios.ID_XG15_SYS_Radio,
                            Radios.ID_XG75_SCAN_Radio,
                            Radios.ID_XG75_SYS_Radio,
                            Radios.ID_XG75PE_SCAN_Radio,
                            Radios.ID_XG75PE_SYS_Radio,
                            Radios.ID_XG25M_Radio,           // Requires peripherals
                            Radios.ID_XG75M_Radio,           // Requires peripherals
                            Radios.ID_XG100M_CH721_Radio,    // Requires peripherals
                            Radios.ID_XL200M_Radio,
                            Radios.ID_XL200M_NoRFDSP_Radio,
                            Radios.ID_XLCH200_Radio,
                            Radios.ID_XL200CH_NoRFDSP_Radio,
                            Radios.ID_XG100M_CH100_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True exactly for the fifteen listed IDs.
                            return supportedRadios.Contains(selectedRadio);
                        });
            // Membership only over ten XG IDs; no XL radio is listed, so every XL selection reads
            // false.
            AddRailItem(ViewModelEnum.MACROKeysOptions,
                        new[]
                        {
                            Radios.ID_XG25M_Radio,
                            Radios.ID_XG25_SCAN_Radio,
                            Radios.ID_XG25_SYS_Radio,
                            Radios.ID_XG15_SYS_Radio,
                            Radios.ID_XG75_SCAN_Radio,
                            Radios.ID_XG75_SYS_Radio,
                            Radios.ID_XG75M_Radio,
                            Radios.ID_XG75PE_SCAN_Radio,
                            Radios.ID_XG75PE_SYS_Radio,
                            Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True exactly for the ten listed IDs.
                            return supportedRadios.Contains(selectedRadio);
                        });

            // Membership only over a list that names ID_XL200_Radio_OLD twice. Contains tests
            // presence alone, so the repeat and the order of entries do not change any result.
            AddRailItem(ViewModelEnum.MandownOptions,
                        new[]
                        {
                            Radios.ID_XG25_SCAN_Radio,
                            Radios.ID_XG25_SYS_Radio,
                            Radios.ID_XG15_SYS_Radio,
                            Radios.ID_XG75_SCAN_Radio,
                            Radios.ID_XG75_SYS_Radio,
                            Radios.ID_XG75PE_SCAN_Radio,
                            Radios.ID_XG75PE_SYS_Radio,
                            Radios.ID_XL200_Radio_OLD,
                            Radios.ID_XL200_Radio,
                            Radios.ID_XL200_Radio_OLD,
                            Radios.ID_XL200P_NoRFDSP_Radio,
                            Radios.ID_RADIO02_Radio,       // Require control head with BT on ILC VP in User Interface section
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True exactly for the radios named in the array.
                            return supportedRadios.Contains(selectedRadio);
                        });


            // Only IsXLMobile decides; portable XL radios and all XG radios get false unless that
            // check accepts them.
            AddRailItem(ViewModelEnum.MobileNewScrProgrammableButtons,
                        new Radios[0],
            delegate (Radios selectedRadio, Radios[] supportedRadios)
                    {
                        return CommonFunctionalities.IsXLMobile(selectedRadio);
                    });

            // Registered with the XL-or-listed predicate but an empty array. Contains on an empty
            // array is always false, so the result is the same as IsXLType alone.
            AddRailItem(ViewModelEnum.NetworkConfiguration,
                        new Radios[0],
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });

            // Single-entry membership list: true only for ID_XG75M_Radio.
            AddRailItem(ViewModelEnum.NetworkOptions,
                        new[]
                        {
                            Radios.ID_XG75M_Radio
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Membership in the one-entry array is the whole rule.
                            return supportedRadios.Contains(selectedRadio);
                        });

            // Membership only over three mobile IDs; XL radios get false.
            AddRailItem(ViewModelEnum.P25VROptions,
                        new[]
                        {
                            Radios.ID_XG75M_Radio,          // Also includes XG-75PEM
                            Radios.ID_XG100M_CH100_Radio,
                            Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True exactly for the three listed IDs.
                            return supportedRadios.Contains(selectedRadio);
                        });

            // Membership only over the seven XG portable IDs also used by the two portable entries
            // that follow.
            AddRailItem(ViewModelEnum.PortableRadioKeyPads,
                        new[]
                        {
                            Radios.ID_XG25_SCAN_Radio,
                            Radios.ID_XG25_SYS_Radio,
                            Radios.ID_XG15_SYS_Radio,
                            Radios.ID_XG75_SCAN_Radio,
                            Radios.ID_XG75_SYS_Radio,
                            Radios.ID_XG75PE_SCAN_Radio,
                            Radios.ID_XG75PE_SYS_Radio
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True exactly for the seven listed IDs.
                            return supportedRadios.Contains(selectedRadio);
                        });

            // Same seven portable IDs as PortableRadioKeyPads.
            AddRailItem(ViewModelEnum.PortableRadioOptions,
                        new[]
                        {
                            Radios.ID_XG25_SCAN_Radio,
                            Radios.ID_XG25_SYS_Radio,
                            Radios.ID_XG15_SYS_Radio,
                            Radios.ID_XG75_SCAN_Radio,
                            Radios.ID_XG75_SYS_Radio,
                            Radios.ID_XG75PE_SCAN_Radio,
                            Radios.ID_XG75PE_SYS_Radio
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True exactly for the seven listed IDs.
                            return supportedRadios.Contains(selectedRadio);
                        });

            // Same seven portable IDs as the two entries above.
            AddRailItem(ViewModelEnum.PortableRadioKnobOptions,
                        new[]
                        {
                            Radios.ID_XG25_SCAN_Radio,
                            Radios.ID_XG25_SYS_Radio,
                            Radios.ID_XG15_SYS_Radio,
                            Radios.ID_XG75_SCAN_Radio,
                            Radios.ID_XG75_SYS_Radio,
                            Radios.ID_XG75PE_SCAN_Radio,
                            Radios.ID_XG75PE_SYS_Radio
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True exactly for the seven listed IDs.
                            return supportedRadios.Contains(selectedRadio);
                        });

            // Portable XL check alone; the empty array is ignored.
            AddRailItem(ViewModelEnum.EclipseProgrammableButtonOptions,
                        new Radios[0],
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            return CommonFunctionalities.IsXLPortable(selectedRadio);
                        });

            // XL family check alone; the empty array is ignored.
            AddRailItem(ViewModelEnum.CustomProgrammableMenu,
                        new Radios[0],
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            return CommonFunctionalities.IsXLType(selectedRadio);
                        });

            // Single-entry membership list naming ID_XG100P_Radio, a radio ID not used by any
            // other entry in this constructor.
            AddRailItem(ViewModelEnum.ProgrammableOptions,
                        new[]
                        {
                            Radios.ID_XG100P_Radio
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True only when ID_XG100P_Radio is selected.
                            return supportedRadios.Contains(selectedRadio);
                        });

            // XL family check alone; the empty array is ignored.
            AddRailItem(ViewModelEnum.ProgrammableStatusIcons,
                        new Radios[0],
            delegate (Radios selectedRadio, Radios[] supportedRadios)
                    {
                        return CommonFunctionalities.IsXLType(selectedRadio);
                    });

            // XL family check alone; the empty array is ignored.
            AddRailItem(ViewModelEnum.EmergencyCheckInTimer,
                        new Radios[0],
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            return CommonFunctionalities.IsXLType(selectedRadio);
                        });

            // Membership only over eleven XG portable and mobile IDs; XL radios get false.
            AddRailItem(ViewModelEnum.ProgrammablePhoneCallOptions,
                        new[]
                        {
                            Radios.ID_XG25M_Radio,
                            Radios.ID_XG25_SCAN_Radio,
                            Radios.ID_XG25_SYS_Radio,
                            Radios.ID_XG15_SYS_Radio,
                            Radios.ID_XG75_SCAN_Radio,
                            Radios.ID_XG75_SYS_Radio,
                            Radios.ID_XG75M_Radio,
                            Radios.ID_XG75PE_SCAN_Radio,
                            Radios.ID_XG75PE_SYS_Radio,
                            Radios.ID_XG100M_CH721_Radio,
                            Radios.ID_XG100M_CH100_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True exactly for the eleven listed IDs.
                            return supportedRadios.Contains(selectedRadio);
                        });
            // Portable XL check alone; the empty array is ignored.
            AddRailItem(ViewModelEnum.ProgrammableSwitchesOptions,
                        new Radios[0],
            delegate (Radios selectedRadio, Radios[] supportedRadios)
                    {
                        return CommonFunctionalities.IsXLPortable(selectedRadio);
                    });
            // Membership only over ten XG IDs, the same set as the MACRO keys and programmable
            // menus entries.
            AddRailItem(ViewModelEnum.ProgrammableIndividualCallOptions,
                        new[]
                        {
                            Radios.ID_XG25M_Radio,
                            Radios.ID_XG25_SCAN_Radio,
                            Radios.ID_XG25_SYS_Radio,
                            Radios.ID_XG15_SYS_Radio,
                            Radios.ID_XG75_SCAN_Radio,
                            Radios.ID_XG75_SYS_Radio,
                            Radios.ID_XG75M_Radio,
                            Radios.ID_XG75PE_SCAN_Radio,
                            Radios.ID_XG75PE_SYS_Radio,
                            Radios.ID_XG100M_CH721_Radio
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True exactly for the ten listed IDs.
                            return supportedRadios.Contains(selectedRadio);
                        });
            // Same ten XG IDs and membership-only rule as the individual call entry above.
            AddRailItem(ViewModelEnum.ProgrammableMenusOptions,
                        new[]
                        {
                            Radios.ID_XG25M_Radio,
                            Radios.ID_XG25_SCAN_Radio,
                            Radios.ID_XG25_SYS_Radio,
                            Radios.ID_XG15_SYS_Radio,
                            Radios.ID_XG75_SCAN_Radio,
                            Radios.ID_XG75_SYS_Radio,
                            Radios.ID_XG75M_Radio,
                            Radios.ID_XG75PE_SCAN_Radio,
                            Radios.ID_XG75PE_SYS_Radio,
                            Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True exactly for the ten listed IDs.
                            return supportedRadios.Contains(selectedRadio);
                        });

            // XL family check alone; the empty array is ignored.
            AddRailItem(ViewModelEnum.RouterConfigOptions,
                        new Radios[0],
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            return CommonFunctionalities.IsXLType(selectedRadio);
                        });
            // XL family check alone; the empty array is ignored.
            AddRailItem(ViewModelEnum.SelfCheckOptions,
                        new Radios[0],
            delegate (Radios selectedRadio, Radios[] supportedRadios)
                    {
                        return CommonFunctionalities.IsXLType(selectedRadio);
                    });

            // Membership only over three mobile IDs, the same set as P25VROptions.
            AddRailItem(ViewModelEnum.SirenAndLightsOptions,
                        new[]
                        {
                            Radios.ID_XG75M_Radio, // Also for XG-75PEM
                            Radios.ID_XG100M_CH721_Radio,
                            Radios.ID_XG100M_CH100_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True exactly for the three listed IDs.
                            return supportedRadios.Contains(selectedRadio);
                        });

            // Membership only, with XG and XL IDs named side by side. An XL radio is visible here
            // only if its own ID appears in the fifteen entries.
            AddRailItem(ViewModelEnum.StealthModeOptions,
                        new[]
                        {
                            Radios.ID_XG25_SCAN_Radio,
                            Radios.ID_XG25_SYS_Radio,
                            Radios.ID_XG15_SYS_Radio,
                            Radios.ID_XG75_SCAN_Radio,
                            Radios.ID_XG75_SYS_Radio,
                            Radios.ID_XG75PE_SCAN_Radio,
                            Radios.ID_XG75PE_SYS_Radio,
                            Radios.ID_XG25M_Radio,
                            Radios.ID_XG75M_Radio,
                            Radios.ID_XL200_Radio_OLD,
                            Radios.ID_XL200_Radio,
                            Radios.ID_RADIO02_Radio,
                            Radios.ID_XL200M_Radio,
                            Radios.ID_XL200P_NoRFDSP_Radio,
                            Radios.ID_XL200M_NoRFDSP_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True exactly for the listed IDs.
                            return supportedRadios.Contains(selectedRadio);
                        });

            // Membership only over the same ten XG IDs as the programmable menus entry.
            AddRailItem(ViewModelEnum.SystemGroupKeysOptions,
                        new[]
                        {
                            Radios.ID_XG25M_Radio,
                            Radios.ID_XG25_SCAN_Radio,
                            Radios.ID_XG25_SYS_Radio,
                            Radios.ID_XG15_SYS_Radio,
                            Radios.ID_XG75_SCAN_Radio,
                            Radios.ID_XG75_SYS_Radio,
                            Radios.ID_XG75M_Radio,
                            Radios.ID_XG75PE_SCAN_Radio,
                            Radios.ID_XG75PE_SYS_Radio,
                            Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True exactly for the ten listed IDs.
                            return supportedRadios.Contains(selectedRadio);
                        });
            // XL family check alone; the empty array is ignored.
            AddRailItem(ViewModelEnum.WLANConfigOptions,
                        new Radios[0],
             delegate (Radios selectedRadio, Radios[] supportedRadios)
                    {
                        return CommonFunctionalities.IsXLType(selectedRadio);
                    });
            // Gated by IsXLType rather than IsXLPortable; the empty array is ignored.
            AddRailItem(ViewModelEnum.XL200PortableOptions,
                        new Radios[0],
            delegate (Radios selectedRadio, Radios[] supportedRadios)
                    {
                        return CommonFunctionalities.IsXLType(selectedRadio);
                    });

            // Single-entry membership list: true only for ID_XG100M_CH100_Radio.
            AddRailItem(ViewModelEnum.UnityXG100MobileOptions,
                        new[]
                        {
                            Radios.ID_XG100M_CH100_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Membership in the one-entry array is the whole rule.
                            return supportedRadios.Contains(selectedRadio);
                        });

            // The empty-state site list shares its three IDs and XL-or-listed rule with the two
            // site-list entries after it.
            AddRailItem(ViewModelEnum.NoSiteList,
                        new[]
                        {
                            Radios.ID_XG75M_Radio,
                            Radios.ID_XG100M_CH100_Radio,
                            Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // True for XL-type radios or for the three listed mobile IDs.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });

            // Same three IDs and predicate as NoSiteList.
            AddRailItem(ViewModelEnum.SiteListOption,
                        new[]
                        {
                            Radios.ID_XG75M_Radio,
                            Radios.ID_XG100M_CH100_Radio,
                            Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Same XL-or-listed test as above.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });
            // Detail page for the site list, registered identically to the two entries above.
            AddRailItem(ViewModelEnum.SiteListDetailedPage,
                        new[]
                        {
                            Radios.ID_XG75M_Radio,
                            Radios.ID_XG100M_CH100_Radio,
                            Radios.ID_XG100M_CH721_Radio,
                        },
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            // Same XL-or-listed test as above.
                            return CommonFunctionalities.IsXLType(selectedRadio) ||
                                   supportedRadios.Contains(selectedRadio);
                        });

            // XL family check alone; the empty array is ignored.
            AddRailItem(ViewModelEnum.UserAliasList,
                        new Radios[0],
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            return CommonFunctionalities.IsXLType(selectedRadio);
                        });
            // Same XL-only rule as the alias list.
            AddRailItem(ViewModelEnum.UserAliasListDetailedPage,
                        new Radios[0],
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            return CommonFunctionalities.IsXLType(selectedRadio);
                        });

            // The empty-state alias view uses the same XL-only rule, so all three alias views
            // appear together.
            AddRailItem(ViewModelEnum.NoUserAliasList,
                        new Radios[0],
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            return CommonFunctionalities.IsXLType(selectedRadio);
                        });

            // The only negated rule: visible for every radio that IsUnityMobile rejects, XG and XL
            // alike, and hidden only for radios it accepts.
            AddRailItem(ViewModelEnum.ToneEncode,
                        new Radios[0],
            delegate (Radios selectedRadio, Radios[] supportedRadios)
                    {
                        return !CommonFunctionalities.IsUnityMobile(selectedRadio);
                    });

            // XL family check alone; the empty array is ignored.
            AddRailItem(ViewModelEnum.VideoSettingOptions,
                        new Radios[0],
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            return CommonFunctionalities.IsXLType(selectedRadio);
                        });
            // Only IsXLMobile decides; the empty array is ignored.
            AddRailItem(ViewModelEnum.VRMobileOptions,
                        new Radios[0],
             delegate (Radios selectedRadio, Radios[] supportedRadios)
                    {
                        return CommonFunctionalities.IsXLMobile(selectedRadio);
                    });
            // The only entry gated by IsXGType, so XL radios are visible here only if that check
            // accepts them.
            AddRailItem(ViewModelEnum.ZoneGroupKeysOptions,
                        new Radios[0],
                        delegate (Radios selectedRadio, Radios[] supportedRadios)
                        {
                            return CommonFunctionalities.IsXGType(selectedRadio);
                        });
        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// Shared entry point for callers. The first read runs the constructor through the Lazy
        /// factory, which fills the rule dictionary, and every later read returns that same object.
        /// </summary>
        public static PersonalityRailItems Instance
        {
            // With Lazy's default thread-safety mode, concurrent first reads still run the factory
            // once, so the constructor's Add calls never race with each other.
            get { return _instance.Value; }
        }

        /// <summary>
        /// Answers whether the rail item for a view model should be visible, given the current
        /// SelectedRadioType. There are three outcomes: an unregistered key gives true, a
        /// registered key with no radio selected gives true, and otherwise the entry's IsVisible
        /// gives the result.
        /// </summary>
        public bool this[ViewModelEnum persRailEnumType]
        {
            get
            {
                // The null initial value is overwritten by the out parameter of TryGetValue on
                // both paths, so it is never what gets used.
                PersonalityRailItem personalityRailItem = null;

                // A single lookup both tests for the key and fetches the entry. Every indexer call
                // runs on an instance, so the constructor has already filled the static dictionary
                // by this point.
                if (_railItems.TryGetValue(persRailEnumType, out personalityRailItem) == false)
                {
                    ///
                    /// Any of the Rail items that we are NOT interested in.
                    /// Thus set the flag to be true so that those rail items 
                    /// always shows up.
                    /// 
                    return true;
                }
                else
                {
                    // Enum values compare by their underlying numbers, so ID_None and any value
                    // below it count as no radio selected. For example, with SelectedRadioType
                    // equal to ID_None, ZoneGroupKeysOptions reads true even though it is
                    // registered.
                    if (SelectedRadioType <= Radios.ID_None)
                    {
                        // Shows every registered item while no radio model is chosen, instead of
                        // running any predicate.
                        return true;
                    }

                    // Hands the selected radio to the entry built from the array and predicate
                    // given to AddRailItem for this key.
                    return personalityRailItem.IsVisible(SelectedRadioType);
                }
            }
        }

        /// <summary>
        /// The radio model that all indexer reads on this instance judge against. Because callers
        /// share Instance, setting it changes the answers every other caller gets, and no locking
        /// guards it. Its starting value is the enum's zero value.
        /// </summary>
        public Radios SelectedRadioType
        {
            get;
            set;
        }
        #endregion Properties

        #region Private Methods

        /// <summary>
        /// Wraps the supported-radio array and predicate in a PersonalityRailItem and files it
        /// under the view model key. Dictionary.Add throws ArgumentException if the key is already
        /// present, so each ViewModelEnum value can be registered only once.
        /// </summary>
        private void AddRailItem(ViewModelEnum viewModelEnum, Radios[] supportedRadios, 
                                 Func<Radios, Radios[], bool> visibilityDelgate)
        {
            // The array and delegate are stored as passed; the constructor creates a fresh array
            // literal for each call.
            _railItems.Add(viewModelEnum, new PersonalityRailItem(supportedRadios, visibilityDelgate));
        }

        #endregion Private Methods

        #region Private Members

        /// <summary>
        /// Static, yet filled by the instance constructor. Static initializers run in textual
        /// order, so this dictionary exists before _instance, and the Lazy factory in any case runs
        /// only on first use of Instance.
        /// </summary>
        private static Dictionary<ViewModelEnum, PersonalityRailItem> _railItems = new Dictionary<ViewModelEnum, PersonalityRailItem>();
        /// <summary>
        /// The factory calls the public constructor. Creating any other instance through that
        /// constructor would hit the duplicate-key rule in AddRailItem, because this dictionary
        /// already holds every key.
        /// </summary>
        private static Lazy<PersonalityRailItems> _instance = new Lazy<PersonalityRailItems>(() => { return new PersonalityRailItems(); });
        #endregion Private Members
    }
}
