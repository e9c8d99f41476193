/*
 * Holds the programmable menu settings for a radio as three parallel menu trees, one each for the
 * full, custom and restricted sets, plus a privilege level string and a top-level-menu flag.
 * LoadMenuItems or CreateBaseMenu fills all three trees in one pass, from the bottom up. Leaf
 * items go into shared buffer collections, a parent then takes the current buffer as its SubMenu,
 * and the buffer is swapped for a new one before the next group starts. The three tree setters
 * patch an assigned tree in place, inserting entries that are missing at fixed positions.
 * AssignReferenceOnID then walks every tree and attaches each item to this model.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using RPM2_Utilities;
using Jalvelin.PersonalityComparer.ModelComparer;


namespace RPM2_Model
{
    /// <summary>
    /// This class is used to hold the configuration data for customprogrammable Menus.
    /// </summary>
    public class CustomProgrammableMenuModel : OptionsBase
    {
        /// <summary>
        /// Sets the element label and option type, then applies the defaults. The three menu trees
        /// are not built here, so their backing fields stay null until a builder runs or a setter
        /// assigns them; until then the getters hand out empty collections. SetDefaultValues is an
        /// override, so this call runs this class's version, which calls the base version first.
        /// </summary>
        public CustomProgrammableMenuModel()
        {
            this.ElementName = "Programmable Menu Options for XL Radios";
            this.OptionType = ViewModelEnum.ProgrammableMenu;
            this.SetDefaultValues();
        }

        /// <summary>
        /// Position in the second entry of the Call branch (index 1 of the fifth top-level item)
        /// where all three setters expect XmitTone. In the LoadMenuItems layout that list is
        /// HookSwitch, HandsFreeMute, PagingAssignedSpk, HandsFreeMuteIndication,
        /// PagingAssignedSpkIndication, TelephoneMute, TelephoneMuteIndication, XmitToneSend,
        /// XmitTone, ToneSquelchOverride. Counting from zero, XmitTone sits at 8. No code shown
        /// assigns this field again, so every check reads 8.
        /// </summary>
        private int topOrientIndex = 8;

        /// <summary>
        /// Backing store for PrivLevel. It has no initializer, so it is null until
        /// SetDefaultValues, called from the constructor, writes "Full". The DefaultValue attribute
        /// below only records that same value as metadata and does not assign it.
        /// </summary>
        private string _privLevel;
        /// <summary>
        /// First compared property. The string is stored exactly as given; nothing in this class
        /// checks it against the three tree names or picks a tree based on it.
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("User Privilege Level ", 1, false, "", "", false)]
        [DefaultValue("Full")]
        public string PrivLevel
        {
            get { return _privLevel; }

            set { _privLevel = value; }
        }

        /// <summary>
        /// Backing store for PortableMenuCompatability. A bool field starts false, SetDefaultValues
        /// writes false again, and that agrees with the DefaultValue attribute below.
        /// </summary>
        private bool _PortableMenuCompatability;
        /// <summary>
        /// Second compared property. The Field attribute ties it to the XLTablet entry of
        /// ErrorHandlingForRadios; this class reads neither attribute itself.
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Enable Top Level Menu ", 2, false, "", "", false)]
        [DefaultValue(false)]
        [Field(FieldName = "PortableMenuCompatability", SupportedRadios = ErrorHandlingForRadios.XLTablet)]
        public bool PortableMenuCompatability
        {
            get { return _PortableMenuCompatability; }

            set { _PortableMenuCompatability = value; }
        }

        /// <summary>
        /// Root list of the full tree. Both builders fill it with six top-level items in the order
        /// View, Setup, Functions, Other, Call, Help. The setter below relies on exactly those
        /// positions: 0 is View, 1 is Setup, 2 is Functions, 3 is Other and 4 is Call.
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _fullMainMenuItem;
        /// <summary>
        /// Third compared property. Unlike the two scalar properties, it passes "MenuItemName" as
        /// the fifth argument, the same value the custom and restricted lists pass.
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Full Menu Item", 3, false, "", "MenuItemName", false)]
        public ObservableCollection<ChildDataElementModel> FullMainMenuItem
        {
            // Creates the list on first read, so callers never see null. AssignReferenceOnID
            // relies on this when it runs before any builder or setter, and then simply iterates
            // an empty list.
            get
            {
                if (_fullMainMenuItem == null)
                {
                    _fullMainMenuItem = new ObservableCollection<ChildDataElementModel>();
                }

                return _fullMainMenuItem;
            }

            // The setter stores the caller's collection itself, not a copy, and then patches that
            // collection and its items' SubMenu lists in place, by position. Each step checks for
            // its entry first, so assigning a tree already shaped like the LoadMenuItems output
            // changes nothing. Every entry this setter inserts gets Display "True".
            // Collection-change notifications fire for each insert, since the lists are
            // ObservableCollections.
            set
            {
                // A null or empty assignment is ignored rather than stored, so the previous list,
                // or the lazily created empty one, stays in place. A tree therefore cannot be
                // cleared by assigning an empty collection.
                if (value != null && value.Count > 0)
                {
                    _fullMainMenuItem = value;

                    if (_fullMainMenuItem != null)
                    {
                        // The Call-related steps read index 4 and also indices 1 and 3, so they
                        // run only when at least five top-level items exist. The View and
                        // Functions steps further down run for any non-empty list.
                        if (_fullMainMenuItem.Count > 4)
                        {
                            // Index 4 is Call and index 3 is Other in both builders. The next line
                            // reads callSubMenu.SubMenu[0], so the fifth item must be a
                            // CustomProgrammableMenuItemModel whose SubMenu holds at least one
                            // entry.
                            var callSubMenu = _fullMainMenuItem[4] as CustomProgrammableMenuItemModel;
                            // This is CallSetup in both builder layouts. Its children gain
                            // XmitToneEnDis and MicGainAdj further down.
                            var callSetupSubMenu = callSubMenu.SubMenu[0] as CustomProgrammableMenuItemModel;
                            var otherSubMenu = _fullMainMenuItem[3] as CustomProgrammableMenuItemModel;
                            // Runs only for an Other item with exactly four children, as
                            // CreateBaseMenu builds it: Tones, Alerts, Clear, Reset. The second
                            // Insert index counts the first insertion. After OptnSwitchOrigin goes
                            // in at 1, the list is Tones, OptnSwitchOrigin, Alerts, Clear, Reset.
                            // Inserting at 4 then places OptnSwitchFunc before Reset, which gives
                            // the six-entry order LoadMenuItems builds. Once the list has six
                            // entries, the count test stops this step from running again.
                            if (otherSubMenu != null && otherSubMenu.MenuItemName == CustomMenuItemName.Other && otherSubMenu.SubMenu.Count == 4)
                            {
                                otherSubMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.OptnSwitchOrigin, Display = "True", OPCode = CustomMenuItemOpCode.OptionSwitchOrigin });
                                otherSubMenu.SubMenu.Insert(4, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.OptnSwitchFunc, Display = "True", OPCode = CustomMenuItemOpCode.OptionSwitchFunction });
                            }

                            // Eleven Call entries is the length CreateBaseMenu gives the Call
                            // branch, from CallSetup through Registration. This block fills and
                            // extends that shape. Its own steps raise the count, so each later
                            // test in the block sees the new length.
                            if (callSubMenu != null && callSubMenu.SubMenu.Count == 11)
                            {
                                var callSetupQuickMenu = callSubMenu.SubMenu[1] as CustomProgrammableMenuItemModel;
                                // Fills the quick menu only when it is the CallSetupQuickMenu
                                // entry and has no children yet. It adds the ten entries in the
                                // same order LoadMenuItems uses, which puts XmitTone at index 8,
                                // where the topOrientIndex check further down looks for it.
                                if (callSetupQuickMenu != null && callSetupQuickMenu.MenuItemName == CustomMenuItemName.CallSetupQuickMenu && callSetupQuickMenu.SubMenu.Count == 0)
                                {
                                    callSetupQuickMenu.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.HookSwitch, Display = "True", OPCode = CustomMenuItemOpCode.HookSwitch });
                                    callSetupQuickMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.HandsFreeMute, Display = "True", OPCode = CustomMenuItemOpCode.HandsFreeMute });
                                    callSetupQuickMenu.SubMenu.Insert(2, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.PagingAssignedSpk, Display = "True", OPCode = CustomMenuItemOpCode.HandsFreePaging });
                                    callSetupQuickMenu.SubMenu.Insert(3, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.HandsFreeMuteIndication, Display = "True", OPCode = CustomMenuItemOpCode.HandsFreeMuteIndication });
                                    callSetupQuickMenu.SubMenu.Insert(4, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.PagingAssignedSpkIndication, Display = "True", OPCode = CustomMenuItemOpCode.HandsFreePagingIndication });
                                    callSetupQuickMenu.SubMenu.Insert(5, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.TelephoneMute, Display = "True", OPCode = CustomMenuItemOpCode.TelephoneMute });
                                    callSetupQuickMenu.SubMenu.Insert(6, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.TelephoneMuteIndication, Display = "True", OPCode = CustomMenuItemOpCode.TelephoneMuteIndication });
                                    callSetupQuickMenu.SubMenu.Insert(7, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.XmitToneSend, Display = "True", OPCode = CustomMenuItemOpCode.XmitToneSend });
                                    callSetupQuickMenu.SubMenu.Insert(8, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.XmitTone, Display = "True", OPCode = CustomMenuItemOpCode.XmitToneGenerate });
                                    callSetupQuickMenu.SubMenu.Insert(9, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.ToneSquelchOverride, Display = "True", OPCode = CustomMenuItemOpCode.ToneSquelchOverride });
                                }

                                // In the eleven-entry Call list, index 9 holds SetCurrentSystem.
                                // SsSct is therefore inserted at 9 with five children, and the
                                // entries after it shift up by one: SetCurrentSystem moves to 10
                                // and Registration to 11, for twelve entries in all. If index 9
                                // already holds SsSct, nothing happens.
                                var ssSCTSubMenu = callSubMenu.SubMenu[9] as CustomProgrammableMenuItemModel;
                                if (ssSCTSubMenu != null && ssSCTSubMenu.MenuItemName != CustomMenuItemName.SsSct)
                                {
                                    callSubMenu.SubMenu.Insert(9, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.SsSct, Display = "True", OPCode = CustomMenuItemOpCode.SingleServerSCT });
                                    // Re-reads index 9 so the children go to the new SsSct item.
                                    // Before this line the variable still points at the entry that
                                    // was shifted to index 10, and without it the five SCT
                                    // children would land under that entry.
                                    ssSCTSubMenu = callSubMenu.SubMenu[9] as CustomProgrammableMenuItemModel;
                                    ssSCTSubMenu.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.SctActive, Display = "True", OPCode = CustomMenuItemOpCode.SingleServerSCTConTest });
                                    ssSCTSubMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.SctStop, Display = "True", OPCode = CustomMenuItemOpCode.SingleServerSCTStopTest });
                                    ssSCTSubMenu.SubMenu.Insert(2, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.GoodVfState, Display = "True", OPCode = CustomMenuItemOpCode.SingleServerSCTGood });
                                    ssSCTSubMenu.SubMenu.Insert(3, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.BadVfState, Display = "True", OPCode = CustomMenuItemOpCode.SingleServerSCTBad });
                                    ssSCTSubMenu.SubMenu.Insert(4, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.VfUnknownState, Display = "True", OPCode = CustomMenuItemOpCode.SingleServerSCTVfUnk });
                                }

                                // Index 10 is read after the SsSct insertion, so it finds
                                // SetCurrentSystem at its shifted position. Its two system choices
                                // are added only while it has no children. LoadMenuItems gives it
                                // these same two children in this order.
                                var setCurrentSystem = callSubMenu.SubMenu[10] as CustomProgrammableMenuItemModel;
                                if (setCurrentSystem != null && setCurrentSystem.MenuItemName == CustomMenuItemName.SetCurrentSystem && setCurrentSystem.SubMenu.Count == 0)
                                {
                                    setCurrentSystem.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.SystemConvPri, Display = "True", OPCode = CustomMenuItemOpCode.PrimaryConv });
                                    setCurrentSystem.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.SystemConvAlt, Display = "True", OPCode = CustomMenuItemOpCode.AlternateConv });
                                }

                                // After SsSct goes in, the list has twelve entries, so
                                // BluetoothLteMenuItem is appended at index 12, its position in
                                // the LoadMenuItems layout. At any other count it is left out.
                                if (callSubMenu.SubMenu.Count == 12)
                                {
                                    callSubMenu.SubMenu.Insert(12, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.BluetoothLteMenuItem, Display = "True", OPCode = CustomMenuItemOpCode.BluetoothLteNetwork });
                                }
                            }

                            // CallSetup from CreateBaseMenu starts with PttId, so XmitToneEnDis is
                            // put in front, giving six entries. The list must hold at least one
                            // entry for the index read. The MicGainAdj step below depends on this
                            // step running first.
                            if (((CustomProgrammableMenuItemModel)callSetupSubMenu.SubMenu[0]).MenuItemName != CustomMenuItemName.XmitToneEnDis)
                            {
                                callSetupSubMenu.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.XmitToneEnDis, Display = "True", OPCode = CustomMenuItemOpCode.XmitToneEnDis });
                            }

                            // With XmitToneEnDis in front, a five-entry CallSetup list now has six
                            // entries, so MicGainAdj is appended at 6. The result matches the
                            // seven-entry order LoadMenuItems builds: XmitToneEnDis, PttId,
                            // RxTone, TxTone, CallAlert, AutoAnswer, MicGainAdj.
                            if (callSetupSubMenu != null && callSetupSubMenu.SubMenu.Count == 6)
                            {
                                callSetupSubMenu.SubMenu.Insert(6, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.MicGainAdj, Display = "True", OPCode = CustomMenuItemOpCode.MicGainAdj });
                            }

                            // Index 1 is Setup in both builders. CreateBaseMenu gives it KeyLock,
                            // DisplaySettings, Language and Units. At exactly four entries,
                            // KeyDefaults is appended as the fifth, where LoadMenuItems places it.
                            var selectConvSystemSubMenu = _fullMainMenuItem[1] as CustomProgrammableMenuItemModel;
                            if (selectConvSystemSubMenu != null && selectConvSystemSubMenu.SubMenu.Count == 4)
                            {
                                //add key defaults option
                                selectConvSystemSubMenu.SubMenu.Insert(4, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.KeyDefaults, Display = "True", OPCode = CustomMenuItemOpCode.KeyDefaults });
                            }

                            // Index 2 of Call is TransparentDataSubMenu, and the list must start
                            // with at least two entries. CreateBaseMenu gives it TxtPortEnable and
                            // TxtPortSettings. The four checks run in order, and each insertion
                            // pushes TxtPortSettings one step to the right, so with that two-entry
                            // start every later index read stays in range. After all four steps
                            // the list is TxtPortEnable, the primary, secondary, tertiary and
                            // quaternary ports, then TxtPortSettings.
                            var transparentDataMenu = callSubMenu.SubMenu[2] as CustomProgrammableMenuItemModel;
                            if (((CustomProgrammableMenuItemModel)transparentDataMenu.SubMenu[1]).MenuItemName != CustomMenuItemName.TxtPrimaryPort)
                            {
                                transparentDataMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.TxtPrimaryPort, Display = "True", OPCode = CustomMenuItemOpCode.SelectPrimaryPort });
                            }

                            if (((CustomProgrammableMenuItemModel)transparentDataMenu.SubMenu[2]).MenuItemName != CustomMenuItemName.TxtSecondaryPort)
                            {
                                transparentDataMenu.SubMenu.Insert(2, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.TxtSecondaryPort, Display = "True", OPCode = CustomMenuItemOpCode.SelectSecondaryPort });
                            }

                            if (((CustomProgrammableMenuItemModel)transparentDataMenu.SubMenu[3]).MenuItemName != CustomMenuItemName.TxtTertiaryPort)
                            {
                                transparentDataMenu.SubMenu.Insert(3, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.TxtTertiaryPort, Display = "True", OPCode = CustomMenuItemOpCode.SelectTertiaryPort });
                            }

                            if (((CustomProgrammableMenuItemModel)transparentDataMenu.SubMenu[4]).MenuItemName != CustomMenuItemName.TxtQuaternaryPort)
                            {
                                transparentDataMenu.SubMenu.Insert(4, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.TxtQuaternaryPort, Display = "True", OPCode = CustomMenuItemOpCode.SelectQuaternaryPort });
                            }

                            // Index 6 is OmuServiceUses, which both builders give seven children.
                            // A list of exactly eight entries is cut back toward seven by passing
                            // its eighth entry to Remove. Lists of other lengths are left alone.
                            var oMUServiceUses = callSubMenu.SubMenu[6] as CustomProgrammableMenuItemModel;
                            if (oMUServiceUses.SubMenu.Count == 8)
                            {
                                oMUServiceUses.SubMenu.Remove(oMUServiceUses.SubMenu[7]);
                            }

                            // Runs on the thirteen entries left after SsSct and
                            // BluetoothLteMenuItem went in. IJOnOff is appended at 13 and then
                            // re-read from index 13, so its four message children attach to the
                            // new item.
                            if (callSubMenu.SubMenu.Count == 13)
                            {
                                callSubMenu.SubMenu.Insert(13, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJOnOff, Display = "True", OPCode = CustomMenuItemOpCode.IJ });
                                var ijsubMenu = callSubMenu.SubMenu[13] as CustomProgrammableMenuItemModel;
                                ijsubMenu.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessageSnd, Display = "True", OPCode = CustomMenuItemOpCode.IJMessageSnd });
                                ijsubMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessageAbo, Display = "True", OPCode = CustomMenuItemOpCode.IJMessageAbo });
                                ijsubMenu.SubMenu.Insert(2, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessagePlayBack, Display = "True", OPCode = CustomMenuItemOpCode.IJMessagePlayBack });
                                ijsubMenu.SubMenu.Insert(3, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessageStopPlayback, Display = "True", OPCode = CustomMenuItemOpCode.IJMessageStopPlayback });
                            }

                            // The IJOnOff step leaves fourteen entries, so LBJOption is appended
                            // at 14, completing the fifteen-entry Call layout of LoadMenuItems.
                            // Traced from eleven entries: SsSct makes 12, BluetoothLteMenuItem 13,
                            // IJOnOff 14 and LBJOption 15.
                            if (callSubMenu.SubMenu.Count == 14)
                            {
                                callSubMenu.SubMenu.Insert(14, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.LBJOption, Display = "True", OPCode = CustomMenuItemOpCode.LBJOption });
                            }

                            // Reads the second Call entry, which is CallSetupQuickMenu in both
                            // layouts. The count test makes sure index topOrientIndex (8) exists
                            // before it is read. Example: a nine-entry quick menu without XmitTone
                            // has ToneSquelchOverride at 8, so XmitTone is inserted there and
                            // ToneSquelchOverride moves to 9. Lists of eight entries or fewer are
                            // left alone.
                            var afcNAC = callSubMenu.SubMenu[1] as CustomProgrammableMenuItemModel;
                            if (afcNAC.SubMenu.Count >= topOrientIndex + 1 && ((CustomProgrammableMenuItemModel)afcNAC.SubMenu[topOrientIndex]).MenuItemName != CustomMenuItemName.XmitTone)
                            {
                                afcNAC.SubMenu.Insert(topOrientIndex, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.XmitTone, Display = "True", OPCode = CustomMenuItemOpCode.XmitToneGenerate });
                            }
                        }

                        // This block runs for any non-empty list, but it reads indices 0 and 2, so
                        // the list needs at least three items. View also needs at least eight
                        // children for the index 7 read, and Functions at least two.
                        if (_fullMainMenuItem.Any())
                        {
                            // View is index 0. CreateBaseMenu gives it nine entries: Volume,
                            // Squelch, Power, Backlight, Contrast, DisplayInfo, MicGain,
                            // Temperature, BatteryStatus. The steps below turn that into the
                            // twelve-entry LoadMenuItems order. Their order matters, because each
                            // index assumes the insertions before it.
                            var viewSubMenu = _fullMainMenuItem[0] as CustomProgrammableMenuItemModel;
                            // Contrast at index 4 means Dimmer is missing. Dimmer goes in at 4
                            // with one child, DimmerOverride, and Contrast, DisplayInfo, MicGain
                            // and the rest shift right by one, moving MicGain from 6 to 7.
                            if (((CustomProgrammableMenuItemModel)viewSubMenu.SubMenu[4]).MenuItemName != CustomMenuItemName.Dimmer)
                            {
                                viewSubMenu.SubMenu.Insert(4, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.Dimmer, Display = "True", OPCode = CustomMenuItemOpCode.Dimmer });
                                var dimmerSubMenu = viewSubMenu.SubMenu[4] as CustomProgrammableMenuItemModel;
                                dimmerSubMenu.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.DimmerOverride, Display = "True", OPCode = CustomMenuItemOpCode.DimmerOverride });
                            }

                            // Checked after the Dimmer insertion, so in the nine-entry View,
                            // MicGain is found at 7 and nothing is added. If the Dimmer step were
                            // moved below this one, index 7 would hold Temperature and a second
                            // MicGain would be inserted.
                            if (((CustomProgrammableMenuItemModel)viewSubMenu.SubMenu[7]).MenuItemName != CustomMenuItemName.MicGain)
                            {
                                viewSubMenu.SubMenu.Insert(7, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.MicGain, Display = "True", OPCode = CustomMenuItemOpCode.MicGain });
                            }

                            // Functions is index 2. CreateBaseMenu gives it eight entries starting
                            // with Monitor and Talkaround. Talkaround at index 1 means Scan is
                            // missing, so Scan is inserted at 1 and the list grows to nine.
                            var functionsSubMenu = _fullMainMenuItem[2] as CustomProgrammableMenuItemModel;
                            if (functionsSubMenu != null && ((CustomProgrammableMenuItemModel)functionsSubMenu.SubMenu[1]).MenuItemName != CustomMenuItemName.Scan)
                            {
                                functionsSubMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.Scan, Display = "True", OPCode = CustomMenuItemOpCode.Scan });
                            }

                            // The Count <= 9 test is evaluated first, so index 9 is read only when
                            // it exists. A nine-entry list gets Crypto appended at 9, and a longer
                            // list gets Crypto inserted at 9 whenever another entry sits there.
                            // Insert accepts indices only up to Count, so a list with fewer than
                            // nine entries throws here.
                            if (functionsSubMenu != null && (functionsSubMenu.SubMenu.Count <= 9 || ((CustomProgrammableMenuItemModel)functionsSubMenu.SubMenu[9]).MenuItemName != CustomMenuItemName.Crypto))
                            {
                                functionsSubMenu.SubMenu.Insert(9, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.Crypto, Display = "True", OPCode = CustomMenuItemOpCode.Crypto });
                            }

                            // With Crypto in place, the list has ten entries and FirstMessage is
                            // appended at 10. That gives Monitor, Scan, Talkaround, Priority,
                            // Nuisance, Emergency, DirectMode, Location, Clock, Crypto,
                            // FirstMessage. Insert at 10 needs at least ten entries and the test
                            // allows at most ten, so in effect this runs only at exactly ten.
                            if (functionsSubMenu != null && functionsSubMenu.SubMenu.Count <= 10)
                            {
                                functionsSubMenu.SubMenu.Insert(10, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.FirstMessage, Display = "True", OPCode = CustomMenuItemOpCode.FirstMessage });
                            }

                            // After the Dimmer step, View has ten entries with BatteryStatus at 9,
                            // so ServiceShortcutsAVGain is appended at 10. The index 9 read needs
                            // at least ten entries and the count test allows at most ten, so this
                            // step applies only at exactly ten.
                            if (viewSubMenu.SubMenu.Count <= 10 && ((CustomProgrammableMenuItemModel)viewSubMenu.SubMenu[9]).MenuItemName != CustomMenuItemName.ServiceShortcutsAVGain)
                            {
                                viewSubMenu.SubMenu.Insert(10, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.ServiceShortcutsAVGain, Display = "True", OPCode = CustomMenuItemOpCode.ServiceShortcutsAVGain });
                            }

                            // The same pattern one step later: at exactly eleven entries, with
                            // ServiceShortcutsAVGain at 10, ShowTone is appended at 11. That
                            // completes the twelve-entry View order of LoadMenuItems.
                            if (viewSubMenu.SubMenu.Count <= 11 && ((CustomProgrammableMenuItemModel)viewSubMenu.SubMenu[10]).MenuItemName != CustomMenuItemName.ShowTone)
                            {
                                viewSubMenu.SubMenu.Insert(11, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.ShowTone, Display = "True", OPCode = CustomMenuItemOpCode.ShowTone });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Root list of the custom tree. It has the same six top-level positions and the same lazy
        /// getter as the full tree, but its setter picks different Display values for several
        /// inserted entries.
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _customMainMenuItem;
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Custom Menu Item", 4, false, "", "MenuItemName", false)]
        public ObservableCollection<ChildDataElementModel> CustomMainMenuItem
        {
            get
            {
                if (_customMainMenuItem == null)
                {
                    _customMainMenuItem = new ObservableCollection<ChildDataElementModel>();
                }

                return _customMainMenuItem;
            }

            // Same positional patching as the full tree setter, with the same order, counts and
            // null-or-empty guard. There are two differences. XmitToneEnDis, MicGainAdj, Scan and
            // ServiceShortcutsAVGain are inserted with Display "False". The Display of IJOnOff and
            // of the inserted XmitTone quick-menu entry is copied from values already in the tree.
            set
            {
                if (value != null && value.Count > 0)
                {
                    _customMainMenuItem = value;

                    if (_customMainMenuItem != null)
                    {
                        if (_customMainMenuItem.Count > 4)
                        {
                            var callSubMenu = _customMainMenuItem[4] as CustomProgrammableMenuItemModel;
                            var callSetupSubMenu = callSubMenu.SubMenu[0] as CustomProgrammableMenuItemModel;
                            var otherSubMenu = _customMainMenuItem[3] as CustomProgrammableMenuItemModel;
                            // The Other step is identical to the full tree's: at four children,
                            // OptnSwitchOrigin goes in at 1 and OptnSwitchFunc at 4, both with
                            // Display "True".
                            if (otherSubMenu != null && otherSubMenu.MenuItemName == CustomMenuItemName.Other && otherSubMenu.SubMenu.Count == 4)
                            {
                                otherSubMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.OptnSwitchOrigin, Display = "True", OPCode = CustomMenuItemOpCode.OptionSwitchOrigin });
                                otherSubMenu.SubMenu.Insert(4, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.OptnSwitchFunc, Display = "True", OPCode = CustomMenuItemOpCode.OptionSwitchFunction });
                            }

                            // The eleven-entry Call block matches the full tree's exactly, with
                            // Display "True" for each added entry. When SsSct was missing, the
                            // list leaves this block with thirteen entries and SetCurrentSystem
                            // holds its two choices.
                            if (callSubMenu != null && callSubMenu.SubMenu.Count == 11)
                            {
                                var callSetupQuickMenu = callSubMenu.SubMenu[1] as CustomProgrammableMenuItemModel;
                                if (callSetupQuickMenu != null && callSetupQuickMenu.MenuItemName == CustomMenuItemName.CallSetupQuickMenu && callSetupQuickMenu.SubMenu.Count == 0)
                                {
                                    callSetupQuickMenu.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.HookSwitch, Display = "True", OPCode = CustomMenuItemOpCode.HookSwitch });
                                    callSetupQuickMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.HandsFreeMute, Display = "True", OPCode = CustomMenuItemOpCode.HandsFreeMute });
                                    callSetupQuickMenu.SubMenu.Insert(2, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.PagingAssignedSpk, Display = "True", OPCode = CustomMenuItemOpCode.HandsFreePaging });
                                    callSetupQuickMenu.SubMenu.Insert(3, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.HandsFreeMuteIndication, Display = "True", OPCode = CustomMenuItemOpCode.HandsFreeMuteIndication });
                                    callSetupQuickMenu.SubMenu.Insert(4, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.PagingAssignedSpkIndication, Display = "True", OPCode = CustomMenuItemOpCode.HandsFreePagingIndication });
                                    callSetupQuickMenu.SubMenu.Insert(5, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.TelephoneMute, Display = "True", OPCode = CustomMenuItemOpCode.TelephoneMute });
                                    callSetupQuickMenu.SubMenu.Insert(6, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.TelephoneMuteIndication, Display = "True", OPCode = CustomMenuItemOpCode.TelephoneMuteIndication });
                                    callSetupQuickMenu.SubMenu.Insert(7, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.XmitToneSend, Display = "True", OPCode = CustomMenuItemOpCode.XmitToneSend });
                                    callSetupQuickMenu.SubMenu.Insert(8, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.XmitTone, Display = "True", OPCode = CustomMenuItemOpCode.XmitToneGenerate });
                                    callSetupQuickMenu.SubMenu.Insert(9, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.ToneSquelchOverride, Display = "True", OPCode = CustomMenuItemOpCode.ToneSquelchOverride });
                                }

                                var ssSCTSubMenu = callSubMenu.SubMenu[9] as CustomProgrammableMenuItemModel;
                                if (ssSCTSubMenu != null && ssSCTSubMenu.MenuItemName != CustomMenuItemName.SsSct)
                                {
                                    callSubMenu.SubMenu.Insert(9, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.SsSct, Display = "True", OPCode = CustomMenuItemOpCode.SingleServerSCT });
                                    // As in the full tree, this re-read makes the five SCT
                                    // children attach to the new SsSct item rather than to
                                    // SetCurrentSystem, which the insert pushed to index 10.
                                    ssSCTSubMenu = callSubMenu.SubMenu[9] as CustomProgrammableMenuItemModel;
                                    ssSCTSubMenu.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.SctActive, Display = "True", OPCode = CustomMenuItemOpCode.SingleServerSCTConTest });
                                    ssSCTSubMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.SctStop, Display = "True", OPCode = CustomMenuItemOpCode.SingleServerSCTStopTest });
                                    ssSCTSubMenu.SubMenu.Insert(2, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.GoodVfState, Display = "True", OPCode = CustomMenuItemOpCode.SingleServerSCTGood });
                                    ssSCTSubMenu.SubMenu.Insert(3, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.BadVfState, Display = "True", OPCode = CustomMenuItemOpCode.SingleServerSCTBad });
                                    ssSCTSubMenu.SubMenu.Insert(4, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.VfUnknownState, Display = "True", OPCode = CustomMenuItemOpCode.SingleServerSCTVfUnk });
                                }

                                var setCurrentSystem = callSubMenu.SubMenu[10] as CustomProgrammableMenuItemModel;
                                if (setCurrentSystem != null && setCurrentSystem.MenuItemName == CustomMenuItemName.SetCurrentSystem && setCurrentSystem.SubMenu.Count == 0)
                                {
                                    setCurrentSystem.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.SystemConvPri, Display = "True", OPCode = CustomMenuItemOpCode.PrimaryConv });
                                    setCurrentSystem.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.SystemConvAlt, Display = "True", OPCode = CustomMenuItemOpCode.AlternateConv });
                                }

                                if (callSubMenu.SubMenu.Count == 12)
                                {
                                    callSubMenu.SubMenu.Insert(12, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.BluetoothLteMenuItem, Display = "True", OPCode = CustomMenuItemOpCode.BluetoothLteNetwork });
                                }
                            }

                            // Unlike in the full tree, the added XmitToneEnDis gets Display
                            // "False" here. The position and guard are the same, so CallSetup
                            // still reaches six entries before the MicGainAdj step.
                            if (((CustomProgrammableMenuItemModel)callSetupSubMenu.SubMenu[0]).MenuItemName != CustomMenuItemName.XmitToneEnDis)
                            {
                                callSetupSubMenu.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.XmitToneEnDis, Display = "False", OPCode = CustomMenuItemOpCode.XmitToneEnDis });
                            }

                            if (callSetupSubMenu != null && callSetupSubMenu.SubMenu.Count == 6)
                            {
                                // MicGainAdj is appended at index 6 with Display "False". The
                                // exact-six guard stops it being added a second time once the list
                                // has seven entries.
                                callSetupSubMenu.SubMenu.Insert(6, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.MicGainAdj, Display = "False", OPCode = CustomMenuItemOpCode.MicGainAdj });
                            }

                            // Setup gains KeyDefaults at index 4 with Display "True" when it has
                            // exactly four children, as in the full tree.
                            var selectConvSystemSubMenu = _customMainMenuItem[1] as CustomProgrammableMenuItemModel;
                            if (selectConvSystemSubMenu != null && selectConvSystemSubMenu.SubMenu.Count == 4)
                            {
                                //add key defaults option
                                selectConvSystemSubMenu.SubMenu.Insert(4, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.KeyDefaults, Display = "True", OPCode = CustomMenuItemOpCode.KeyDefaults });
                            }

                            // The transparent data ports go in at 1 to 4 exactly as in the full
                            // tree, each with Display "True". Starting from TxtPortEnable and
                            // TxtPortSettings, the list ends with TxtPortSettings at index 5.
                            var transparentDataMenu = callSubMenu.SubMenu[2] as CustomProgrammableMenuItemModel;
                            if (((CustomProgrammableMenuItemModel)transparentDataMenu.SubMenu[1]).MenuItemName != CustomMenuItemName.TxtPrimaryPort)
                            {
                                transparentDataMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.TxtPrimaryPort, Display = "True", OPCode = CustomMenuItemOpCode.SelectPrimaryPort });
                            }

                            if (((CustomProgrammableMenuItemModel)transparentDataMenu.SubMenu[2]).MenuItemName != CustomMenuItemName.TxtSecondaryPort)
                            {
                                transparentDataMenu.SubMenu.Insert(2, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.TxtSecondaryPort, Display = "True", OPCode = CustomMenuItemOpCode.SelectSecondaryPort });
                            }

                            if (((CustomProgrammableMenuItemModel)transparentDataMenu.SubMenu[3]).MenuItemName != CustomMenuItemName.TxtTertiaryPort)
                            {
                                transparentDataMenu.SubMenu.Insert(3, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.TxtTertiaryPort, Display = "True", OPCode = CustomMenuItemOpCode.SelectTertiaryPort });
                            }

                            if (((CustomProgrammableMenuItemModel)transparentDataMenu.SubMenu[4]).MenuItemName != CustomMenuItemName.TxtQuaternaryPort)
                            {
                                transparentDataMenu.SubMenu.Insert(4, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.TxtQuaternaryPort, Display = "True", OPCode = CustomMenuItemOpCode.SelectQuaternaryPort });
                            }

                            // Here the OMU list is inspected before it is trimmed. The Display of
                            // its eighth entry decides the Display of IJOnOff, so this step must
                            // stay above the removal further down, which deletes that entry.
                            var oMUServiceUses = callSubMenu.SubMenu[6] as CustomProgrammableMenuItemModel;
                            // Only an eight-entry OMU list whose eighth entry has Display "False"
                            // takes this path. IJOnOff and its four children are then inserted at
                            // 13 with Display "False"; Insert at 13 needs at least thirteen Call
                            // entries. Afterwards the count is at least fourteen, so neither
                            // branch below adds a second IJOnOff.
                            if (oMUServiceUses.SubMenu.Count == 8 && ((CustomProgrammableMenuItemModel)oMUServiceUses.SubMenu[7]).Display == "False")
                            {
                                callSubMenu.SubMenu.Insert(13, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJOnOff, Display = "False", OPCode = CustomMenuItemOpCode.IJ });
                                var ijsubMenu = callSubMenu.SubMenu[13] as CustomProgrammableMenuItemModel;
                                ijsubMenu.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessageSnd, Display = "False", OPCode = CustomMenuItemOpCode.IJMessageSnd });
                                ijsubMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessageAbo, Display = "False", OPCode = CustomMenuItemOpCode.IJMessageAbo });
                                ijsubMenu.SubMenu.Insert(2, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessagePlayBack, Display = "False", OPCode = CustomMenuItemOpCode.IJMessagePlayBack });
                                ijsubMenu.SubMenu.Insert(3, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessageStopPlayback, Display = "False", OPCode = CustomMenuItemOpCode.IJMessageStopPlayback });
                            }

                            // Fallback when the eighth-entry test did not fire. At exactly
                            // thirteen Call entries, IJOnOff takes its Display from the
                            // OmuServiceUses item itself: IJOnOff and its four children get
                            // "False" when that item's Display is "False".
                            if (callSubMenu.SubMenu.Count == 13 && oMUServiceUses.Display == "False")
                            {
                                callSubMenu.SubMenu.Insert(13, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJOnOff, Display = "False", OPCode = CustomMenuItemOpCode.IJ });
                                var ijsubMenu = callSubMenu.SubMenu[13] as CustomProgrammableMenuItemModel;
                                ijsubMenu.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessageSnd, Display = "False", OPCode = CustomMenuItemOpCode.IJMessageSnd });
                                ijsubMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessageAbo, Display = "False", OPCode = CustomMenuItemOpCode.IJMessageAbo });
                                ijsubMenu.SubMenu.Insert(2, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessagePlayBack, Display = "False", OPCode = CustomMenuItemOpCode.IJMessagePlayBack });
                                ijsubMenu.SubMenu.Insert(3, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessageStopPlayback, Display = "False", OPCode = CustomMenuItemOpCode.IJMessageStopPlayback });
                            }
                            else if (callSubMenu.SubMenu.Count == 13)
                            {
                                callSubMenu.SubMenu.Insert(13, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJOnOff, Display = "True", OPCode = CustomMenuItemOpCode.IJ });
                                var ijsubMenu = callSubMenu.SubMenu[13] as CustomProgrammableMenuItemModel;
                                ijsubMenu.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessageSnd, Display = "True", OPCode = CustomMenuItemOpCode.IJMessageSnd });
                                ijsubMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessageAbo, Display = "True", OPCode = CustomMenuItemOpCode.IJMessageAbo });
                                ijsubMenu.SubMenu.Insert(2, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessagePlayBack, Display = "True", OPCode = CustomMenuItemOpCode.IJMessagePlayBack });
                                ijsubMenu.SubMenu.Insert(3, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessageStopPlayback, Display = "True", OPCode = CustomMenuItemOpCode.IJMessageStopPlayback });
                            }

                            // The trim happens only here, after the Display of the eighth entry
                            // has been read above. At eight entries, the eighth is passed to
                            // Remove.
                            if (oMUServiceUses.SubMenu.Count == 8)
                            {
                                oMUServiceUses.SubMenu.Remove(oMUServiceUses.SubMenu[7]);
                            }

                            // LBJOption is appended at 14 with Display "True" when the IJOnOff
                            // step left fourteen entries, as in the full tree.
                            if (callSubMenu.SubMenu.Count == 14)
                            {
                                callSubMenu.SubMenu.Insert(14, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.LBJOption, Display = "True", OPCode = CustomMenuItemOpCode.LBJOption });
                            }

                            // The same quick-menu check as in the full tree: index topOrientIndex
                            // (8) must exist and hold something other than XmitTone.
                            var afcNAC = callSubMenu.SubMenu[1] as CustomProgrammableMenuItemModel;
                            if (afcNAC.SubMenu.Count >= topOrientIndex + 1 && ((CustomProgrammableMenuItemModel)afcNAC.SubMenu[topOrientIndex]).MenuItemName != CustomMenuItemName.XmitTone)
                            {
                                // The inserted XmitTone copies its parent's Display.
                                // Convert.ToBoolean parses the stored string, which AddNewMenuItem
                                // writes as "True" or "False", so a "True" parent gets a "True"
                                // child and a parent that parses as false gets "False". A null
                                // string parses as false. A string that is not a boolean word
                                // makes Convert.ToBoolean throw a FormatException.
                                if (Convert.ToBoolean(afcNAC.Display))
                                {
                                    afcNAC.SubMenu.Insert(topOrientIndex, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.XmitTone, Display = "True", OPCode = CustomMenuItemOpCode.XmitToneGenerate });
                                }
                                else
                                {
                                    afcNAC.SubMenu.Insert(topOrientIndex, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.XmitTone, Display = "False", OPCode = CustomMenuItemOpCode.XmitToneGenerate });
                                }
                            }
                        }

                        // View and Functions are patched as in the full tree, reading indices 0
                        // and 2. Scan and ServiceShortcutsAVGain are inserted with Display "False"
                        // and the rest with "True".
                        if (_customMainMenuItem.Any())
                        {
                            var viewSubMenu = _customMainMenuItem[0] as CustomProgrammableMenuItemModel;
                            // Dimmer and its DimmerOverride child go in at 4 with Display "True",
                            // shifting MicGain from 6 to 7 before the next check reads index 7.
                            if (((CustomProgrammableMenuItemModel)viewSubMenu.SubMenu[4]).MenuItemName != CustomMenuItemName.Dimmer)
                            {
                                viewSubMenu.SubMenu.Insert(4, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.Dimmer, Display = "True", OPCode = CustomMenuItemOpCode.Dimmer });
                                var dimmerSubMenu = viewSubMenu.SubMenu[4] as CustomProgrammableMenuItemModel;
                                dimmerSubMenu.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.DimmerOverride, Display = "True", OPCode = CustomMenuItemOpCode.DimmerOverride });
                            }

                            if (((CustomProgrammableMenuItemModel)viewSubMenu.SubMenu[7]).MenuItemName != CustomMenuItemName.MicGain)
                            {
                                viewSubMenu.SubMenu.Insert(7, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.MicGain, Display = "True", OPCode = CustomMenuItemOpCode.MicGain });
                            }

                            var functionsSubMenu = _customMainMenuItem[2] as CustomProgrammableMenuItemModel;
                            // In this tree, Scan is inserted at 1 with Display "False". The Crypto
                            // and FirstMessage steps below then see nine and ten entries, just as
                            // in the full tree.
                            if (functionsSubMenu != null && ((CustomProgrammableMenuItemModel)functionsSubMenu.SubMenu[1]).MenuItemName != CustomMenuItemName.Scan)
                            {
                                functionsSubMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.Scan, Display = "False", OPCode = CustomMenuItemOpCode.Scan });
                            }

                            if (functionsSubMenu != null && (functionsSubMenu.SubMenu.Count <= 9 || ((CustomProgrammableMenuItemModel)functionsSubMenu.SubMenu[9]).MenuItemName != CustomMenuItemName.Crypto))
                            {
                                functionsSubMenu.SubMenu.Insert(9, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.Crypto, Display = "True", OPCode = CustomMenuItemOpCode.Crypto });
                            }

                            if (functionsSubMenu != null && functionsSubMenu.SubMenu.Count <= 10)
                            {
                                functionsSubMenu.SubMenu.Insert(10, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.FirstMessage, Display = "True", OPCode = CustomMenuItemOpCode.FirstMessage });
                            }

                            // ServiceShortcutsAVGain is appended at 10 with Display "False". As
                            // before, the index 9 read and the count test together limit this to a
                            // ten-entry View.
                            if (viewSubMenu.SubMenu.Count <= 10 && ((CustomProgrammableMenuItemModel)viewSubMenu.SubMenu[9]).MenuItemName != CustomMenuItemName.ServiceShortcutsAVGain)
                            {
                                viewSubMenu.SubMenu.Insert(10, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.ServiceShortcutsAVGain, Display = "False", OPCode = CustomMenuItemOpCode.ServiceShortcutsAVGain });
                            }

                            // ShowTone at 11 with Display "True" completes the twelve-entry View.
                            if (viewSubMenu.SubMenu.Count <= 11 && ((CustomProgrammableMenuItemModel)viewSubMenu.SubMenu[10]).MenuItemName != CustomMenuItemName.ShowTone)
                            {
                                viewSubMenu.SubMenu.Insert(11, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.ShowTone, Display = "True", OPCode = CustomMenuItemOpCode.ShowTone });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Root list of the restricted tree, with the same six top-level positions and lazy getter
        /// as the other two trees.
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _restrictedMainMenuItem;
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Restricted Menu Item", 5, false, "", "MenuItemName", false)]
        public ObservableCollection<ChildDataElementModel> RestrictedMainMenuItem
        {
            get
            {
                if (_restrictedMainMenuItem == null)
                {
                    _restrictedMainMenuItem = new ObservableCollection<ChildDataElementModel>();
                }

                return _restrictedMainMenuItem;
            }

            // Same positional patching again, differing from the full tree only in Display values.
            // OptnSwitchOrigin, OptnSwitchFunc, SsSct and its five children, the two
            // SetCurrentSystem choices, BluetoothLteMenuItem, XmitToneEnDis, MicGainAdj, the four
            // transparent ports, MicGain, Scan and ServiceShortcutsAVGain are inserted with
            // "False". Every other inserted entry gets "True".
            set
            {
                if (value != null && value.Count > 0)
                {
                    _restrictedMainMenuItem = value;

                    if (_restrictedMainMenuItem != null)
                    {
                        if (_restrictedMainMenuItem.Count > 4)
                        {
                            var callSubMenu = _restrictedMainMenuItem[4] as CustomProgrammableMenuItemModel;
                            var callSetupSubMenu = callSubMenu.SubMenu[0] as CustomProgrammableMenuItemModel;
                            var otherSubMenu = _restrictedMainMenuItem[3] as CustomProgrammableMenuItemModel;
                            // At four children, the Other list gains OptnSwitchOrigin at 1 and
                            // OptnSwitchFunc at 4, both with Display "False" in this tree. The
                            // indices give the same six-entry order as in the full tree.
                            if (otherSubMenu != null && otherSubMenu.MenuItemName == CustomMenuItemName.Other && otherSubMenu.SubMenu.Count == 4)
                            {
                                otherSubMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.OptnSwitchOrigin, Display = "False", OPCode = CustomMenuItemOpCode.OptionSwitchOrigin });
                                otherSubMenu.SubMenu.Insert(4, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.OptnSwitchFunc, Display = "False", OPCode = CustomMenuItemOpCode.OptionSwitchFunction });
                            }

                            if (callSubMenu != null && callSubMenu.SubMenu.Count == 11)
                            {
                                var callSetupQuickMenu = callSubMenu.SubMenu[1] as CustomProgrammableMenuItemModel;
                                // The ten quick-menu entries are added with Display "True", in the
                                // same order as in the other trees, which keeps XmitTone at index
                                // 8.
                                if (callSetupQuickMenu != null && callSetupQuickMenu.MenuItemName == CustomMenuItemName.CallSetupQuickMenu && callSetupQuickMenu.SubMenu.Count == 0)
                                {
                                    callSetupQuickMenu.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.HookSwitch, Display = "True", OPCode = CustomMenuItemOpCode.HookSwitch });
                                    callSetupQuickMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.HandsFreeMute, Display = "True", OPCode = CustomMenuItemOpCode.HandsFreeMute });
                                    callSetupQuickMenu.SubMenu.Insert(2, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.PagingAssignedSpk, Display = "True", OPCode = CustomMenuItemOpCode.HandsFreePaging });
                                    callSetupQuickMenu.SubMenu.Insert(3, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.HandsFreeMuteIndication, Display = "True", OPCode = CustomMenuItemOpCode.HandsFreeMuteIndication });
                                    callSetupQuickMenu.SubMenu.Insert(4, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.PagingAssignedSpkIndication, Display = "True", OPCode = CustomMenuItemOpCode.HandsFreePagingIndication });
                                    callSetupQuickMenu.SubMenu.Insert(5, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.TelephoneMute, Display = "True", OPCode = CustomMenuItemOpCode.TelephoneMute });
                                    callSetupQuickMenu.SubMenu.Insert(6, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.TelephoneMuteIndication, Display = "True", OPCode = CustomMenuItemOpCode.TelephoneMuteIndication });
                                    callSetupQuickMenu.SubMenu.Insert(7, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.XmitToneSend, Display = "True", OPCode = CustomMenuItemOpCode.XmitToneSend });
                                    callSetupQuickMenu.SubMenu.Insert(8, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.XmitTone, Display = "True", OPCode = CustomMenuItemOpCode.XmitToneGenerate });
                                    callSetupQuickMenu.SubMenu.Insert(9, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.ToneSquelchOverride, Display = "True", OPCode = CustomMenuItemOpCode.ToneSquelchOverride });
                                }

                                // SsSct and its five SCT children are inserted with Display
                                // "False". The variable is re-read from index 9 afterwards, so the
                                // children attach to the new item rather than to the shifted
                                // SetCurrentSystem.
                                var ssSCTSubMenu = callSubMenu.SubMenu[9] as CustomProgrammableMenuItemModel;
                                if (ssSCTSubMenu != null && ssSCTSubMenu.MenuItemName != CustomMenuItemName.SsSct)
                                {
                                    callSubMenu.SubMenu.Insert(9, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.SsSct, Display = "False", OPCode = CustomMenuItemOpCode.SingleServerSCT });
                                    ssSCTSubMenu = callSubMenu.SubMenu[9] as CustomProgrammableMenuItemModel;
                                    ssSCTSubMenu.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.SctActive, Display = "False", OPCode = CustomMenuItemOpCode.SingleServerSCTConTest });
                                    ssSCTSubMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.SctStop, Display = "False", OPCode = CustomMenuItemOpCode.SingleServerSCTStopTest });
                                    ssSCTSubMenu.SubMenu.Insert(2, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.GoodVfState, Display = "False", OPCode = CustomMenuItemOpCode.SingleServerSCTGood });
                                    ssSCTSubMenu.SubMenu.Insert(3, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.BadVfState, Display = "False", OPCode = CustomMenuItemOpCode.SingleServerSCTBad });
                                    ssSCTSubMenu.SubMenu.Insert(4, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.VfUnknownState, Display = "False", OPCode = CustomMenuItemOpCode.SingleServerSCTVfUnk });
                                }

                                // SetCurrentSystem, now at index 10, gains its two choices with
                                // Display "False" when it has none.
                                var setCurrentSystem = callSubMenu.SubMenu[10] as CustomProgrammableMenuItemModel;
                                if (setCurrentSystem != null && setCurrentSystem.MenuItemName == CustomMenuItemName.SetCurrentSystem && setCurrentSystem.SubMenu.Count == 0)
                                {
                                    setCurrentSystem.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.SystemConvPri, Display = "False", OPCode = CustomMenuItemOpCode.PrimaryConv });
                                    setCurrentSystem.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.SystemConvAlt, Display = "False", OPCode = CustomMenuItemOpCode.AlternateConv });
                                }

                                // BluetoothLteMenuItem is appended at 12 with Display "False" when
                                // exactly twelve entries exist.
                                if (callSubMenu.SubMenu.Count == 12)
                                {
                                    callSubMenu.SubMenu.Insert(12, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.BluetoothLteMenuItem, Display = "False", OPCode = CustomMenuItemOpCode.BluetoothLteNetwork });
                                }
                            }

                            // XmitToneEnDis goes in front of CallSetup's children with Display
                            // "False", as in the custom tree. The exact-six test below then
                            // appends MicGainAdj, also with "False".
                            if (((CustomProgrammableMenuItemModel)callSetupSubMenu.SubMenu[0]).MenuItemName != CustomMenuItemName.XmitToneEnDis)
                            {
                                callSetupSubMenu.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.XmitToneEnDis, Display = "False", OPCode = CustomMenuItemOpCode.XmitToneEnDis });
                            }

                            if (callSetupSubMenu != null && callSetupSubMenu.SubMenu.Count == 6)
                            {
                                callSetupSubMenu.SubMenu.Insert(6, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.MicGainAdj, Display = "False", OPCode = CustomMenuItemOpCode.MicGainAdj });
                            }

                            // KeyDefaults gets Display "True" in all three trees, unlike most
                            // entries this setter adds.
                            var selectConvSystemSubMenu = _restrictedMainMenuItem[1] as CustomProgrammableMenuItemModel;
                            if (selectConvSystemSubMenu != null && selectConvSystemSubMenu.SubMenu.Count == 4)
                            {
                                //add key defaults option
                                selectConvSystemSubMenu.SubMenu.Insert(4, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.KeyDefaults, Display = "True", OPCode = CustomMenuItemOpCode.KeyDefaults });
                            }

                            // The four transparent data ports go in at 1 to 4 with Display
                            // "False". Their positions and guards match the other trees.
                            var transparentDataMenu = callSubMenu.SubMenu[2] as CustomProgrammableMenuItemModel;
                            if (((CustomProgrammableMenuItemModel)transparentDataMenu.SubMenu[1]).MenuItemName != CustomMenuItemName.TxtPrimaryPort)
                            {
                                transparentDataMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.TxtPrimaryPort, Display = "False", OPCode = CustomMenuItemOpCode.SelectPrimaryPort });
                            }

                            if (((CustomProgrammableMenuItemModel)transparentDataMenu.SubMenu[2]).MenuItemName != CustomMenuItemName.TxtSecondaryPort)
                            {
                                transparentDataMenu.SubMenu.Insert(2, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.TxtSecondaryPort, Display = "False", OPCode = CustomMenuItemOpCode.SelectSecondaryPort });
                            }

                            if (((CustomProgrammableMenuItemModel)transparentDataMenu.SubMenu[3]).MenuItemName != CustomMenuItemName.TxtTertiaryPort)
                            {
                                transparentDataMenu.SubMenu.Insert(3, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.TxtTertiaryPort, Display = "False", OPCode = CustomMenuItemOpCode.SelectTertiaryPort });
                            }

                            if (((CustomProgrammableMenuItemModel)transparentDataMenu.SubMenu[4]).MenuItemName != CustomMenuItemName.TxtQuaternaryPort)
                            {
                                transparentDataMenu.SubMenu.Insert(4, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.TxtQuaternaryPort, Display = "False", OPCode = CustomMenuItemOpCode.SelectQuaternaryPort });
                            }

                            // OMU trim as in the full tree: an eighth entry is passed to Remove
                            // without its Display being read, because this tree's IJOnOff step
                            // does not depend on it.
                            var oMUServiceUses = callSubMenu.SubMenu[6] as CustomProgrammableMenuItemModel;
                            if (oMUServiceUses.SubMenu.Count == 8)
                            {
                                oMUServiceUses.SubMenu.Remove(oMUServiceUses.SubMenu[7]);
                            }

                            // IJOnOff and its four message entries get Display "True" here, as in
                            // the full tree, when exactly thirteen Call entries exist.
                            if (callSubMenu.SubMenu.Count == 13)
                            {
                                callSubMenu.SubMenu.Insert(13, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJOnOff, Display = "True", OPCode = CustomMenuItemOpCode.IJ });
                                var ijsubMenu = callSubMenu.SubMenu[13] as CustomProgrammableMenuItemModel;
                                ijsubMenu.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessageSnd, Display = "True", OPCode = CustomMenuItemOpCode.IJMessageSnd });
                                ijsubMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessageAbo, Display = "True", OPCode = CustomMenuItemOpCode.IJMessageAbo });
                                ijsubMenu.SubMenu.Insert(2, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessagePlayBack, Display = "True", OPCode = CustomMenuItemOpCode.IJMessagePlayBack });
                                ijsubMenu.SubMenu.Insert(3, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.IJMessageStopPlayback, Display = "True", OPCode = CustomMenuItemOpCode.IJMessageStopPlayback });
                            }

                            if (callSubMenu.SubMenu.Count == 14)
                            {
                                callSubMenu.SubMenu.Insert(14, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.LBJOption, Display = "True", OPCode = CustomMenuItemOpCode.LBJOption });
                            }

                            // The XmitTone quick-menu entry is inserted with Display "True"
                            // whatever the parent's Display is, unlike in the custom tree.
                            var afcNAC = callSubMenu.SubMenu[1] as CustomProgrammableMenuItemModel;
                            if (afcNAC.SubMenu.Count >= topOrientIndex + 1 && ((CustomProgrammableMenuItemModel)afcNAC.SubMenu[topOrientIndex]).MenuItemName != CustomMenuItemName.XmitTone)
                            {
                                afcNAC.SubMenu.Insert(topOrientIndex, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.XmitTone, Display = "True", OPCode = CustomMenuItemOpCode.XmitToneGenerate });
                            }
                        }

                        // View and Functions are patched as in the other two trees, reading
                        // indices 0 and 2.
                        if (_restrictedMainMenuItem.Any())
                        {
                            var viewSubMenu = _restrictedMainMenuItem[0] as CustomProgrammableMenuItemModel;
                            if (((CustomProgrammableMenuItemModel)viewSubMenu.SubMenu[4]).MenuItemName != CustomMenuItemName.Dimmer)
                            {
                                viewSubMenu.SubMenu.Insert(4, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.Dimmer, Display = "True", OPCode = CustomMenuItemOpCode.Dimmer });
                                var dimmerSubMenu = viewSubMenu.SubMenu[4] as CustomProgrammableMenuItemModel;
                                dimmerSubMenu.SubMenu.Insert(0, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.DimmerOverride, Display = "True", OPCode = CustomMenuItemOpCode.DimmerOverride });
                            }

                            // MicGain is inserted at 7 with Display "False" when it is missing.
                            // Dimmer must already sit at 4 for index 7 to be the right slot.
                            if (((CustomProgrammableMenuItemModel)viewSubMenu.SubMenu[7]).MenuItemName != CustomMenuItemName.MicGain)
                            {
                                viewSubMenu.SubMenu.Insert(7, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.MicGain, Display = "False", OPCode = CustomMenuItemOpCode.MicGain });
                            }

                            var functionsSubMenu = _restrictedMainMenuItem[2] as CustomProgrammableMenuItemModel;
                            // Scan is inserted at 1 with Display "False", so Functions has nine
                            // entries before the Crypto step.
                            if (functionsSubMenu != null && ((CustomProgrammableMenuItemModel)functionsSubMenu.SubMenu[1]).MenuItemName != CustomMenuItemName.Scan)
                            {
                                functionsSubMenu.SubMenu.Insert(1, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.Scan, Display = "False", OPCode = CustomMenuItemOpCode.Scan });
                            }

                            if (functionsSubMenu != null && (functionsSubMenu.SubMenu.Count <= 9 || ((CustomProgrammableMenuItemModel)functionsSubMenu.SubMenu[9]).MenuItemName != CustomMenuItemName.Crypto))
                            {
                                functionsSubMenu.SubMenu.Insert(9, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.Crypto, Display = "True", OPCode = CustomMenuItemOpCode.Crypto });
                            }

                            if (functionsSubMenu != null && functionsSubMenu.SubMenu.Count <= 10)
                            {
                                functionsSubMenu.SubMenu.Insert(10, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.FirstMessage, Display = "True", OPCode = CustomMenuItemOpCode.FirstMessage });
                            }

                            // ServiceShortcutsAVGain gets Display "False" and is limited to a
                            // ten-entry View by the count test and the index read.
                            if (viewSubMenu.SubMenu.Count <= 10 && ((CustomProgrammableMenuItemModel)viewSubMenu.SubMenu[9]).MenuItemName != CustomMenuItemName.ServiceShortcutsAVGain)
                            {
                                viewSubMenu.SubMenu.Insert(10, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.ServiceShortcutsAVGain, Display = "False", OPCode = CustomMenuItemOpCode.ServiceShortcutsAVGain });
                            }

                            if (viewSubMenu.SubMenu.Count <= 11 && ((CustomProgrammableMenuItemModel)viewSubMenu.SubMenu[10]).MenuItemName != CustomMenuItemName.ShowTone)
                            {
                                viewSubMenu.SubMenu.Insert(11, new CustomProgrammableMenuItemModel() { MenuItemName = CustomMenuItemName.ShowTone, Display = "True", OPCode = CustomMenuItemOpCode.ShowTone });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Working buffers shared by the two builders, three per nesting depth, one for each tree.
        /// The SubMenu buffers collect level-3 items, the MenuItem buffers level-2 items and the
        /// InnerSubMenu buffers level-4 items. A parent item keeps a reference to the buffer it was
        /// given, so the builders replace buffers with new collections before the next group and
        /// never clear them.
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _fullSubMenu;
        private ObservableCollection<ChildDataElementModel> _customSubMenu;
        private ObservableCollection<ChildDataElementModel> _restrictedSubMenu;
        /// <summary>
        /// Level-2 buffers hold the children of the top-level item added next;
        /// LoadMenuItemCollection with menuLevel 2 writes here.
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _fullMenuItem;
        private ObservableCollection<ChildDataElementModel> _customMenuItem;
        private ObservableCollection<ChildDataElementModel> _restrictedMenuItem;
        /// <summary>
        /// Level-4 buffers hold the deepest children, such as NightMode under NightDayMode or the
        /// OMU group entries under OmuGroups.
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _fullInnerSubMenu;
        private ObservableCollection<ChildDataElementModel> _customInnerSubMenu;
        private ObservableCollection<ChildDataElementModel> _restrictedInnerSubMenu;

        /// <summary>
        /// Points the three ref arguments at fresh empty collections. The previous collections are
        /// left untouched, so any parent that already took them as its SubMenu keeps its children;
        /// clearing them instead would empty those parents. The builders use this to reset a buffer
        /// triple before each new group and, at the start, to give the three main lists new
        /// instances.
        /// </summary>
        private void CreateNewMenuObject(ref ObservableCollection<ChildDataElementModel> fSubMenu,
                                         ref ObservableCollection<ChildDataElementModel> CSubMenu,
                                         ref ObservableCollection<ChildDataElementModel> rSubMenu)
        {
            fSubMenu = new ObservableCollection<ChildDataElementModel>();
            CSubMenu = new ObservableCollection<ChildDataElementModel>();
            rSubMenu = new ObservableCollection<ChildDataElementModel>();
        }

        /// <summary>
        /// Builds the complete three-tree menu: six top-level items, with Call holding fifteen
        /// entries. Each group of children is loaded first and its parent afterwards, so the parent
        /// can take the finished buffer; the calls must keep that order. CurrentPersonalityModel
        /// must be set beforehand, because AddNewMenuItem calls through it.
        /// </summary>
        public void LoadMenuItems()
        {
            // Returns without change when all three main lists already hold items, so a loaded or
            // already built menu is not rebuilt. If even one list is null or empty, all three are
            // replaced with new empty lists and rebuilt from scratch.
            if ((_fullMainMenuItem != null && _fullMainMenuItem.Count > 0) && (_customMainMenuItem != null && _customMainMenuItem.Count > 0) && (_restrictedMainMenuItem != null && _restrictedMainMenuItem.Count > 0))
            {
                return;
            }

            // New main lists and a new level-2 buffer. The View children that follow go into the
            // level-2 buffer, and View itself is added to the main lists last.
            CreateNewMenuObject(ref _fullMainMenuItem, ref _customMainMenuItem, ref _restrictedMainMenuItem);
            CreateNewMenuObject(ref _fullMenuItem, ref _customMenuItem, ref _restrictedMenuItem);

            // Leaf entries pass null buffers, so their SubMenu stays null. The three Display
            // arguments are the full, custom and restricted values, in that order; the calls here
            // pass CustomMenuItemDisplay.False for the full tree throughout.
            LoadMenuItemCollection(CustomMenuItemName.Volume,
                                   CustomMenuItemOpCode.Volume,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Squelch,
                                   CustomMenuItemOpCode.Squelch,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Power,
                                   CustomMenuItemOpCode.Power,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Backlight,
                                   CustomMenuItemOpCode.Backlight,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            // Fresh level-3 buffer for Dimmer's single child. DimmerOverride is loaded into it
            // first, and Dimmer then takes the buffer as its SubMenu at level 2.
            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.DimmerOverride,
                                      CustomMenuItemOpCode.DimmerOverride,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            // Dimmer becomes the fifth View entry, index 4, which is where the setters look for
            // it.
            LoadMenuItemCollection(CustomMenuItemName.Dimmer,
                                   CustomMenuItemOpCode.Dimmer,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            LoadMenuItemCollection(CustomMenuItemName.Contrast,
                                   CustomMenuItemOpCode.Contrast,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            // Replaced again so that DisplayInfo's two children, RadioInfo and SoftwareVersion, do
            // not share the collection Dimmer already owns.
            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.RadioInfo,
                                      CustomMenuItemOpCode.RadioInfo,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.SoftwareVersion,
                                      CustomMenuItemOpCode.SoftwareVersion,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadMenuItemCollection(CustomMenuItemName.DisplayInfo,
                                   CustomMenuItemOpCode.DisplayInfo,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            // MicGain lands at View index 7 (Volume, Squelch, Power, Backlight, Dimmer, Contrast,
            // DisplayInfo, MicGain), the index the setters check.
            LoadMenuItemCollection(CustomMenuItemName.MicGain,
                                   CustomMenuItemOpCode.MicGain,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Temperature,
                                   CustomMenuItemOpCode.Temperature,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.BatteryStatus,
                                   CustomMenuItemOpCode.BatteryStatus,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            // ServiceShortcutsAVGain and ShowTone end the View list at indices 10 and 11, the
            // positions the setters append them to.
            LoadMenuItemCollection(CustomMenuItemName.ServiceShortcutsAVGain,
                                   CustomMenuItemOpCode.ServiceShortcutsAVGain,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.ShowTone,
                                   CustomMenuItemOpCode.ShowTone,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            // Level 1 adds View to the three main lists at index 0, with the twelve-entry level-2
            // buffer as its children.
            LoadMenuItemCollection(CustomMenuItemName.View,
                                   CustomMenuItemOpCode.View,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullMenuItem, _customMenuItem, _restrictedMenuItem, 1);

            // New level-2 buffer for Setup's children, while the old one stays owned by View. The
            // level-3 and level-4 buffers are renewed too, so DisplaySettings starts with empty
            // ones.
            CreateNewMenuObject(ref _fullMenuItem, ref _customMenuItem, ref _restrictedMenuItem);
            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);
            CreateNewMenuObject(ref _fullInnerSubMenu, ref _customInnerSubMenu, ref _restrictedInnerSubMenu);

            LoadMenuItemCollection(CustomMenuItemName.KeyLock,
                                   CustomMenuItemOpCode.KeyLock,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);
            CreateNewMenuObject(ref _fullInnerSubMenu, ref _customInnerSubMenu, ref _restrictedInnerSubMenu);

            // Level 4 goes into the inner buffer, so NightMode becomes the only child of
            // NightDayMode. NightDayMode is then added at level 3 into the buffer that
            // DisplaySettings will own.
            LoadSubMenuItemCollection(CustomMenuItemName.NightMode,
                                      CustomMenuItemOpCode.NightMode,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 4);

            LoadMenuItemCollection(CustomMenuItemName.NightDayMode,
                                   CustomMenuItemOpCode.NightDayMode,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullInnerSubMenu, _customInnerSubMenu, _restrictedInnerSubMenu, 3);

            // New inner buffer so that ScreenSaver gets its own two children, ScreenSaverTime and
            // ScreenSaverEnable, rather than sharing NightDayMode's list.
            CreateNewMenuObject(ref _fullInnerSubMenu, ref _customInnerSubMenu, ref _restrictedInnerSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.ScreenSaverTime,
                                      CustomMenuItemOpCode.ScreenSaverTime,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 4);

            LoadSubMenuItemCollection(CustomMenuItemName.ScreenSaverEnable,
                                      CustomMenuItemOpCode.ScreenSaverEnable,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 4);

            LoadMenuItemCollection(CustomMenuItemName.ScreenSaver,
                                   CustomMenuItemOpCode.ScreenSaver,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullInnerSubMenu, _customInnerSubMenu, _restrictedInnerSubMenu, 3);

            // DisplaySettings takes the level-3 buffer that now holds NightDayMode and
            // ScreenSaver, giving three levels under Setup.
            LoadMenuItemCollection(CustomMenuItemName.DisplaySettings,
                                   CustomMenuItemOpCode.DisplaySettings,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            LoadMenuItemCollection(CustomMenuItemName.Language,
                                   CustomMenuItemOpCode.Language,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Units,
                                   CustomMenuItemOpCode.Units,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            // KeyDefaults is Setup's fifth entry, index 4, the slot where the setters append it to
            // a four-entry Setup list.
            LoadMenuItemCollection(CustomMenuItemName.KeyDefaults,
                                   CustomMenuItemOpCode.KeyDefaults,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            // Setup is added as the second top-level item, index 1.
            LoadMenuItemCollection(CustomMenuItemName.Setup,
                                   CustomMenuItemOpCode.Setup,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   _fullMenuItem, _customMenuItem, _restrictedMenuItem, 1);

            // Fresh level-2 buffer for Functions, so Setup keeps its five entries.
            CreateNewMenuObject(ref _fullMenuItem, ref _customMenuItem, ref _restrictedMenuItem);

            LoadMenuItemCollection(CustomMenuItemName.Monitor,
                                   CustomMenuItemOpCode.Monitor,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            // Scan at index 1, together with Crypto and FirstMessage at 9 and 10 below, gives the
            // eleven-entry Functions order the setters check against.
            LoadMenuItemCollection(CustomMenuItemName.Scan,
                                   CustomMenuItemOpCode.Scan,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Talkaround,
                                   CustomMenuItemOpCode.Talkaround,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Priority,
                                   CustomMenuItemOpCode.Priority,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Nuisance,
                                   CustomMenuItemOpCode.Nuisance,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Emergency,
                                   CustomMenuItemOpCode.Emergency,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.DirectMode,
                                   CustomMenuItemOpCode.DirectMode,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Location,
                                   CustomMenuItemOpCode.Location,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Clock,
                                   CustomMenuItemOpCode.Clock,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Crypto,
                                   CustomMenuItemOpCode.Crypto,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.FirstMessage,
                                   CustomMenuItemOpCode.FirstMessage,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            // Functions is the third top-level item, index 2.
            LoadMenuItemCollection(CustomMenuItemName.Functions,
                                   CustomMenuItemOpCode.Functions,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   _fullMenuItem, _customMenuItem, _restrictedMenuItem, 1);

            // Fresh level-2 buffer for Other's children, which will be Tones, OptnSwitchOrigin,
            // Alerts, Clear, OptnSwitchFunc, Reset.
            CreateNewMenuObject(ref _fullMenuItem, ref _customMenuItem, ref _restrictedMenuItem);

            LoadMenuItemCollection(CustomMenuItemName.Tones,
                                   CustomMenuItemOpCode.Tones,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.OptnSwitchOrigin,
                                   CustomMenuItemOpCode.OptionSwitchOrigin,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Alerts,
                                   CustomMenuItemOpCode.Alerts,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Clear,
                                   CustomMenuItemOpCode.Clear,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.OptnSwitchFunc,
                                   CustomMenuItemOpCode.OptionSwitchFunction,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Reset,
                                   CustomMenuItemOpCode.Reset,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            // Other is the fourth top-level item, index 3; the setters test its name before
            // patching it.
            LoadMenuItemCollection(CustomMenuItemName.Other,
                                   CustomMenuItemOpCode.Other,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   _fullMenuItem, _customMenuItem, _restrictedMenuItem, 1);

            // All three buffer depths are renewed before the Call branch, whose groups are built
            // one after another below.
            CreateNewMenuObject(ref _fullMenuItem, ref _customMenuItem, ref _restrictedMenuItem);
            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);
            CreateNewMenuObject(ref _fullInnerSubMenu, ref _customInnerSubMenu, ref _restrictedInnerSubMenu);

            // CallSetup's children, with XmitToneEnDis first and MicGainAdj last. These are level
            // 3 because CallSetup itself sits at level 2 under Call.
            LoadSubMenuItemCollection(CustomMenuItemName.XmitToneEnDis,
                                      CustomMenuItemOpCode.XmitToneEnDis,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.PttId,
                                      CustomMenuItemOpCode.PttId,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.RxTone,
                                      CustomMenuItemOpCode.RxTone,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.TxTone,
                                      CustomMenuItemOpCode.TxTone,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.CallAlert,
                                      CustomMenuItemOpCode.CallAlert,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.AutoAnswer,
                                      CustomMenuItemOpCode.AutoAnswer,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.MicGainAdj,
                                      CustomMenuItemOpCode.MicGainAdj,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            // CallSetup becomes Call's index 0, the entry the setters read as callSetupSubMenu.
            LoadMenuItemCollection(CustomMenuItemName.CallSetup,
                                   CustomMenuItemOpCode.CallSetup,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   CustomMenuItemDisplay.True,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            // New level-3 buffer for the ten quick-menu entries. XmitTone is the ninth of them,
            // index 8, which is the value topOrientIndex holds.
            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.HookSwitch,
                                      CustomMenuItemOpCode.HookSwitch,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.HandsFreeMute,
                                      CustomMenuItemOpCode.HandsFreeMute,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.PagingAssignedSpk,
                                      CustomMenuItemOpCode.HandsFreePaging,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.HandsFreeMuteIndication,
                                      CustomMenuItemOpCode.HandsFreeMuteIndication,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.PagingAssignedSpkIndication,
                                      CustomMenuItemOpCode.HandsFreePagingIndication,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.TelephoneMute,
                                      CustomMenuItemOpCode.TelephoneMute,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.TelephoneMuteIndication,
                                      CustomMenuItemOpCode.TelephoneMuteIndication,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.XmitToneSend,
                                      CustomMenuItemOpCode.XmitToneSend,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.XmitTone,
                                      CustomMenuItemOpCode.XmitToneGenerate,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.ToneSquelchOverride,
                                      CustomMenuItemOpCode.ToneSquelchOverride,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            // The quick menu uses the QuickMenu op code with the CallSetupQuickMenu name and
            // becomes Call's index 1.
            LoadMenuItemCollection(CustomMenuItemName.CallSetupQuickMenu,
                                   CustomMenuItemOpCode.QuickMenu,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            // New level-3 buffer for transparent data: TxtPortEnable, the four port selections,
            // then TxtPortSettings, which owns its own level-4 children.
            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.TxtPortEnable,
                                      CustomMenuItemOpCode.EnableTransparentPort,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.TxtPrimaryPort,
                                      CustomMenuItemOpCode.SelectPrimaryPort,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.TxtSecondaryPort,
                                      CustomMenuItemOpCode.SelectSecondaryPort,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.TxtTertiaryPort,
                                      CustomMenuItemOpCode.SelectTertiaryPort,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.TxtQuaternaryPort,
                                      CustomMenuItemOpCode.SelectQuaternaryPort,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            // Inner buffer for BaudRate and Parity, which TxtPortSettings takes at level 3 after
            // the four port entries.
            CreateNewMenuObject(ref _fullInnerSubMenu, ref _customInnerSubMenu, ref _restrictedInnerSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.TxtBaudRate,
                                      CustomMenuItemOpCode.BaudRate,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 4);

            LoadSubMenuItemCollection(CustomMenuItemName.TxtParity,
                                      CustomMenuItemOpCode.Parity,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 4);

            LoadMenuItemCollection(CustomMenuItemName.TxtPortSettings,
                                   CustomMenuItemOpCode.PortSettings,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullInnerSubMenu, _customInnerSubMenu, _restrictedInnerSubMenu, 3);

            // TransparentDataSubMenu becomes Call's index 2.
            LoadMenuItemCollection(CustomMenuItemName.TransparentDataSubMenu,
                                   CustomMenuItemOpCode.TranspData,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            // Gps, ChannelMenu and Messaging each get a fresh level-3 buffer and become Call's
            // indices 3, 4 and 5.
            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.GpsPosition,
                                      CustomMenuItemOpCode.GpsPosition,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.GpsSatellites,
                                      CustomMenuItemOpCode.GpsSatellites,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadMenuItemCollection(CustomMenuItemName.Gps,
                                   CustomMenuItemOpCode.Gps,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.ChannelUp,
                                      CustomMenuItemOpCode.ChannelUp,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.ChannelDown,
                                      CustomMenuItemOpCode.ChannelDown,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadMenuItemCollection(CustomMenuItemName.ChannelMenu,
                                   CustomMenuItemOpCode.ChannelMenu,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.MessageSend,
                                      CustomMenuItemOpCode.MessageSend,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.MessageInbox,
                                      CustomMenuItemOpCode.MessageInbox,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.MessageOutbox,
                                      CustomMenuItemOpCode.MessageOutbox,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.MessageDrafts,
                                      CustomMenuItemOpCode.MessageDrafts,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.MessageDelete,
                                      CustomMenuItemOpCode.MessageDelete,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.StatusSend,
                                      CustomMenuItemOpCode.StatusSend,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.StatusQuery,
                                      CustomMenuItemOpCode.StatusQuery,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadMenuItemCollection(CustomMenuItemName.Messaging,
                                   CustomMenuItemOpCode.Messaging,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   CustomMenuItemDisplay.True,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            // The OMU group mixes depths. OmuRegistration and OmuGroups own level-4 buffers, while
            // OmuStatus, OmuLogin, OmuLogout, OmuAffiliate and OmuDeaffiliate are plain level-3
            // entries, giving OmuServiceUses seven children in all.
            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);
            CreateNewMenuObject(ref _fullInnerSubMenu, ref _customInnerSubMenu, ref _restrictedInnerSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.OmuRegister,
                                      CustomMenuItemOpCode.OmuRegister,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 4);

            LoadMenuItemCollection(CustomMenuItemName.OmuRegistration,
                                   CustomMenuItemOpCode.OmuRegistration,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullInnerSubMenu, _customInnerSubMenu, _restrictedInnerSubMenu, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.OmuStatus,
                                      CustomMenuItemOpCode.OmuStatus,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.OmuLogin,
                                      CustomMenuItemOpCode.OmuLogin,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            // The inner buffer is renewed after OmuRegistration took the previous one, so
            // OmuGroups gets only Join, Leave and List.
            CreateNewMenuObject(ref _fullInnerSubMenu, ref _customInnerSubMenu, ref _restrictedInnerSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.OmuGroupJoin,
                                      CustomMenuItemOpCode.OmuGroupJoin,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 4);

            LoadSubMenuItemCollection(CustomMenuItemName.OmuGroupLeave,
                                      CustomMenuItemOpCode.OmuGroupLeave,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 4);

            LoadSubMenuItemCollection(CustomMenuItemName.OmuGroupList,
                                      CustomMenuItemOpCode.OmuGroupList,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 4);

            LoadMenuItemCollection(CustomMenuItemName.OmuGroups,
                                   CustomMenuItemOpCode.OmuGroups,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullInnerSubMenu, _customInnerSubMenu, _restrictedInnerSubMenu, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.OmuLogout,
                                      CustomMenuItemOpCode.OmuLogout,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.OmuAffiliate,
                                      CustomMenuItemOpCode.OmuAffiliate,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.OmuDeaffiliate,
                                      CustomMenuItemOpCode.OmuDeaffiliate,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            // OmuServiceUses becomes Call's index 6; its seven children are the length the setters
            // trim an eight-entry list toward.
            LoadMenuItemCollection(CustomMenuItemName.OmuServiceUses,
                                   CustomMenuItemOpCode.OmuServiceUses,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            // Roaming and SiteLock follow as leaves at indices 7 and 8.
            LoadMenuItemCollection(CustomMenuItemName.Roaming,
                                   CustomMenuItemOpCode.Roaming,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.SiteLock,
                                   CustomMenuItemOpCode.SiteLock,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            // SsSct's five SCT children. SsSct lands at Call index 9, the slot the setters check
            // by name.
            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.SctActive,
                                      CustomMenuItemOpCode.SingleServerSCTConTest,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.SctStop,
                                      CustomMenuItemOpCode.SingleServerSCTStopTest,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.GoodVfState,
                                      CustomMenuItemOpCode.SingleServerSCTGood,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.BadVfState,
                                      CustomMenuItemOpCode.SingleServerSCTBad,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.VfUnknownState,
                                      CustomMenuItemOpCode.SingleServerSCTVfUnk,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadMenuItemCollection(CustomMenuItemName.SsSct,
                                   CustomMenuItemOpCode.SingleServerSCT,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            // SetCurrentSystem's two choices, SystemConvPri then SystemConvAlt; SetCurrentSystem
            // itself lands at Call index 10.
            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.SystemConvPri,
                                      CustomMenuItemOpCode.PrimaryConv,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.SystemConvAlt,
                                      CustomMenuItemOpCode.AlternateConv,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadMenuItemCollection(CustomMenuItemName.SetCurrentSystem,
                                   CustomMenuItemOpCode.SetCurrentSystem,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            // Registration and BluetoothLteMenuItem take indices 11 and 12.
            LoadMenuItemCollection(CustomMenuItemName.Registration,
                                   CustomMenuItemOpCode.Registration,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.BluetoothLteMenuItem,
                                   CustomMenuItemOpCode.BluetoothLteNetwork,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            // IJOnOff's four message children. IJOnOff is index 13 and LBJOption, a leaf, is index
            // 14, closing the fifteen-entry Call list.
            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.IJMessageSnd,
                                      CustomMenuItemOpCode.IJMessageSnd,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.IJMessageAbo,
                                      CustomMenuItemOpCode.IJMessageAbo,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.IJMessagePlayBack,
                                      CustomMenuItemOpCode.IJMessagePlayBack,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.IJMessageStopPlayback,
                                      CustomMenuItemOpCode.IJMessageStopPlayback,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadMenuItemCollection(CustomMenuItemName.IJOnOff,
                                   CustomMenuItemOpCode.IJ,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            LoadMenuItemCollection(CustomMenuItemName.LBJOption,
                                   CustomMenuItemOpCode.LBJOption,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            // Call is the fifth top-level item, index 4, which every setter step under the Count >
            // 4 guard reads.
            LoadMenuItemCollection(CustomMenuItemName.Call,
                                   CustomMenuItemOpCode.Call,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   _fullMenuItem, _customMenuItem, _restrictedMenuItem, 1);

            CreateNewMenuObject(ref _fullMenuItem, ref _customMenuItem, ref _restrictedMenuItem);
            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.About,
                                      CustomMenuItemOpCode.About,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            // Help is added at level 1 as the sixth top-level item. It takes the level-3 buffer
            // holding About directly as its children.
            LoadMenuItemCollection(CustomMenuItemName.Help,
                                   CustomMenuItemOpCode.Help,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 1);
        }

        /// <summary>
        /// Builds a smaller three-tree menu in the same bottom-up way as LoadMenuItems, with the
        /// same early return. It leaves out entries the setters can add: Dimmer,
        /// ServiceShortcutsAVGain, ShowTone, KeyDefaults, Scan, Crypto, FirstMessage, both
        /// option-switch entries, XmitToneEnDis, MicGainAdj, the four port selections, SsSct,
        /// BluetoothLteMenuItem, IJOnOff and LBJOption. The quick menu and SetCurrentSystem are
        /// built as leaves.
        /// </summary>
        public void CreateBaseMenu()
        {
            // Same guard as in LoadMenuItems: nothing happens unless at least one main list is
            // null or empty, in which case all three are rebuilt.
            if ((_fullMainMenuItem != null && _fullMainMenuItem.Count > 0) && (_customMainMenuItem != null && _customMainMenuItem.Count > 0) && (_restrictedMainMenuItem != null && _restrictedMainMenuItem.Count > 0))
            {
                return;
            }

            CreateNewMenuObject(ref _fullMainMenuItem, ref _customMainMenuItem, ref _restrictedMainMenuItem);
            CreateNewMenuObject(ref _fullMenuItem, ref _customMenuItem, ref _restrictedMenuItem);

            LoadMenuItemCollection(CustomMenuItemName.Volume,
                                   CustomMenuItemOpCode.Volume,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Squelch,
                                   CustomMenuItemOpCode.Squelch,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Power,
                                   CustomMenuItemOpCode.Power,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Backlight,
                                   CustomMenuItemOpCode.Backlight,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            // Contrast follows Backlight directly, so it sits at View index 4; a setter that finds
            // Contrast there inserts Dimmer before it.
            LoadMenuItemCollection(CustomMenuItemName.Contrast,
                                   CustomMenuItemOpCode.Contrast,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.RadioInfo,
                                      CustomMenuItemOpCode.RadioInfo,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.SoftwareVersion,
                                      CustomMenuItemOpCode.SoftwareVersion,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadMenuItemCollection(CustomMenuItemName.DisplayInfo,
                                   CustomMenuItemOpCode.DisplayInfo,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            LoadMenuItemCollection(CustomMenuItemName.MicGain,
                                   CustomMenuItemOpCode.MicGain,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Temperature,
                                   CustomMenuItemOpCode.Temperature,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.BatteryStatus,
                                   CustomMenuItemOpCode.BatteryStatus,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            // View has nine entries here, ending with BatteryStatus at index 8.
            LoadMenuItemCollection(CustomMenuItemName.View,
                                   CustomMenuItemOpCode.View,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullMenuItem, _customMenuItem, _restrictedMenuItem, 1);

            CreateNewMenuObject(ref _fullMenuItem, ref _customMenuItem, ref _restrictedMenuItem);
            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);
            CreateNewMenuObject(ref _fullInnerSubMenu, ref _customInnerSubMenu, ref _restrictedInnerSubMenu);

            LoadMenuItemCollection(CustomMenuItemName.KeyLock,
                                   CustomMenuItemOpCode.KeyLock,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);
            CreateNewMenuObject(ref _fullInnerSubMenu, ref _customInnerSubMenu, ref _restrictedInnerSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.NightMode,
                                      CustomMenuItemOpCode.NightMode,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 4);

            LoadMenuItemCollection(CustomMenuItemName.NightDayMode,
                                   CustomMenuItemOpCode.NightDayMode,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullInnerSubMenu, _customInnerSubMenu, _restrictedInnerSubMenu, 3);

            CreateNewMenuObject(ref _fullInnerSubMenu, ref _customInnerSubMenu, ref _restrictedInnerSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.ScreenSaverTime,
                                      CustomMenuItemOpCode.ScreenSaverTime,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 4);

            LoadSubMenuItemCollection(CustomMenuItemName.ScreenSaverEnable,
                                      CustomMenuItemOpCode.ScreenSaverEnable,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 4);

            LoadMenuItemCollection(CustomMenuItemName.ScreenSaver,
                                   CustomMenuItemOpCode.ScreenSaver,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullInnerSubMenu, _customInnerSubMenu, _restrictedInnerSubMenu, 3);

            LoadMenuItemCollection(CustomMenuItemName.DisplaySettings,
                                   CustomMenuItemOpCode.DisplaySettings,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            LoadMenuItemCollection(CustomMenuItemName.Language,
                                   CustomMenuItemOpCode.Language,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Units,
                                   CustomMenuItemOpCode.Units,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            // Setup has four entries here (KeyLock, DisplaySettings, Language, Units), the count
            // at which the setters append KeyDefaults.
            LoadMenuItemCollection(CustomMenuItemName.Setup,
                                   CustomMenuItemOpCode.Setup,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   _fullMenuItem, _customMenuItem, _restrictedMenuItem, 1);

            CreateNewMenuObject(ref _fullMenuItem, ref _customMenuItem, ref _restrictedMenuItem);

            // Functions starts with Monitor and Talkaround, with no Scan, and has eight entries in
            // all.
            LoadMenuItemCollection(CustomMenuItemName.Monitor,
                                   CustomMenuItemOpCode.Monitor,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Talkaround,
                                   CustomMenuItemOpCode.Talkaround,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Priority,
                                   CustomMenuItemOpCode.Priority,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Nuisance,
                                   CustomMenuItemOpCode.Nuisance,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Emergency,
                                   CustomMenuItemOpCode.Emergency,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.DirectMode,
                                   CustomMenuItemOpCode.DirectMode,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Location,
                                   CustomMenuItemOpCode.Location,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Clock,
                                   CustomMenuItemOpCode.Clock,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Functions,
                                   CustomMenuItemOpCode.Functions,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   _fullMenuItem, _customMenuItem, _restrictedMenuItem, 1);

            CreateNewMenuObject(ref _fullMenuItem, ref _customMenuItem, ref _restrictedMenuItem);

            LoadMenuItemCollection(CustomMenuItemName.Tones,
                                   CustomMenuItemOpCode.Tones,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Alerts,
                                   CustomMenuItemOpCode.Alerts,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Clear,
                                   CustomMenuItemOpCode.Clear,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Reset,
                                   CustomMenuItemOpCode.Reset,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            // Other holds the four entries Tones, Alerts, Clear, Reset, the exact count the
            // setters look for before adding the option-switch entries.
            LoadMenuItemCollection(CustomMenuItemName.Other,
                                   CustomMenuItemOpCode.Other,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   _fullMenuItem, _customMenuItem, _restrictedMenuItem, 1);

            CreateNewMenuObject(ref _fullMenuItem, ref _customMenuItem, ref _restrictedMenuItem);
            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);
            CreateNewMenuObject(ref _fullInnerSubMenu, ref _customInnerSubMenu, ref _restrictedInnerSubMenu);

            // CallSetup starts with PttId and has five children, so a setter adds XmitToneEnDis at
            // 0 and then MicGainAdj at 6.
            LoadSubMenuItemCollection(CustomMenuItemName.PttId,
                                      CustomMenuItemOpCode.PttId,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.RxTone,
                                      CustomMenuItemOpCode.RxTone,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.TxTone,
                                      CustomMenuItemOpCode.TxTone,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.CallAlert,
                                      CustomMenuItemOpCode.CallAlert,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.AutoAnswer,
                                      CustomMenuItemOpCode.AutoAnswer,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadMenuItemCollection(CustomMenuItemName.CallSetup,
                                   CustomMenuItemOpCode.CallSetup,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   CustomMenuItemDisplay.True,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            // The quick menu is a leaf here, built with null buffers, so its SubMenu is null
            // rather than an empty list.
            LoadMenuItemCollection(CustomMenuItemName.CallSetupQuickMenu,
                                   CustomMenuItemOpCode.QuickMenu,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);

            // Transparent data holds only TxtPortEnable and TxtPortSettings; TxtPortSettings still
            // gets its level-4 BaudRate and Parity children.
            LoadSubMenuItemCollection(CustomMenuItemName.TxtPortEnable,
                                      CustomMenuItemOpCode.EnableTransparentPort,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            CreateNewMenuObject(ref _fullInnerSubMenu, ref _customInnerSubMenu, ref _restrictedInnerSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.TxtBaudRate,
                                      CustomMenuItemOpCode.BaudRate,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 4);

            LoadSubMenuItemCollection(CustomMenuItemName.TxtParity,
                                      CustomMenuItemOpCode.Parity,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 4);

            LoadMenuItemCollection(CustomMenuItemName.TxtPortSettings,
                                   CustomMenuItemOpCode.PortSettings,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullInnerSubMenu, _customInnerSubMenu, _restrictedInnerSubMenu, 3);

            LoadMenuItemCollection(CustomMenuItemName.TransparentDataSubMenu,
                                   CustomMenuItemOpCode.TranspData,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.GpsPosition,
                                      CustomMenuItemOpCode.GpsPosition,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.GpsSatellites,
                                      CustomMenuItemOpCode.GpsSatellites,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadMenuItemCollection(CustomMenuItemName.Gps,
                                   CustomMenuItemOpCode.Gps,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.ChannelUp,
                                      CustomMenuItemOpCode.ChannelUp,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.ChannelDown,
                                      CustomMenuItemOpCode.ChannelDown,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadMenuItemCollection(CustomMenuItemName.ChannelMenu,
                                   CustomMenuItemOpCode.ChannelMenu,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.MessageSend,
                                      CustomMenuItemOpCode.MessageSend,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.MessageInbox,
                                      CustomMenuItemOpCode.MessageInbox,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.MessageOutbox,
                                      CustomMenuItemOpCode.MessageOutbox,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.MessageDrafts,
                                      CustomMenuItemOpCode.MessageDrafts,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.MessageDelete,
                                      CustomMenuItemOpCode.MessageDelete,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.StatusSend,
                                      CustomMenuItemOpCode.StatusSend,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.StatusQuery,
                                      CustomMenuItemOpCode.StatusQuery,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            LoadMenuItemCollection(CustomMenuItemName.Messaging,
                                   CustomMenuItemOpCode.Messaging,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   CustomMenuItemDisplay.True,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);
            CreateNewMenuObject(ref _fullInnerSubMenu, ref _customInnerSubMenu, ref _restrictedInnerSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.OmuRegister,
                                      CustomMenuItemOpCode.OmuRegister,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 4);

            LoadMenuItemCollection(CustomMenuItemName.OmuRegistration,
                                   CustomMenuItemOpCode.OmuRegistration,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullInnerSubMenu, _customInnerSubMenu, _restrictedInnerSubMenu, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.OmuStatus,
                                      CustomMenuItemOpCode.OmuStatus,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.OmuLogin,
                                      CustomMenuItemOpCode.OmuLogin,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True,
                                      CustomMenuItemDisplay.True, 3);

            CreateNewMenuObject(ref _fullInnerSubMenu, ref _customInnerSubMenu, ref _restrictedInnerSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.OmuGroupJoin,
                                      CustomMenuItemOpCode.OmuGroupJoin,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 4);

            LoadSubMenuItemCollection(CustomMenuItemName.OmuGroupLeave,
                                      CustomMenuItemOpCode.OmuGroupLeave,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 4);

            LoadSubMenuItemCollection(CustomMenuItemName.OmuGroupList,
                                      CustomMenuItemOpCode.OmuGroupList,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 4);

            LoadMenuItemCollection(CustomMenuItemName.OmuGroups,
                                   CustomMenuItemOpCode.OmuGroups,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   _fullInnerSubMenu, _customInnerSubMenu, _restrictedInnerSubMenu, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.OmuLogout,
                                      CustomMenuItemOpCode.OmuLogout,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.OmuAffiliate,
                                      CustomMenuItemOpCode.OmuAffiliate,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            LoadSubMenuItemCollection(CustomMenuItemName.OmuDeaffiliate,
                                      CustomMenuItemOpCode.OmuDeaffiliate,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            // OmuServiceUses keeps the same seven children and the same Call index 6 as in
            // LoadMenuItems.
            LoadMenuItemCollection(CustomMenuItemName.OmuServiceUses,
                                   CustomMenuItemOpCode.OmuServiceUses,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 2);

            LoadMenuItemCollection(CustomMenuItemName.Roaming,
                                   CustomMenuItemOpCode.Roaming,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.SiteLock,
                                   CustomMenuItemOpCode.SiteLock,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            // SetCurrentSystem is a leaf here, and with no SsSct before it, it sits at Call index
            // 9 rather than 10.
            LoadMenuItemCollection(CustomMenuItemName.SetCurrentSystem,
                                   CustomMenuItemOpCode.SetCurrentSystem,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.True,
                                   null, null, null, 2);

            LoadMenuItemCollection(CustomMenuItemName.Registration,
                                   CustomMenuItemOpCode.Registration,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   null, null, null, 2);

            // Call ends with Registration and holds eleven entries, the count the setters' Call
            // block requires.
            LoadMenuItemCollection(CustomMenuItemName.Call,
                                   CustomMenuItemOpCode.Call,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   _fullMenuItem, _customMenuItem, _restrictedMenuItem, 1);

            CreateNewMenuObject(ref _fullMenuItem, ref _customMenuItem, ref _restrictedMenuItem);
            CreateNewMenuObject(ref _fullSubMenu, ref _customSubMenu, ref _restrictedSubMenu);

            LoadSubMenuItemCollection(CustomMenuItemName.About,
                                      CustomMenuItemOpCode.About,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.False,
                                      CustomMenuItemDisplay.True, 3);

            // Help, with About as its only child, ends the top level at index 5, as in
            // LoadMenuItems.
            LoadMenuItemCollection(CustomMenuItemName.Help,
                                   CustomMenuItemOpCode.Help,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   CustomMenuItemDisplay.False,
                                   _fullSubMenu, _customSubMenu, _restrictedSubMenu, 1);
        }

        /// <summary>
        /// Routes one item into all three trees at the depth menuLevel names: 1 is the main lists,
        /// 2 the level-2 buffers and 3 the level-3 buffers. AddNewMenuItem runs once per tree, each
        /// time with that tree's Display argument and child collection. Any other menuLevel adds
        /// nothing and raises no error.
        /// </summary>
        private void LoadMenuItemCollection(CustomMenuItemName _name, CustomMenuItemOpCode _opCode, CustomMenuItemDisplay _full, CustomMenuItemDisplay _custom, CustomMenuItemDisplay _restricted, ObservableCollection<ChildDataElementModel> fSubMenu, ObservableCollection<ChildDataElementModel> CSubMenu, ObservableCollection<ChildDataElementModel> rSubMenu, int menuLevel)
        {
            if (menuLevel == 1)
            {
                // Level 1 writes straight into the main lists and takes fSubMenu, CSubMenu and
                // rSubMenu as the children, as Help does with the level-3 buffers.
                AddNewMenuItem(_fullMainMenuItem, _name, _opCode, _full, fSubMenu);
                AddNewMenuItem(_customMainMenuItem, _name, _opCode, _custom, CSubMenu);
                AddNewMenuItem(_restrictedMainMenuItem, _name, _opCode, _restricted, rSubMenu);
            }
            else if (menuLevel == 2)
            {
                AddNewMenuItem(_fullMenuItem, _name, _opCode, _full, fSubMenu);
                AddNewMenuItem(_customMenuItem, _name, _opCode, _custom, CSubMenu);
                AddNewMenuItem(_restrictedMenuItem, _name, _opCode, _restricted, rSubMenu);
            }
            else if (menuLevel == 3)
            {
                // Level 3 places the item in the level-3 buffers while its own children come from
                // the arguments, normally the level-4 buffers, for entries such as NightDayMode or
                // OmuGroups.
                AddNewMenuItem(_fullSubMenu, _name, _opCode, _full, fSubMenu);
                AddNewMenuItem(_customSubMenu, _name, _opCode, _custom, CSubMenu);
                AddNewMenuItem(_restrictedSubMenu, _name, _opCode, _restricted, rSubMenu);
            }
        }

        /// <summary>
        /// Leaf variant: adds an item with a null SubMenu to each tree, at level 3 into the level-3
        /// buffers and at level 4 into the level-4 buffers. Any other level adds nothing.
        /// </summary>
        private void LoadSubMenuItemCollection(CustomMenuItemName _name, CustomMenuItemOpCode _opCode, CustomMenuItemDisplay _full, CustomMenuItemDisplay _custom, CustomMenuItemDisplay _restricted, int menuLevel)
        {
            if (menuLevel == 3)
            {
                AddNewMenuItem(_fullSubMenu, _name, _opCode, _full, null);
                AddNewMenuItem(_customSubMenu, _name, _opCode, _custom, null);
                AddNewMenuItem(_restrictedSubMenu, _name, _opCode, _restricted, null);
            }
            else if (menuLevel == 4)
            {
                AddNewMenuItem(_fullInnerSubMenu, _name, _opCode, _full, null);
                AddNewMenuItem(_customInnerSubMenu, _name, _opCode, _custom, null);
                AddNewMenuItem(_restrictedInnerSubMenu, _name, _opCode, _restricted, null);
            }
        }

        /// <summary>
        /// Creates one menu entry. The item comes from CurrentPersonalityModel.AddCollections,
        /// given this model and the target list; nothing else here adds it to menuCollection, so
        /// the lists fill only through that call. The result must be a
        /// CustomProgrammableMenuItemModel, because the as-cast otherwise yields null and the next
        /// assignment throws.
        /// </summary>
        private void AddNewMenuItem(ObservableCollection<ChildDataElementModel> menuCollection, CustomMenuItemName _name, CustomMenuItemOpCode _opCode, CustomMenuItemDisplay _display, ObservableCollection<ChildDataElementModel> _subMenu)
        {
            CustomProgrammableMenuItemModel model = this.CurrentPersonalityModel.AddCollections<CustomProgrammableMenuItemModel>(this, menuCollection) as CustomProgrammableMenuItemModel;
            model.MenuItemName = _name;
            model.OPCode = _opCode;
            // Enum ToString returns the member name, so Display holds the string "True" or
            // "False", the same literals the setters compare and write.
            model.Display = _display.ToString();
            // The buffer is stored by reference, which is why the builders replace buffers rather
            // than clear them.
            model.SubMenu = _subMenu;
        }

        /// <summary>
        /// Set Default Values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Sets the base defaults first, then this class's two fields, written directly to
            // their backing stores.
            base.SetDefaultValues();
            // "Full" matches the DefaultValue attribute on PrivLevel.
            this._privLevel = "Full";
            this._PortableMenuCompatability = false;
        }

        /// <summary>
        /// Re-links every item in the three trees. Reading through the public getters means an
        /// unset tree is an empty list, not null. Each foreach casts every entry to
        /// CustomProgrammableMenuItemModel, so any other ChildDataElementModel in a list throws
        /// InvalidCastException.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            foreach (CustomProgrammableMenuItemModel subMenu in FullMainMenuItem)
            {
                UpdateChildRererence(subMenu);
            }

            foreach (CustomProgrammableMenuItemModel subMenu in CustomMainMenuItem)
            {
                UpdateChildRererence(subMenu);
            }

            foreach (CustomProgrammableMenuItemModel subMenu in RestrictedMainMenuItem)
            {
                UpdateChildRererence(subMenu);
            }
        }

        /// <summary>
        /// Works depth-first, children first: each child subtree is handled before the node itself,
        /// so business rules run on the deepest items before their parents. Every node, at any
        /// depth, gets this menu model as its ParentModel, not the item above it.
        /// </summary>
        void UpdateChildRererence(CustomProgrammableMenuItemModel child)
        {
            // Leaf items built with null buffers are skipped by the null test. The foreach cast
            // applies to children just as it does in AssignReferenceOnID.
            if (child.SubMenu != null && child.SubMenu.Count > 0)
            {
                foreach (CustomProgrammableMenuItemModel item in child.SubMenu)
                {
                    UpdateChildRererence(item);
                }
            }
            // The links are set before the node's own AssignReferenceOnID and RunBusinessRule
            // calls, so those calls already see the personality model and the parent.
            child.CurrentPersonalityModel = this.CurrentPersonalityModel;
            child.ParentModel = this;
            child.AssignReferenceOnID();
            child.RunBusinessRule();
        }
    }
}
