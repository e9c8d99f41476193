/*
 * Defines named groups of ErrorHandlingForRadios members, each built by OR-ing radio models
 * together. The groups cover portables, mobiles and CH models per product line, whole product
 * lines, everything, and everything minus certain models. A lookup from Radios identifiers to
 * their ErrorHandlingForRadios counterparts and a method returning one more group complete the
 * set. The class holds only constants and static members and cannot be instantiated. The masks are
 * compile-time constants. The lookup dictionary is built on its first read and cached in a static
 * field, so later reads get the same object.
 */
using System.Collections.Generic;


namespace RPM2_Utilities
{
    /// <summary>
    /// The wider masks below are unions of the small portable, mobile and CH groups, and each
    /// "No..." mask is such a union minus named members. Every list is written out in full rather
    /// than composed from the others, so changing one group does not change any mask built from the
    /// same models. Public const values are copied into referencing assemblies at compile time, so
    /// changing a mask also requires rebuilding those callers.
    /// </summary>
    public sealed class ErrorHandleHelper
    {
        #region Portable Radio Types
        /// <summary>
        /// Four XL portable members: XL200, XL185P, RADIO02 and XL200P_NoRFDSP. The variant that
        /// follows is this same set with RADIO02 removed.
        /// </summary>
        public const ErrorHandlingForRadios XLPortableRadioTypes =  ErrorHandlingForRadios.ID_XL200_Radio |
                                                                    ErrorHandlingForRadios.ID_XL185P_Radio |
                                                                    ErrorHandlingForRadios.ID_RADIO02_Radio |
                                                                    ErrorHandlingForRadios.ID_XL200P_NoRFDSP_Radio;

        /// <summary>
        /// Three members: XLPortableRadioTypes without ID_RADIO02_Radio.
        /// </summary>
        public const ErrorHandlingForRadios XLPortableRadioTypesNoRadio02 = ErrorHandlingForRadios.ID_XL200_Radio |
                                                                            ErrorHandlingForRadios.ID_XL185P_Radio |
                                                                            ErrorHandlingForRadios.ID_XL200P_NoRFDSP_Radio;

        /// <summary>
        /// The two XL mobile members. Together with XLPortableRadioTypes and XLMobileCHRadioTypes
        /// they make up exactly the eight members of XLRadioTypes.
        /// </summary>
        public const ErrorHandlingForRadios XLMobileRadioTypes = ErrorHandlingForRadios.ID_XL200M_Radio | ErrorHandlingForRadios.ID_XL200M_NoRFDSP_Radio;

        /// <summary>
        /// The two XL members with CH in their names. These are the two that XLRadioTypesNoCH and
        /// the All...NoCH masks leave out of the XL line.
        /// </summary>
        public const ErrorHandlingForRadios XLMobileCHRadioTypes = ErrorHandlingForRadios.ID_XLCH200_Radio | ErrorHandlingForRadios.ID_XL200CH_NoRFDSP_Radio;

        /// <summary>
        /// The two XG mobile members, XG25M and XG75M. The XG100M models are grouped separately in
        /// XGMobileCHRadioTypes.
        /// </summary>
        public const ErrorHandlingForRadios XGMobileRadioTypes = ErrorHandlingForRadios.ID_XG25M_Radio  |
                                                                 ErrorHandlingForRadios.ID_XG75M_Radio;

        /// <summary>
        /// The two XG100M members, CH721 and CH100. Removing them from XGRadioTypes gives
        /// XGRadioTypesNoCH.
        /// </summary>
        public const ErrorHandlingForRadios XGMobileCHRadioTypes = ErrorHandlingForRadios.ID_XG100M_CH721_Radio |
                                                                   ErrorHandlingForRadios.ID_XG100M_CH100_Radio;
        /// <summary>
        /// The four SYS portables, including XG15. XG15 has only a SYS member; no XG15 SCAN member
        /// appears anywhere in this class.
        /// </summary>
        public const ErrorHandlingForRadios XGSysPortableRadioTypes = ErrorHandlingForRadios.ID_XG25_SYS_Radio  |
                                                                      ErrorHandlingForRadios.ID_XG75_SYS_Radio |
                                                                      ErrorHandlingForRadios.ID_XG75PE_SYS_Radio |
                                                                      ErrorHandlingForRadios.ID_XG15_SYS_Radio;

        /// <summary>
        /// The three SCAN portables: XG25, XG75 and XG75PE.
        /// </summary>
        public const ErrorHandlingForRadios XGScanPortableRadioTypes = ErrorHandlingForRadios.ID_XG25_SCAN_Radio  |
                                                                       ErrorHandlingForRadios.ID_XG75_SCAN_Radio |
                                                                       ErrorHandlingForRadios.ID_XG75PE_SCAN_Radio;

        /// <summary>
        /// Seven members, exactly the union of XGSysPortableRadioTypes (4) and
        /// XGScanPortableRadioTypes (3).
        /// </summary>
        public const ErrorHandlingForRadios XGPortableRadioTypes = ErrorHandlingForRadios.ID_XG25_SCAN_Radio  |
                                                                   ErrorHandlingForRadios.ID_XG25_SYS_Radio |
                                                                   ErrorHandlingForRadios.ID_XG75_SCAN_Radio |
                                                                   ErrorHandlingForRadios.ID_XG75_SYS_Radio |
                                                                   ErrorHandlingForRadios.ID_XG75PE_SYS_Radio |
                                                                   ErrorHandlingForRadios.ID_XG75PE_SCAN_Radio |
                                                                   ErrorHandlingForRadios.ID_XG15_SYS_Radio;

        /// <summary>
        /// Six members: XGPortableRadioTypes without ID_XG15_SYS_Radio.
        /// </summary>
        public const ErrorHandlingForRadios XGPortableRadioTypesNoXG15 = ErrorHandlingForRadios.ID_XG25_SCAN_Radio  |
                                                                         ErrorHandlingForRadios.ID_XG25_SYS_Radio |
                                                                         ErrorHandlingForRadios.ID_XG75_SCAN_Radio |
                                                                         ErrorHandlingForRadios.ID_XG75_SYS_Radio |
                                                                         ErrorHandlingForRadios.ID_XG75PE_SYS_Radio |
                                                                         ErrorHandlingForRadios.ID_XG75PE_SCAN_Radio;


        #endregion
        /// <summary>
        /// Eleven members, the whole XG line: XGPortableRadioTypes (7) plus XGMobileRadioTypes (2)
        /// plus XGMobileCHRadioTypes (2).
        /// </summary>
        public const ErrorHandlingForRadios XGRadioTypes         = ErrorHandlingForRadios.ID_XG25M_Radio  |
                                                                   ErrorHandlingForRadios.ID_XG25_SCAN_Radio  |
                                                                   ErrorHandlingForRadios.ID_XG25_SYS_Radio  |
                                                                   ErrorHandlingForRadios.ID_XG75_SCAN_Radio  |
                                                                   ErrorHandlingForRadios.ID_XG75_SYS_Radio |
                                                                   ErrorHandlingForRadios.ID_XG75PE_SYS_Radio |
                                                                   ErrorHandlingForRadios.ID_XG75PE_SCAN_Radio |
                                                                   ErrorHandlingForRadios.ID_XG75M_Radio |
                                                                   ErrorHandlingForRadios.ID_XG15_SYS_Radio |
                                                                   ErrorHandlingForRadios.ID_XG100M_CH721_Radio |
                                                                   ErrorHandlingForRadios.ID_XG100M_CH100_Radio ;

        /// <summary>
        /// Eight members, the whole XL line: XLPortableRadioTypes (4) plus XLMobileRadioTypes (2)
        /// plus XLMobileCHRadioTypes (2).
        /// </summary>
        public const ErrorHandlingForRadios XLRadioTypes         = ErrorHandlingForRadios.ID_XL200_Radio  |
                                                                   ErrorHandlingForRadios.ID_XL200M_Radio   |
                                                                   ErrorHandlingForRadios.ID_XL185P_Radio   |
                                                                   ErrorHandlingForRadios.ID_XLCH200_Radio  |
                                                                   ErrorHandlingForRadios.ID_RADIO02_Radio |
                                                                   ErrorHandlingForRadios.ID_XL200P_NoRFDSP_Radio |
                                                                   ErrorHandlingForRadios.ID_XL200M_NoRFDSP_Radio |
                                                                   ErrorHandlingForRadios.ID_XL200CH_NoRFDSP_Radio;

        /// <summary>
        /// Nine members: XGRadioTypes without the two XG100M members, which equals
        /// XGPortableRadioTypes plus XGMobileRadioTypes. OmapRadios returns the same nine members.
        /// </summary>
        public const ErrorHandlingForRadios XGRadioTypesNoCH     = ErrorHandlingForRadios.ID_XG25M_Radio  |
                                                                   ErrorHandlingForRadios.ID_XG25_SCAN_Radio  |
                                                                   ErrorHandlingForRadios.ID_XG25_SYS_Radio  |
                                                                   ErrorHandlingForRadios.ID_XG75_SCAN_Radio  |
                                                                   ErrorHandlingForRadios.ID_XG75_SYS_Radio |
                                                                   ErrorHandlingForRadios.ID_XG75PE_SYS_Radio |
                                                                   ErrorHandlingForRadios.ID_XG75PE_SCAN_Radio |
                                                                   ErrorHandlingForRadios.ID_XG75M_Radio |
                                                                   ErrorHandlingForRadios.ID_XG15_SYS_Radio;

        /// <summary>
        /// Six members: XLRadioTypes without ID_XLCH200_Radio and ID_XL200CH_NoRFDSP_Radio, which
        /// equals XLPortableRadioTypes plus XLMobileRadioTypes.
        /// </summary>
        public const ErrorHandlingForRadios XLRadioTypesNoCH     = ErrorHandlingForRadios.ID_XL200_Radio   |
                                                                   ErrorHandlingForRadios.ID_XL200M_Radio   |
                                                                   ErrorHandlingForRadios.ID_XL185P_Radio   |
                                                                   ErrorHandlingForRadios.ID_RADIO02_Radio |
                                                                   ErrorHandlingForRadios.ID_XL200P_NoRFDSP_Radio |
                                                                   ErrorHandlingForRadios.ID_XL200M_NoRFDSP_Radio;

        /// <summary>
        /// Fifteen members: XGRadioTypesNoCH (9) plus XLRadioTypesNoCH (6). No XG100M or XL CH
        /// member is included.
        /// </summary>
        public const ErrorHandlingForRadios AllRadioTypesNoCH    = ErrorHandlingForRadios.ID_XG25M_Radio     |
                                                                   ErrorHandlingForRadios.ID_XG25_SCAN_Radio  |
                                                                   ErrorHandlingForRadios.ID_XG25_SYS_Radio  |
                                                                   ErrorHandlingForRadios.ID_XG75_SCAN_Radio  |
                                                                   ErrorHandlingForRadios.ID_XG75_SYS_Radio |
                                                                   ErrorHandlingForRadios.ID_XG75PE_SYS_Radio |
                                                                   ErrorHandlingForRadios.ID_XG75PE_SCAN_Radio |
                                                                   ErrorHandlingForRadios.ID_XG75M_Radio |
                                                                   ErrorHandlingForRadios.ID_XG15_SYS_Radio |
                                                                   ErrorHandlingForRadios.ID_XL200_Radio |
                                                                   ErrorHandlingForRadios.ID_XL200M_Radio |
                                                                   ErrorHandlingForRadios.ID_XL185P_Radio |
                                                                   ErrorHandlingForRadios.ID_RADIO02_Radio |
                                                                   ErrorHandlingForRadios.ID_XL200P_NoRFDSP_Radio |
                                                                   ErrorHandlingForRadios.ID_XL200M_NoRFDSP_Radio;

        /// <summary>
        /// Fourteen members: AllRadioTypesNoCH without ID_RADIO02_Radio.
        /// </summary>
        public const ErrorHandlingForRadios AllRadioTypesNoRadio02orCH   =  ErrorHandlingForRadios.ID_XG25M_Radio        |
                                                                            ErrorHandlingForRadios.ID_XG25_SCAN_Radio   |
                                                                            ErrorHandlingForRadios.ID_XG25_SYS_Radio    |
                                                                            ErrorHandlingForRadios.ID_XG75_SCAN_Radio   |
                                                                            ErrorHandlingForRadios.ID_XG75_SYS_Radio    |
                                                                            ErrorHandlingForRadios.ID_XG75PE_SYS_Radio  |
                                                                            ErrorHandlingForRadios.ID_XG75PE_SCAN_Radio |
                                                                            ErrorHandlingForRadios.ID_XG75M_Radio       |
                                                                            ErrorHandlingForRadios.ID_XG15_SYS_Radio    |
                                                                            ErrorHandlingForRadios.ID_XL200_Radio       |
                                                                            ErrorHandlingForRadios.ID_XL200M_Radio      |
                                                                            ErrorHandlingForRadios.ID_XL185P_Radio      |
                                                                            ErrorHandlingForRadios.ID_XL200P_NoRFDSP_Radio |
                                                                            ErrorHandlingForRadios.ID_XL200M_NoRFDSP_Radio;

        /// <summary>
        /// All nineteen members used in this class, XGRadioTypes (11) plus XLRadioTypes (8). These
        /// are the same members that appear as values in SupportedRadioTypes.
        /// </summary>
        public const ErrorHandlingForRadios AllRadioTypes        = ErrorHandlingForRadios.ID_XG25M_Radio        |
                                                                   ErrorHandlingForRadios.ID_XG25_SCAN_Radio   |
                                                                   ErrorHandlingForRadios.ID_XG25_SYS_Radio    |
                                                                   ErrorHandlingForRadios.ID_XG75_SCAN_Radio   |
                                                                   ErrorHandlingForRadios.ID_XG75_SYS_Radio    |
                                                                   ErrorHandlingForRadios.ID_XG75PE_SYS_Radio  |
                                                                   ErrorHandlingForRadios.ID_XG75PE_SCAN_Radio |
                                                                   ErrorHandlingForRadios.ID_XG75M_Radio       |
                                                                   ErrorHandlingForRadios.ID_XG15_SYS_Radio       |
                                                                   ErrorHandlingForRadios.ID_XG100M_CH721_Radio |
                                                                   ErrorHandlingForRadios.ID_XG100M_CH100_Radio |
                                                                   ErrorHandlingForRadios.ID_XL200_Radio |
                                                                   ErrorHandlingForRadios.ID_XL200M_Radio |
                                                                   ErrorHandlingForRadios.ID_XL185P_Radio |
                                                                   ErrorHandlingForRadios.ID_XLCH200_Radio |
                                                                   ErrorHandlingForRadios.ID_RADIO02_Radio |
                                                                   ErrorHandlingForRadios.ID_XL200P_NoRFDSP_Radio |
                                                                   ErrorHandlingForRadios.ID_XL200M_NoRFDSP_Radio  |
                                                                   ErrorHandlingForRadios.ID_XL200CH_NoRFDSP_Radio;

        /// <summary>
        /// Seventeen members: AllRadioTypes without ID_XG15_SYS_Radio and ID_XG100M_CH100_Radio. It
        /// keeps ID_XG100M_CH721_Radio and both XL CH members.
        /// </summary>
        public const ErrorHandlingForRadios EDACSSupportRadios = ErrorHandlingForRadios.ID_XG25M_Radio        |
                                                                 ErrorHandlingForRadios.ID_XG25_SCAN_Radio   |
                                                                 ErrorHandlingForRadios.ID_XG25_SYS_Radio    |
                                                                 ErrorHandlingForRadios.ID_XG75_SCAN_Radio   |
                                                                 ErrorHandlingForRadios.ID_XG75_SYS_Radio    |
                                                                 ErrorHandlingForRadios.ID_XG75PE_SYS_Radio  |
                                                                 ErrorHandlingForRadios.ID_XG75PE_SCAN_Radio |
                                                                 ErrorHandlingForRadios.ID_XG75M_Radio       |
                                                                 ErrorHandlingForRadios.ID_XG100M_CH721_Radio |
                                                                 ErrorHandlingForRadios.ID_XL200_Radio |
                                                                 ErrorHandlingForRadios.ID_XL200M_Radio |
                                                                 ErrorHandlingForRadios.ID_XL185P_Radio |
                                                                 ErrorHandlingForRadios.ID_XLCH200_Radio |
                                                                 ErrorHandlingForRadios.ID_RADIO02_Radio |
                                                                 ErrorHandlingForRadios.ID_XL200P_NoRFDSP_Radio |
                                                                 ErrorHandlingForRadios.ID_XL200M_NoRFDSP_Radio |
                                                                 ErrorHandlingForRadios.ID_XL200CH_NoRFDSP_Radio;

        /// <summary>
        /// Sixteen members. Against EDACSSupportRadios it adds ID_XG15_SYS_Radio and drops
        /// ID_XLCH200_Radio and ID_XL200CH_NoRFDSP_Radio. Put another way, it is AllRadioTypesNoCH
        /// plus ID_XG100M_CH721_Radio.
        /// </summary>
        public const ErrorHandlingForRadios EDACSSupportRadiosAlt = ErrorHandlingForRadios.ID_XG25M_Radio |
                                                                 ErrorHandlingForRadios.ID_XG25_SCAN_Radio |
                                                                 ErrorHandlingForRadios.ID_XG25_SYS_Radio |
                                                                 ErrorHandlingForRadios.ID_XG75_SCAN_Radio |
                                                                 ErrorHandlingForRadios.ID_XG75_SYS_Radio |
                                                                 ErrorHandlingForRadios.ID_XG75PE_SYS_Radio |
                                                                 ErrorHandlingForRadios.ID_XG75PE_SCAN_Radio |
                                                                 ErrorHandlingForRadios.ID_XG75M_Radio |
                                                                 ErrorHandlingForRadios.ID_XG15_SYS_Radio |
                                                                 ErrorHandlingForRadios.ID_XG100M_CH721_Radio |
                                                                 ErrorHandlingForRadios.ID_XL200_Radio |
                                                                 ErrorHandlingForRadios.ID_XL200M_Radio |
                                                                 ErrorHandlingForRadios.ID_XL185P_Radio |
                                                                 ErrorHandlingForRadios.ID_RADIO02_Radio |
                                                                 ErrorHandlingForRadios.ID_XL200P_NoRFDSP_Radio |
                                                                 ErrorHandlingForRadios.ID_XL200M_NoRFDSP_Radio;

        /// <summary>
        /// The private constructor blocks instantiation, so the class is only reached through its
        /// constants and static members.
        /// </summary>
        private ErrorHandleHelper()
        {
        }

        /// <summary>
        /// Cache for SupportedRadioTypes. Null means the table has not been built yet; once set, it
        /// keeps the same dictionary for the life of the process.
        /// </summary>
        private static Dictionary<Radios, ErrorHandlingForRadios> _dcSupportedRadioTypes = null;

        /// <summary>
        /// Translates a Radios identifier into the ErrorHandlingForRadios member that the masks
        /// above are built from. It has 19 entries, one for each member of AllRadioTypes. Every
        /// caller receives the same Dictionary object, so an Add or Remove by one caller is seen by
        /// all later readers.
        /// </summary>
        public static Dictionary<Radios, ErrorHandlingForRadios> SupportedRadioTypes
        {
            get
            {
                // After the first build this returns the cached table, so the Adds below run on
                // the first read only.
                if(_dcSupportedRadioTypes != null)
                    return _dcSupportedRadioTypes;

                // Dictionary.Add throws on a repeated key, so each Radios key may appear only once
                // in the list that follows.
                _dcSupportedRadioTypes = new Dictionary<Radios, ErrorHandlingForRadios>();

                _dcSupportedRadioTypes.Add(Radios.ID_XG100M_CH100_Radio,    ErrorHandlingForRadios.ID_XG100M_CH100_Radio);
                _dcSupportedRadioTypes.Add(Radios.ID_XG100M_CH721_Radio,    ErrorHandlingForRadios.ID_XG100M_CH721_Radio);
                _dcSupportedRadioTypes.Add(Radios.ID_XG15_SYS_Radio,        ErrorHandlingForRadios.ID_XG15_SYS_Radio);
                _dcSupportedRadioTypes.Add(Radios.ID_XG25_SCAN_Radio,       ErrorHandlingForRadios.ID_XG25_SCAN_Radio);
                _dcSupportedRadioTypes.Add(Radios.ID_XG25_SYS_Radio,        ErrorHandlingForRadios.ID_XG25_SYS_Radio);
                _dcSupportedRadioTypes.Add(Radios.ID_XG25M_Radio,           ErrorHandlingForRadios.ID_XG25M_Radio);
                _dcSupportedRadioTypes.Add(Radios.ID_XG75_SCAN_Radio,       ErrorHandlingForRadios.ID_XG75_SCAN_Radio);
                _dcSupportedRadioTypes.Add(Radios.ID_XG75_SYS_Radio,        ErrorHandlingForRadios.ID_XG75_SYS_Radio);
                _dcSupportedRadioTypes.Add(Radios.ID_XG75M_Radio,           ErrorHandlingForRadios.ID_XG75M_Radio);
                _dcSupportedRadioTypes.Add(Radios.ID_XG75PE_SCAN_Radio,     ErrorHandlingForRadios.ID_XG75PE_SCAN_Radio);
                _dcSupportedRadioTypes.Add(Radios.ID_XG75PE_SYS_Radio,      ErrorHandlingForRadios.ID_XG75PE_SYS_Radio);
                _dcSupportedRadioTypes.Add(Radios.ID_XL200_Radio,           ErrorHandlingForRadios.ID_XL200_Radio);
                _dcSupportedRadioTypes.Add(Radios.ID_XL200M_Radio,          ErrorHandlingForRadios.ID_XL200M_Radio);
                // This is the one entry whose key and value names differ: ID_XL200_Radio_OLD maps
                // to ID_XL185P_Radio. There is no Radios.ID_XL185P_Radio key, so this entry is the
                // only way the table yields the XL185P member.
                _dcSupportedRadioTypes.Add(Radios.ID_XL200_Radio_OLD,       ErrorHandlingForRadios.ID_XL185P_Radio);
                _dcSupportedRadioTypes.Add(Radios.ID_XLCH200_Radio,         ErrorHandlingForRadios.ID_XLCH200_Radio);
                _dcSupportedRadioTypes.Add(Radios.ID_RADIO02_Radio,         ErrorHandlingForRadios.ID_RADIO02_Radio);
                _dcSupportedRadioTypes.Add(Radios.ID_XL200P_NoRFDSP_Radio,  ErrorHandlingForRadios.ID_XL200P_NoRFDSP_Radio);
                _dcSupportedRadioTypes.Add(Radios.ID_XL200M_NoRFDSP_Radio,  ErrorHandlingForRadios.ID_XL200M_NoRFDSP_Radio);
                _dcSupportedRadioTypes.Add(Radios.ID_XL200CH_NoRFDSP_Radio, ErrorHandlingForRadios.ID_XL200CH_NoRFDSP_Radio);

                // Returns the now-cached table; the next read takes the early return above.
                return _dcSupportedRadioTypes;
            }
        }

        /// <summary>
        /// Returns the same nine members as XGRadioTypesNoCH. Because it is a method rather than a
        /// const, callers read its value from this assembly at call time instead of baking it in.
        /// It is a separate list from that constant, so editing either one leaves the other
        /// unchanged.
        /// </summary>
        public static ErrorHandlingForRadios OmapRadios( )
        {
            return ErrorHandlingForRadios.ID_XG25M_Radio     | ErrorHandlingForRadios.ID_XG25_SCAN_Radio |
                              ErrorHandlingForRadios.ID_XG25_SYS_Radio | ErrorHandlingForRadios.ID_XG75_SCAN_Radio |
                              ErrorHandlingForRadios.ID_XG75_SYS_Radio | ErrorHandlingForRadios.ID_XG75PE_SYS_Radio |
                              ErrorHandlingForRadios.ID_XG75PE_SCAN_Radio | ErrorHandlingForRadios.ID_XG75M_Radio |
                              ErrorHandlingForRadios.ID_XG15_SYS_Radio;
        }
    }
}
