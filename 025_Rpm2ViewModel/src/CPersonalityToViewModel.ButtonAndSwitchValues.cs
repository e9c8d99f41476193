/*
 * Translates radio-setting strings between the spelling stored in a personality and the label
 * shown to the user, for programmable buttons, top and front status icons, switch positions and
 * functions, the channel knob, auxiliary inputs and Wi-Fi security modes. Most mappers take a read
 * flag, true going from stored code to label and false going back. The button, switch-position and
 * auxiliary-input mappers instead test both spellings in one chain and let the value itself pick
 * the direction. Every mapper is a fixed sequence of checks with an early return, so a round trip
 * only works while each pair is listed on both sides with identical spellings. Two message-box
 * helpers let the user stop a conversion by clearing IsConvertSucessfull, and a lookup finds a
 * trunked channel or group by its Order.
 */
using RPM2_Model;
using System;
using System.Windows;
using Microsoft.VisualBasic;

namespace RPM2_ViewModel
{
    public partial class CPersonalityToViewModel : IDisposable
    {
        /// <summary>
        /// Maps a programmable-button value in either direction. Display labels and stored codes
        /// share one method, so the checks run in order and the first match wins. A stored code
        /// that is also a label, such as "NONE" or "UNASSIGNED", is read as a label.
        /// </summary>
        string GetButtonValue(string strButtonValue)
        {
            // "NONE" on the device side turns into "UNASSIGNED", and "UNASSIGNED" turns back into
            // "NONE" further down. A value can therefore flip each time it passes through,
            // depending on which side it came from.
            if (Compare(strButtonValue, "NONE"))
            {
                return "UNASSIGNED";
            }
            // Labels and codes often differ by more than spacing. "MONITOR TOGGLE" is stored as
            // "P25_SQUELCH", so no rule derives one spelling from the other, and a new entry must
            // be written out both here and in the reverse block.
            if (Compare(strButtonValue, "MONITOR TOGGLE"))
            {
                return "P25_SQUELCH";
            }
            if (Compare(strButtonValue, "SPEAKER MUTE"))
            {
                return "SPEAKER_MUTE";
            }
            if (Compare(strButtonValue, "FRONT BACKLIGHT TOGGLE"))
            {
                return "FRONT_BACKLIGHT_TOGGLE";
            }
            if (Compare(strButtonValue, "TOP BACKLIGHT TOGGLE"))
            {
                return "TOP_BACKLIGHT_TOGGLE";
            }
            if (Compare(strButtonValue, "FLASHLIGHT MODE"))
            {
                return "FLASHLIGHT_MODE";
            }
            // "FLIP TOP DISPLAY" shares no words with its code "INVERT_OLED"; only the matching
            // reverse branch brings the stored value back to this label.
            if (Compare(strButtonValue, "FLIP TOP DISPLAY"))
            {
                return "INVERT_OLED";
            }
            // Only the label "SCAN" is tested here; its stored form is "ENTER_SCAN", which the
            // reverse block turns back into "SCAN".
            if (Compare(strButtonValue, "SCAN"))
            {
                return "ENTER_SCAN";
            }
            if (Compare(strButtonValue, "LOCK KEYPAD"))
            {
                return "LOCK_KEYPAD";
            }
            if (Compare(strButtonValue, "NUISANCE DELETE"))
            {
                return "NUISANCE_DELETE";
            }
            // The label "TALKAROUND/REPEATER" maps to "TALKAROUND_DIRECT". The reverse branch
            // tests "TALKAROUND_REPEATER" and returns "TALKAROUND/DIRECT"; a separate branch reads
            // "TALKAROUND_DIRECT" back as "TALKAROUND/REPEATER".
            if (Compare(strButtonValue, "TALKAROUND/REPEATER"))
            {
                return "TALKAROUND_DIRECT";
            }
            if (Compare(strButtonValue, "SECURE CLEAR"))
            {
                return "SECURE_CLEAR";
            }
            // The "SYSTEM ..." labels map to "ZONE_..." codes, and the "ZONE ..." labels map to
            // "ZONE_ONLY_..." codes. Keep the two families separate when adding entries.
            if (Compare(strButtonValue, "SYSTEM UP"))
            {
                return "ZONE_UP";
            }
            if (Compare(strButtonValue, "SYSTEM DOWN"))
            {
                return "ZONE_DOWN";
            }
            // "SYSTEM UP WRAP" cannot be taken by the "SYSTEM UP" check above, because that check
            // compares the whole value, not a prefix.
            if (Compare(strButtonValue, "SYSTEM UP WRAP"))
            {
                return "ZONE_UP_WRAP";
            }
            if (Compare(strButtonValue, "SYSTEM DOWN WRAP"))
            {
                return "ZONE_DOWN_WRAP";
            }
            if (Compare(strButtonValue, "ZONE UP"))
            {
                return "ZONE_ONLY_UP";
            }
            if (Compare(strButtonValue, "ZONE DOWN"))
            {
                return "ZONE_ONLY_DOWN";
            }
            if (Compare(strButtonValue, "ZONE UP WRAP"))
            {
                return "ZONE_ONLY_UP_WRAP";
            }
            if (Compare(strButtonValue, "ZONE DOWN WRAP"))
            {
                return "ZONE_ONLY_DOWN_WRAP";
            }
            // "SELECT GROUP SET" is stored as "SELECT_SUPER_BANK"; when tracing a stored value
            // back to its label, search by the code, since the two names have nothing in common.
            if (Compare(strButtonValue, "SELECT GROUP SET"))
            {
                return "SELECT_SUPER_BANK";
            }
            if (Compare(strButtonValue, "DROP CALL"))
            {
                return "DROP_CALL";
            }
            if (Compare(strButtonValue, "SEND STATUS"))
            {
                return "SEND_STATUS";
            }
            if (Compare(strButtonValue, "SEND MESSAGE"))
            {
                return "SEND_MESSAGE";
            }
            // The slash in the label becomes an underscore in the code. This is the last label
            // check, so every value still unmatched is now tried as a stored code.
            if (Compare(strButtonValue, "MONITOR/CLEAR"))
            {
                return "MONITOR_CLEAR";
            }
            // From here on the branches go from stored code to display label, reversing the
            // entries above.
            if (Compare(strButtonValue, "UNASSIGNED"))
            {
                return "NONE";
            }
            // Worked example: a stored "ZONE_ONLY_DOWN" contains underscores, which no label in
            // the first block has, so it passes every label check, then every code check before
            // its own, and returns "ZONE DOWN"; feeding "ZONE DOWN" back in returns
            // "ZONE_ONLY_DOWN" from the first block.
            if (Compare(strButtonValue, "P25_SQUELCH"))
            {
                return "MONITOR TOGGLE";
            }
            if (Compare(strButtonValue, "SPEAKER_MUTE"))
            {
                return "SPEAKER MUTE";
            }
            if (Compare(strButtonValue, "FRONT_BACKLIGHT_TOGGLE"))
            {
                return "FRONT BACKLIGHT TOGGLE";
            }
            if (Compare(strButtonValue, "TOP_BACKLIGHT_TOGGLE"))
            {
                return "TOP BACKLIGHT TOGGLE";
            }
            if (Compare(strButtonValue, "FLASHLIGHT_MODE"))
            {
                return "FLASHLIGHT MODE";
            }
            if (Compare(strButtonValue, "INVERT_OLED"))
            {
                return "FLIP TOP DISPLAY";
            }
            if (Compare(strButtonValue, "ENTER_SCAN"))
            {
                return "SCAN";
            }
            if (Compare(strButtonValue, "LOCK_KEYPAD"))
            {
                return "LOCK KEYPAD";
            }
            if (Compare(strButtonValue, "NUISANCE_DELETE"))
            {
                return "NUISANCE DELETE";
            }
            if (Compare(strButtonValue, "TALKAROUND_REPEATER"))
            {
                return "TALKAROUND/DIRECT";
            }
            if (Compare(strButtonValue, "TALKAROUND_DIRECT"))
            {
                return "TALKAROUND/REPEATER";
            }
            if (Compare(strButtonValue, "SECURE_CLEAR"))
            {
                return "SECURE CLEAR";
            }
            if (Compare(strButtonValue, "ZONE_UP"))
            {
                return "SYSTEM UP";
            }
            if (Compare(strButtonValue, "ZONE_DOWN"))
            {
                return "SYSTEM DOWN";
            }
            if (Compare(strButtonValue, "ZONE_UP_WRAP"))
            {
                return "SYSTEM UP WRAP";
            }
            if (Compare(strButtonValue, "ZONE_DOWN_WRAP"))
            {
                return "SYSTEM DOWN WRAP";
            }
            // A value such as "ZONE UP" never reaches these branches, because its own label check
            // in the first block has already returned "ZONE_ONLY_UP".
            if (Compare(strButtonValue, "ZONE_ONLY_UP"))
            {
                return "ZONE UP";
            }
            if (Compare(strButtonValue, "ZONE_ONLY_DOWN"))
            {
                return "ZONE DOWN";
            }
            if (Compare(strButtonValue, "ZONE_ONLY_UP_WRAP"))
            {
                return "ZONE UP WRAP";
            }
            if (Compare(strButtonValue, "ZONE_ONLY_DOWN_WRAP"))
            {
                return "ZONE DOWN WRAP";
            }
            if (Compare(strButtonValue, "SELECT_SUPER_BANK"))
            {
                return "SELECT GROUP SET";
            }
            if (Compare(strButtonValue, "DROP_CALL"))
            {
                return "DROP CALL";
            }
            if (Compare(strButtonValue, "SEND_STATUS"))
            {
                return "SEND STATUS";
            }
            if (Compare(strButtonValue, "SEND_MESSAGE"))
            {
                return "SEND MESSAGE";
            }
            if (Compare(strButtonValue, "MONITOR_CLEAR"))
            {
                return "MONITOR/CLEAR";
            }

            // Any value not matched above, including an empty one, falls back to "UNASSIGNED".
            return "UNASSIGNED";
        }
        /// <summary>
        /// Maps a top status icon. When read is true it goes from stored code to display label;
        /// otherwise it goes from label to code. Entries such as "BLUETOOTH" and "NONE" are
        /// identical on both sides.
        /// </summary>
        string GetProgramStatusIconTopStatusTypeValue(string strButtonValue, bool read)
        {

            // Each direction only accepts its own side's spelling. For example, "BATTERY CAP"
            // passed with read set to true falls through to an empty string.
            if (read == true)
            {
                // Stored codes use underscores and labels use spaces, so "BATTERY_CAP" reads as
                // "BATTERY CAP" and the write branch turns it back. Each entry here needs a twin
                // in the else block, or the label it produces cannot be saved.
                if (Compare(strButtonValue, "BATTERY_CAP"))
                {
                    return "BATTERY CAP";
                }

                if (Compare(strButtonValue, "BLUETOOTH"))
                {
                    return "BLUETOOTH";
                }

                if (Compare(strButtonValue, "EMERGENCY"))
                {
                    return "EMERGENCY";
                }

                // "ENCRYPTED_TRAFFIC" reads as "ENCRYPTION" in this top-icon list but as
                // "ENCRYPTED TRAFFIC" in the front-icon mapper, so a label produced by one mapper
                // cannot be written back through the other.
                if (Compare(strButtonValue, "ENCRYPTED_TRAFFIC"))
                {
                    return "ENCRYPTION";
                }

                // "SCANNING" is shown as "SCAN MODE"; the write branch reverses exactly this pair
                // and accepts no other spelling.
                if (Compare(strButtonValue, "SCANNING"))
                {
                    return "SCAN MODE";
                }

                // "SIGSTRNGTH" is the stored spelling and must stay as written for the round trip
                // to work.
                if (Compare(strButtonValue, "SIGSTRNGTH"))
                {
                    return "SIGNAL STRENGTH";
                }

                if (Compare(strButtonValue, "TALKAROUND"))
                {
                    return "TALKAROUND";
                }

                if (Compare(strButtonValue, "NONE"))
                {
                    return "NONE";
                }

                if (Compare(strButtonValue, "WIFI"))
                {
                    return "WIFI";
                }

                // HAZARD_MODE appears only in the top-icon list, while ECHO_REDUCTION also appears
                // in the front list and is labelled "ECHO REDUCTION" in both.
                if (Compare(strButtonValue, "HAZARD_MODE"))
                {
                    return "HAZARD MODE";
                }

                if (Compare(strButtonValue, "ECHO_REDUCTION"))
                {
                    return "ECHO REDUCTION";
                }

            }
            else
            {
                // Write direction, mirroring the read branch entry for entry. A label added only
                // to the read side would be saved as an empty string.
                if (Compare(strButtonValue, "BATTERY CAP"))
                {
                    return "BATTERY_CAP";
                }

                if (Compare(strButtonValue, "BLUETOOTH"))
                {
                    return "BLUETOOTH";
                }

                if (Compare(strButtonValue, "EMERGENCY"))
                {
                    return "EMERGENCY";
                }

                // "ENCRYPTION" is the only label that writes ENCRYPTED_TRAFFIC here; the front
                // list's label "ENCRYPTED TRAFFIC" finds no match and returns an empty string if
                // passed to this method.
                if (Compare(strButtonValue, "ENCRYPTION"))
                {
                    return "ENCRYPTED_TRAFFIC";
                }

                if (Compare(strButtonValue, "SCAN MODE"))
                {
                    return "SCANNING";
                }

                if (Compare(strButtonValue, "SIGNAL STRENGTH"))
                {
                    return "SIGSTRNGTH";
                }

                if (Compare(strButtonValue, "TALKAROUND"))
                {
                    return "TALKAROUND";
                }

                if (Compare(strButtonValue, "NONE"))
                {
                    return "NONE";
                }

                if (Compare(strButtonValue, "WIFI"))
                {
                    return "WIFI";
                }

                if (Compare(strButtonValue, "HAZARD MODE"))
                {
                    return "HAZARD_MODE";
                }

                if (Compare(strButtonValue, "ECHO REDUCTION"))
                {
                    return "ECHO_REDUCTION";
                }
            }

            // An unknown value, or a value in the wrong direction, returns an empty string rather
            // than a default icon.
            return "";
        }
        /// <summary>
        /// Maps a front status icon, with read selecting code-to-label (true) or label-to-code
        /// (false). The front icon list is larger than the top one and includes extra codes.
        /// </summary>
        string GetProgramStatusIconFrontStatusTypeValue(string strButtonValue, bool read)
        {
            // read true goes from stored code to label, as in the top-icon mapper. Both branches
            // list their entries in the same order, which makes a missing twin easy to spot when
            // comparing them.
            if (read == true)
            {
                // "ALERTS_PRESENT" shortens to "ALERTS"; because the label drops a word, the code
                // cannot be recovered by swapping spaces and underscores.
                if (Compare(strButtonValue, "ALERTS_PRESENT"))
                {
                    return "ALERTS";
                }
                if (Compare(strButtonValue, "BATTERY_CAP"))
                {
                    return "BATTERY CAP";
                }
                // "LTESIGSTATUS" has no separators at all, while its label "LTE SIGNAL STATUS" has
                // three words; both spellings must match exactly as written.
                if (Compare(strButtonValue, "LTESIGSTATUS"))
                {
                    return "LTE SIGNAL STATUS";
                }
                if (Compare(strButtonValue, "BLUETOOTH"))
                {
                    return "BLUETOOTH";
                }
                if (Compare(strButtonValue, "SIGSTRNGTH"))
                {
                    return "SIGNAL STRENGTH";
                }
                if (Compare(strButtonValue, "CONV_SITE_REG"))
                {
                    return "CONV SITE REG";
                }
                if (Compare(strButtonValue, "GLOBAL_ENCRYPT"))
                {
                    return "GLOBAL ENCRYPTION";
                }
                // "GPSTRACK" is shown simply as "GPS", and the write branch maps "GPS" back to
                // "GPSTRACK".
                if (Compare(strButtonValue, "GPSTRACK"))
                {
                    return "GPS";
                }

                if (Compare(strButtonValue, "MONITOR"))
                {
                    return "MONITOR";
                }
                if (Compare(strButtonValue, "NOISE_CANCEL"))
                {
                    return "NOISE CANCELLATION";
                }
                if (Compare(strButtonValue, "OTAR"))
                {
                    return "OTAR";
                }
                if (Compare(strButtonValue, "NONE"))
                {
                    return "NONE";
                }
                // The code is "PTT_DISABLE" but the label is "PTT DISABLED", with a trailing D;
                // likewise "RECEIVED_MAIL" is shown as "RX MAIL" below.
                if (Compare(strButtonValue, "PTT_DISABLE"))
                {
                    return "PTT DISABLED";
                }
                if (Compare(strButtonValue, "DATA_TRAFFIC"))
                {
                    return "DATA TRAFFIC";
                }
                if (Compare(strButtonValue, "RECEIVED_MAIL"))
                {
                    return "RX MAIL";
                }
                if (Compare(strButtonValue, "TRANSMIT_POWER"))
                {
                    return "TRANSMIT POWER";
                }
                // The front list labels this code "ENCRYPTED TRAFFIC", unlike the top list's
                // "ENCRYPTION"; the write branch here accepts only "ENCRYPTED TRAFFIC".
                if (Compare(strButtonValue, "ENCRYPTED_TRAFFIC"))
                {
                    return "ENCRYPTED TRAFFIC";
                }
                if (Compare(strButtonValue, "SPEAKER_MUTE"))
                {
                    return "SPEAKER MUTE";
                }
                if (Compare(strButtonValue, "TALKAROUND"))
                {
                    return "TALKAROUND";
                }
                if (Compare(strButtonValue, "TONES_DISABLED"))
                {
                    return "TONES DISABLED";
                }
                if (Compare(strButtonValue, "TRANSMIT_DISABLED"))
                {
                    return "TRANSMIT DISABLED";
                }
                // VDOC, FAILSOFT, OTAR and MONITOR pass through unchanged, but they still need an
                // entry on both sides, or they fall through to the empty string.
                if (Compare(strButtonValue, "VDOC"))
                {
                    return "VDOC";
                }
                if (Compare(strButtonValue, "FAILSOFT"))
                {
                    return "FAILSOFT";
                }
                // "TYPE99" gains a space as "TYPE 99", while "MAN_DOWN_ENABLED" below loses one as
                // "MANDOWN ENABLED"; the write branch has to repeat these exact spellings.
                if (Compare(strButtonValue, "TYPE99"))
                {
                    return "TYPE 99";
                }
                if (Compare(strButtonValue, "WIFI_AP"))
                {
                    return "WIFI AP";
                }
                if (Compare(strButtonValue, "MAN_DOWN_ENABLED"))
                {
                    return "MANDOWN ENABLED";
                }

                // "GPS_ANTENNA_DETACHED" reads as "NONE". The write branch has no entry for it, so
                // saving stores "NONE" and this code does not survive a round trip.
                if (Compare(strButtonValue, "GPS_ANTENNA_DETACHED"))
                {
                    return "NONE";
                }
                if (Compare(strButtonValue, "EMERGENCY"))
                {
                    return "EMERGENCY";
                }
                if (Compare(strButtonValue, "WIFI"))
                {
                    return "WIFI";
                }
                if (Compare(strButtonValue, "ECHO_REDUCTION"))
                {
                    return "ECHO REDUCTION";
                }
            }
            else
            {
                // Write direction. The labels must be the exact strings the read branch returns,
                // such as "ALERTS" for ALERTS_PRESENT and "PTT DISABLED" for PTT_DISABLE.
                if (Compare(strButtonValue, "ALERTS"))
                {
                    return "ALERTS_PRESENT";
                }
                if (Compare(strButtonValue, "BATTERY CAP"))
                {
                    return "BATTERY_CAP";
                }
                if (Compare(strButtonValue, "LTE SIGNAL STATUS"))
                {
                    return "LTESIGSTATUS";
                }
                if (Compare(strButtonValue, "BLUETOOTH"))
                {
                    return "BLUETOOTH";
                }
                if (Compare(strButtonValue, "SIGNAL STRENGTH"))
                {
                    return "SIGSTRNGTH";
                }
                if (Compare(strButtonValue, "CONV SITE REG"))
                {
                    return "CONV_SITE_REG";
                }
                if (Compare(strButtonValue, "GLOBAL ENCRYPTION"))
                {
                    return "GLOBAL_ENCRYPT";
                }
                if (Compare(strButtonValue, "GPS"))
                {
                    return "GPSTRACK";
                }
                if (Compare(strButtonValue, "MONITOR"))
                {
                    return "MONITOR";
                }
                if (Compare(strButtonValue, "NOISE CANCELLATION"))
                {
                    return "NOISE_CANCEL";
                }
                if (Compare(strButtonValue, "OTAR"))
                {
                    return "OTAR";
                }
                if (Compare(strButtonValue, "NONE"))
                {
                    return "NONE";
                }
                if (Compare(strButtonValue, "PTT DISABLED"))
                {
                    return "PTT_DISABLE";
                }
                if (Compare(strButtonValue, "DATA TRAFFIC"))
                {
                    return "DATA_TRAFFIC";
                }
                if (Compare(strButtonValue, "RX MAIL"))
                {
                    return "RECEIVED_MAIL";
                }
                if (Compare(strButtonValue, "TRANSMIT POWER"))
                {
                    return "TRANSMIT_POWER";
                }
                if (Compare(strButtonValue, "ENCRYPTED TRAFFIC"))
                {
                    return "ENCRYPTED_TRAFFIC";
                }
                if (Compare(strButtonValue, "SPEAKER MUTE"))
                {
                    return "SPEAKER_MUTE";
                }
                if (Compare(strButtonValue, "TALKAROUND"))
                {
                    return "TALKAROUND";
                }
                if (Compare(strButtonValue, "TONES DISABLED"))
                {
                    return "TONES_DISABLED";
                }
                if (Compare(strButtonValue, "TRANSMIT DISABLED"))
                {
                    return "TRANSMIT_DISABLED";
                }
                if (Compare(strButtonValue, "VDOC"))
                {
                    return "VDOC";
                }
                if (Compare(strButtonValue, "FAILSOFT"))
                {
                    return "FAILSOFT";
                }
                if (Compare(strButtonValue, "TYPE 99"))
                {
                    return "TYPE99";
                }
                if (Compare(strButtonValue, "WIFI AP"))
                {
                    return "WIFI_AP";
                }
                if (Compare(strButtonValue, "MANDOWN ENABLED"))
                {
                    return "MAN_DOWN_ENABLED";
                }
                if (Compare(strButtonValue, "EMERGENCY"))
                {
                    return "EMERGENCY";
                }
                if (Compare(strButtonValue, "WIFI"))
                {
                    return "WIFI";
                }
                if (Compare(strButtonValue, "ECHO REDUCTION"))
                {
                    return "ECHO_REDUCTION";
                }
            }

            // An unknown value, or a value in the wrong direction, returns an empty string.
            return "";
        }

        /// <summary>
        /// Maps a switch position between its letter label and its numeric index. switchType false
        /// means a two-position switch; true means a lettered switch with positions A to P, which
        /// map to indices 0 to 15. For example, "C" maps to "2" and "2" maps back to "C".
        /// </summary>
        string GetSwitchesPositionValue(string strItem, bool switchType)
        {
            // switchType selects which set of values applies, and the same string can mean
            // different things on the two paths: "0" reads as "Ø/O" here but as "A" on the
            // lettered path.
            if (switchType == false) //Two-Position Switch
            {
                // The two-position switch has only one stored position, "0", which is shown as
                // "Ø/O". Any other value on this path returns an empty string.
                if (Compare(strItem, "Ø/O"))
                {
                    return "0";
                }
                else if (Compare(strItem, "0"))
                {
                    return "Ø/O";
                }
            }
            else
            {
                // Letters and indices share one chain, so the value itself decides the direction:
                // a letter from A to P returns its index, and a string from "0" to "15" returns a
                // letter. For example, "K" returns "10", and "10" returns "K".
                if (Compare(strItem, "A"))
                {
                    return "0";
                }
                else if (Compare(strItem, "B"))
                {
                    return "1";
                }
                else if (Compare(strItem, "C"))
                {
                    return "2";
                }
                else if (Compare(strItem, "D"))
                {
                    return "3";
                }
                else if (Compare(strItem, "E"))
                {
                    return "4";
                }
                else if (Compare(strItem, "F"))
                {
                    return "5";
                }
                else if (Compare(strItem, "G"))
                {
                    return "6";
                }
                else if (Compare(strItem, "H"))
                {
                    return "7";
                }
                else if (Compare(strItem, "I"))
                {
                    return "8";
                }
                else if (Compare(strItem, "J"))
                {
                    return "9";
                }
                else if (Compare(strItem, "K"))
                {
                    return "10";
                }
                else if (Compare(strItem, "L"))
                {
                    return "11";
                }
                else if (Compare(strItem, "M"))
                {
                    return "12";
                }
                else if (Compare(strItem, "N"))
                {
                    return "13";
                }
                else if (Compare(strItem, "O"))
                {
                    // The letter "O" is checked here before the digit branches. The digit "0" is a
                    // different character and reaches its own check below.
                    return "14";
                }
                else if (Compare(strItem, "P"))
                {
                    return "15";
                }
                else if (Compare(strItem, "0"))
                {
                    return "A";
                }
                else if (Compare(strItem, "1"))
                {
                    return "B";
                }
                else if (Compare(strItem, "2"))
                {
                    return "C";
                }
                else if (Compare(strItem, "3"))
                {
                    return "D";
                }
                else if (Compare(strItem, "4"))
                {
                    return "E";
                }
                else if (Compare(strItem, "5"))
                {
                    return "F";
                }
                else if (Compare(strItem, "6"))
                {
                    return "G";
                }
                else if (Compare(strItem, "7"))
                {
                    return "H";
                }
                else if (Compare(strItem, "8"))
                {
                    return "I";
                }
                else if (Compare(strItem, "9"))
                {
                    return "J";
                }
                else if (Compare(strItem, "10"))
                {
                    return "K";
                }
                else if (Compare(strItem, "11"))
                {
                    return "L";
                }
                else if (Compare(strItem, "12"))
                {
                    return "M";
                }
                else if (Compare(strItem, "13"))
                {
                    return "N";
                }
                else if (Compare(strItem, "14"))
                {
                    return "O";
                }
                else if (Compare(strItem, "15"))
                {
                    return "P";
                }
            }

            // An unmatched value, including an index above 15, returns an empty string.
            return String.Empty;
        }
        /// <summary>
        /// Maps a channel switch function. With read true it goes from the stored FUNC_ code to the
        /// display label; otherwise it goes the other way.
        /// </summary>
        string GetSwitchesOpCodeValueForChannelSwitch(string strItem, bool read)
        {
            // read true maps a stored FUNC_ code to its label. The labels differ from the button
            // and volume-switch lists, such as the hyphen in "TALK-AROUND", so each list keeps its
            // own spellings.
            if (read == true)
            {
                if (Compare(strItem, "FUNC_NOOP"))
                {
                    return "NONE";
                }
                else if (Compare(strItem, "FUNC_SCAN_ENABLE"))
                {
                    return "SCAN";
                }
                else if (Compare(strItem, "FUNC_TALKAROUND"))
                {
                    return "TALK-AROUND";
                }
                else if (Compare(strItem, "FUNC_LOCK_KEYPAD"))
                {
                    return "KEYPAD LOCK";
                }
                else if (Compare(strItem, "FUNC_CHANNEL_BANK_SELECT"))
                {
                    // "FUNC_CHANNEL_BANK_SELECT" is shown as "SYSTEM/CHANNEL BANK", while
                    // "FUNC_SYSTEM_SELECT" below is shown as just "SYSTEM"; the two labels must
                    // stay distinct so the write branch can tell them apart.
                    return "SYSTEM/CHANNEL BANK";
                }
                else if (Compare(strItem, "FUNC_SET_TX_POWER_HIGH"))
                {
                    return "HIGH POWER TX";
                }
                else if (Compare(strItem, "FUNC_SET_TX_POWER_LOW"))
                {
                    return "LOW POWER TX";
                }
                else if (Compare(strItem, "FUNC_ZONE_SELECT"))
                {
                    // "ZONE" and "ZONE MODE" are separate functions with separate codes,
                    // FUNC_ZONE_SELECT and FUNC_ZONEMODE.
                    return "ZONE";
                }
                else if (Compare(strItem, "FUNC_ZONEMODE"))
                {
                    return "ZONE MODE";
                }
                else if (Compare(strItem, "FUNC_SYSTEM_SELECT"))
                {
                    return "SYSTEM";
                }
                else if (Compare(strItem, "FUNC_RADIO_LOCK"))
                {
                    return "RADIO LOCK";
                }
                else if (Compare(strItem, "FUNC_BLUETOOTH_ENABLE"))
                {
                    return "BLUETOOTH";
                }
            }
            else
            {
                // Write direction. Each label maps back to the FUNC_ code it came from, so these
                // pairs must mirror the read branch exactly.
                if (Compare(strItem, "NONE"))
                {
                    return "FUNC_NOOP";
                }
                else if (Compare(strItem, "SCAN"))
                {
                    return "FUNC_SCAN_ENABLE";
                }
                else if (Compare(strItem, "TALK-AROUND"))
                {
                    return "FUNC_TALKAROUND";
                }
                else if (Compare(strItem, "KEYPAD LOCK"))
                {
                    return "FUNC_LOCK_KEYPAD";
                }
                else if (Compare(strItem, "SYSTEM/CHANNEL BANK"))
                {
                    return "FUNC_CHANNEL_BANK_SELECT";
                }
                else if (Compare(strItem, "HIGH POWER TX"))
                {
                    return "FUNC_SET_TX_POWER_HIGH";
                }
                else if (Compare(strItem, "LOW POWER TX"))
                {
                    return "FUNC_SET_TX_POWER_LOW";
                }
                else if (Compare(strItem, "ZONE"))
                {
                    return "FUNC_ZONE_SELECT";
                }
                else if (Compare(strItem, "ZONE MODE"))
                {
                    return "FUNC_ZONEMODE";
                }
                else if (Compare(strItem, "SYSTEM"))
                {
                    return "FUNC_SYSTEM_SELECT";
                }
                else if (Compare(strItem, "RADIO LOCK"))
                {
                    return "FUNC_RADIO_LOCK";
                }
                else if (Compare(strItem, "BLUETOOTH"))
                {
                    return "FUNC_BLUETOOTH_ENABLE";
                }
            }

            // An unknown function returns an empty string rather than "NONE", so the caller has to
            // handle the empty case.
            return String.Empty;

        }
        /// <summary>
        /// Maps a volume switch toggle function. Its labels end in " ON/OFF", so they differ from
        /// the channel switch labels even where the same FUNC_ code is used, as with
        /// FUNC_LOCK_KEYPAD.
        /// </summary>
        string GetSwitchesOpCodeValueForVolumeSwitch(string strItem, bool read)
        {
            // Only toggle functions appear here. FUNC_SECUR_ENABLE_TGL, FUNC_SET_TX_DISABLE,
            // FUNC_STEALTH_ENABLE, FUNC_ECI_TIMEOUT, FUNC_HAZARD_ENABLE and FUNC_ECHO_REDUCT are
            // absent from the channel switch list, and FUNC_NOOP is absent here, so a stored
            // FUNC_NOOP reads as an empty string on a volume switch.
            if (read == true)
            {
                if (Compare(strItem, "FUNC_SECUR_ENABLE_TGL"))
                {
                    return "ENCRYPTION ON/OFF";
                }
                else if (Compare(strItem, "FUNC_LOCK_KEYPAD"))
                {
                    return "KEYPAD LOCK ON/OFF";
                }
                else if (Compare(strItem, "FUNC_SCAN_ENABLE"))
                {
                    return "SCAN ON/OFF";
                }
                else if (Compare(strItem, "FUNC_TALKAROUND"))
                {
                    // The hyphenated "TALK-AROUND" matches the channel switch spelling; the button
                    // and status-icon lists spell it "TALKAROUND".
                    return "TALK-AROUND ON/OFF";
                }
                else if (Compare(strItem, "FUNC_SET_TX_DISABLE"))
                {
                    return "TX DISABLED ON/OFF";
                }
                else if (Compare(strItem, "FUNC_BLUETOOTH_ENABLE"))
                {
                    return "BLUETOOTH ON/OFF";
                }
                else if (Compare(strItem, "FUNC_STEALTH_ENABLE"))
                {
                    return "STEALTH MODE ON/OFF";
                }
                else if (Compare(strItem, "FUNC_ECI_TIMEOUT"))
                {
                    // FUNC_ECI_TIMEOUT also appears among the auxiliary inputs, labelled
                    // "Emergency Check-In Timer"; which label a code gets depends only on which
                    // mapper is called.
                    return "EMER CHECK-IN TIMER ON/OFF";
                }
                else if (Compare(strItem, "FUNC_HAZARD_ENABLE"))
                {
                    return "HAZARD MODE ON/OFF";
                }
                else if (Compare(strItem, "FUNC_ECHO_REDUCT"))
                {
                    return "ECHO REDUCTION ON/OFF";
                }
                else if (Compare(strItem, "FUNC_RADIO_LOCK"))
                {
                    return "RADIO LOCK ON/OFF";
                }
            }
            else
            {
                // Write direction. Every label keeps its " ON/OFF" suffix, so a channel-switch
                // label such as "SCAN" finds no match here and returns an empty string.
                if (Compare(strItem, "ENCRYPTION ON/OFF"))
                {
                    return "FUNC_SECUR_ENABLE_TGL";
                }
                else if (Compare(strItem, "KEYPAD LOCK ON/OFF"))
                {
                    return "FUNC_LOCK_KEYPAD";
                }
                else if (Compare(strItem, "SCAN ON/OFF"))
                {
                    return "FUNC_SCAN_ENABLE";
                }
                else if (Compare(strItem, "TALK-AROUND ON/OFF"))
                {
                    return "FUNC_TALKAROUND";
                }
                else if (Compare(strItem, "TX DISABLED ON/OFF"))
                {
                    return "FUNC_SET_TX_DISABLE";
                }
                else if (Compare(strItem, "BLUETOOTH ON/OFF"))
                {
                    return "FUNC_BLUETOOTH_ENABLE";
                }
                else if (Compare(strItem, "STEALTH MODE ON/OFF"))
                {
                    return "FUNC_STEALTH_ENABLE";
                }
                else if (Compare(strItem, "EMER CHECK-IN TIMER ON/OFF"))
                {
                    return "FUNC_ECI_TIMEOUT";
                }
                else if (Compare(strItem, "HAZARD MODE ON/OFF"))
                {
                    return "FUNC_HAZARD_ENABLE";
                }
                else if (Compare(strItem, "ECHO REDUCTION ON/OFF"))
                {
                    return "FUNC_ECHO_REDUCT";
                }
                else if (Compare(strItem, "RADIO LOCK ON/OFF"))
                {
                    return "FUNC_RADIO_LOCK";
                }
            }

            // An unknown function returns an empty string.
            return String.Empty;

        }
        /// <summary>
        /// Converts a Wi-Fi security mode between its numeric code "0" to "4" and its display name.
        /// Unlike the other mappers, unknown input never gives an empty string: reading falls back
        /// to "NONE", and writing falls back to "1", the code for "NONE".
        /// </summary>
        string GetNetworkWpaItem(string strButtonValue, bool read)
        {
            // Every branch below assigns ret, so this empty initial value is never what the method
            // returns.
            string ret = string.Empty;

            if (read == true)
            {
                // read true goes from numeric code to name. For example, "3" returns "WPA2", and
                // "WPA2" written back returns "3".
                if (Compare(strButtonValue, "0"))
                {
                    ret = "AUTO";
                }
                else if (Compare(strButtonValue, "1"))
                {
                    ret = "NONE";
                }
                else if (Compare(strButtonValue, "2"))
                {
                    ret = "WPA";
                }
                else if (Compare(strButtonValue, "3"))
                {
                    ret = "WPA2";
                }
                else if (Compare(strButtonValue, "4"))
                {
                    ret = "EAP-TLS";
                }
                else
                {
                    // Codes outside "0" to "4", including an empty string, are shown as "NONE".
                    ret = "NONE";
                }
            }
            else
            {
                if (Compare(strButtonValue, "AUTO"))
                {
                    ret = "0";
                }
                else if (Compare(strButtonValue, "NONE"))
                {
                    ret = "1";
                }
                else if (Compare(strButtonValue, "WPA"))
                {
                    ret = "2";
                }
                else if (Compare(strButtonValue, "WPA2")
                    || Compare(strButtonValue, "WPA2-PSK"))
                {
                    // "WPA2" and "WPA2-PSK" both write as "3", but reading "3" gives "WPA2", so
                    // "WPA2-PSK" becomes "WPA2" after one round trip.
                    ret = "3";
                }
                else if (Compare(strButtonValue, "EAP-TLS"))
                {
                    ret = "4";
                }
                else
                {
                    // An unknown name saves as "1", which the read branch shows as "NONE", so the
                    // fallbacks on the two sides agree with each other.
                    ret = "1";
                }

            }

            return ret;
        }
        /// <summary>
        /// Maps the channel knob mode between FUNC_SYSTEM/FUNC_GROUP and SYSTEM/GROUP. Any other
        /// value returns an empty string.
        /// </summary>
        string GetSwitchesOpCodeValueForChannelKnob(string strItem, bool read)
        {
            // Only two modes exist. read true turns FUNC_SYSTEM or FUNC_GROUP into SYSTEM or
            // GROUP, and false reverses the mapping.
            if (read == true)
            {
                if (Compare(strItem, "FUNC_SYSTEM"))
                {
                    return "SYSTEM";
                }
                else if (Compare(strItem, "FUNC_GROUP"))
                {
                    return "GROUP";
                }
            }
            else
            {
                if (Compare(strItem, "SYSTEM"))
                {
                    return "FUNC_SYSTEM";
                }
                else if (Compare(strItem, "GROUP"))
                {
                    return "FUNC_GROUP";
                }
            }

            // Also reached for a valid value passed in the wrong direction, such as "SYSTEM" with
            // read set to true.
            return String.Empty;

        }
        /// <summary>
        /// Flips every character: '-' becomes '_' and everything else becomes '-'. The result
        /// always has the same length, and "-_-" becomes "_-_". Applying it twice only gives back
        /// the original when the input holds just '-' and '_'. A null value throws.
        /// </summary>
        string InvertExternalIOOutputLine(string value)
        {
            // ToCharArray returns a new array, so the loop edits a copy and the caller's string is
            // not changed.
            char[] arr = value.ToCharArray();

            for (int i = 0; i < arr.Length; i++)
            {
                // Only '-' becomes '_'; '_' and every other character become '-'. For example,
                // "_x-" turns into "--_".
                if (arr[i] == '-')
                {
                    arr[i] = '_';
                }
                else
                {
                    arr[i] = '-';
                }
            }

            // An empty input gives an empty string, because the loop never runs.
            return new string(arr);
        }
        /// <summary>
        /// Asks a Yes/No question. Any answer other than Yes, including closing the box, clears
        /// IsConvertSucessfull. A Yes leaves the flag unchanged and never sets it back to true.
        /// </summary>
        void ShowRPMMsgBox(string message)
        {
            // Both message-box helpers pass the same title text; only the button set differs.
            MessageBoxResult result = RPMMessageBox.Show(message, "Radio Personality Manager 2", MessageBoxButton.YesNo);

            // The flag is only ever cleared here, so after one declined prompt, a later Yes still
            // leaves the conversion marked unsuccessful.
            if (result != MessageBoxResult.Yes)
            {
                IsConvertSucessfull = false;
            }
        }

        /// <summary>
        /// Shows an acknowledgement only. The result is not used and the conversion state is not
        /// changed.
        /// </summary>
        void DisplayOKRPMMsgBox(string message)
        {
            // Same title as ShowRPMMsgBox, with a single OK button.
            MessageBoxResult result = RPMMessageBox.Show(message, "Radio Personality Manager 2", MessageBoxButton.OK);

        }

        /// <summary>
        /// Maps an auxiliary input in both directions, with each label paired with its FUNC_ code.
        /// The comparison is an exact, case-sensitive == rather than Compare. "Auxillary" is
        /// spelled this way in both directions, so changing it on one side breaks the pairing. An
        /// unknown or null value returns an empty string.
        /// </summary>
        string GetAuxiliaryInputs(string value)
        {
            // strAUX keeps this empty value whenever no branch below matches.
            string strAUX = "";

            // Each label check sits just before the check for its code. Order does not change any
            // result, because no label is spelled the same as any code.
            if (value == "No Function")
            {
                strAUX = "FUNC_NOOP";
            }
            else if (value == "FUNC_NOOP")
            {
                strAUX = "No Function";
            }
            else if (value == "Alarm Enable 1")
            {
                strAUX = "FUNC_EIO_ALARM_1";
            }
            else if (value == "FUNC_EIO_ALARM_1")
            {
                strAUX = "Alarm Enable 1";
            }
            else if (value == "Alarm Enable 2")
            {
                strAUX = "FUNC_EIO_ALARM_2";
            }
            else if (value == "FUNC_EIO_ALARM_2")
            {
                strAUX = "Alarm Enable 2";
            }
            else if (value == "Alarm Enable 3")
            {
                strAUX = "FUNC_EIO_ALARM_3";
            }
            else if (value == "FUNC_EIO_ALARM_3")
            {
                strAUX = "Alarm Enable 3";
            }
            else if (value == "Auxillary Enable 1")
            {
                strAUX = "FUNC_EIO_AUX_1";
            }
            else if (value == "FUNC_EIO_AUX_1")
            {
                strAUX = "Auxillary Enable 1";
            }
            else if (value == "Auxillary Enable 2")
            {
                strAUX = "FUNC_EIO_AUX_2";
            }
            else if (value == "FUNC_EIO_AUX_2")
            {
                strAUX = "Auxillary Enable 2";
            }
            else if (value == "Auxillary Enable 3")
            {
                strAUX = "FUNC_EIO_AUX_3";
            }
            else if (value == "FUNC_EIO_AUX_3")
            {
                strAUX = "Auxillary Enable 3";
            }
            else if (value == "Hook Switch")
            {
                // The exact == keeps "Hook Switch" and "Inverted Hook Switch" apart, even though
                // one label contains the other.
                strAUX = "FUNC_HOOK_SW";
            }
            else if (value == "FUNC_HOOK_SW")
            {
                strAUX = "Hook Switch";
            }
            else if (value == "Inverted Hook Switch")
            {
                strAUX = "FUNC_INV_HOOK_SW";
            }
            else if (value == "FUNC_INV_HOOK_SW")
            {
                strAUX = "Inverted Hook Switch";
            }
            else if (value == "PTT")
            {
                // "PTT" and "Alternative PTT" map to FUNC_PTT and FUNC_ALT_PTT; as with the hook
                // pair, only an exact match selects either one.
                strAUX = "FUNC_PTT";
            }
            else if (value == "FUNC_PTT")
            {
                strAUX = "PTT";
            }
            else if (value == "Alternative PTT")
            {
                strAUX = "FUNC_ALT_PTT";
            }
            else if (value == "FUNC_ALT_PTT")
            {
                strAUX = "Alternative PTT";
            }
            else if (value == "Public Address")
            {
                strAUX = "FUNC_PUB_ADDR";
            }
            else if (value == "FUNC_PUB_ADDR")
            {
                strAUX = "Public Address";
            }
            else if (value == "External Speaker")
            {
                strAUX = "FUNC_EXT_SPKR";
            }
            else if (value == "FUNC_EXT_SPKR")
            {
                strAUX = "External Speaker";
            }
            else if (value == "Cmd Mute")
            {
                // "Cmd Mute" must match in this mixed case; "CMD MUTE" returns an empty string.
                strAUX = "FUNC_CMD_MUTE";
            }
            else if (value == "FUNC_CMD_MUTE")
            {
                strAUX = "Cmd Mute";
            }
            else if (value == "Emergency")
            {
                strAUX = "FUNC_EMERGENCY_CALL";
            }
            else if (value == "FUNC_EMERGENCY_CALL")
            {
                strAUX = "Emergency";
            }
            else if (value == "Emergency Check-In Timer")
            {
                // "Emergency" and "Emergency Check-In Timer" map to different codes. The exact
                // match stops the shorter label from taking the longer one.
                strAUX = "FUNC_ECI_TIMEOUT";
            }
            else if (value == "FUNC_ECI_TIMEOUT")
            {
                strAUX = "Emergency Check-In Timer";
            }
            else if (value == "Private")
            {
                strAUX = "FUNC_PRIVATE";
            }
            else if (value == "FUNC_PRIVATE")
            {
                strAUX = "Private";
            }
            else if (value == "Normal Transmit Inhibit")
            {
                // "Normal Transmit Inhibit" is stored as FUNC_NORMAL_TRANSMIT; the word "Inhibit"
                // exists only in the label.
                strAUX = "FUNC_NORMAL_TRANSMIT";
            }
            else if (value == "FUNC_NORMAL_TRANSMIT")
            {
                strAUX = "Normal Transmit Inhibit";
            }


            // The result is the opposite-side spelling of value, or the empty string set at the
            // start.
            return strAUX;
        }

        /// <summary>
        /// Returns the first channel or group in a TrunkSetModel whose Order exactly equals Order,
        /// using an ordinal string comparison. It returns null when Order is null or empty, when
        /// setObject is not a TrunkSetModel, or when nothing matches.
        /// </summary>
        object GetTrunkedChannelFromOrder(object setObject, string Order)
        {
            // The IsNullOrEmpty test means an empty Order is never matched, even against an item
            // whose own Order is empty.
            if (!string.IsNullOrEmpty(Order) && setObject is TrunkSetModel)
            {
                // The is test above guarantees that this as cast yields a non-null set.
                var set = setObject as TrunkSetModel;
                // Duplicate Order values resolve to the first entry in list order.
                foreach (var item in set.ListOfChannelOrGroup)
                {
                    // An item whose Order is null never equals the non-empty Order, so such items
                    // are skipped.
                    if (item.Order == Order)
                        return item;
                }
            }

            // A null result covers three cases: no usable Order, a setObject that is not a
            // TrunkSetModel, or no match.
            return null;
        }
    }
}
