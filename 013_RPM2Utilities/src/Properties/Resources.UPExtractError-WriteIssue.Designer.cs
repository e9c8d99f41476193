namespace RPM2_Utilities.Properties {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Extract UP from targeted file has error..
        /// </summary>
        public static string UPExtractError {
            get {
                return ResourceManager.GetString("UPExtractError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extract UP from targeted file has failed.
        ///Program error while extracting UP information.
        ///.
        /// </summary>
        public static string UPExtractFailed {
            get {
                return ResourceManager.GetString("UPExtractFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UP: Selected User Profile.
        /// </summary>
        public static string UPGetInfo {
            get {
                return ResourceManager.GetString("UPGetInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to read p25 block or invalid radio response received in UP_PH1_PART1_BLOCK1.
        /// </summary>
        public static string UPGetInfoFailed {
            get {
                return ResourceManager.GetString("UPGetInfoFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The user profile has been successfully updated!.
        /// </summary>
        public static string UPInstallSuccessRadioResponseText {
            get {
                return ResourceManager.GetString("UPInstallSuccessRadioResponseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Length of the channel nickname exceeds 16 charaters.
        /// </summary>
        public static string UPNameExceeds16Chars {
            get {
                return ResourceManager.GetString("UPNameExceeds16Chars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Programming feature is only supported in the following port:
        ///USB.
        /// </summary>
        public static string UPnotSupCom {
            get {
                return ResourceManager.GetString("UPnotSupCom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Write and Activate User Profile.
        /// </summary>
        public static string UPWriteAndActivateStatusTitle {
            get {
                return ResourceManager.GetString("UPWriteAndActivateStatusTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XML for Request Multi Block performance information was not created properly..
        /// </summary>
        public static string UPXMLCreationFailure {
            get {
                return ResourceManager.GetString("UPXMLCreationFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to USB Mic-In.
        /// </summary>
        public static string USBMicIn {
            get {
                return ResourceManager.GetString("USBMicIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to USB port is currently in use by another program.
        /// </summary>
        public static string USBPortUseByAnother {
            get {
                return ResourceManager.GetString("USBPortUseByAnother", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Usecase.
        /// </summary>
        public static string Usecase {
            get {
                return ResourceManager.GetString("Usecase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Conventional Emergency Channel.
        /// </summary>
        public static string UseconvEmerChannel {
            get {
                return ResourceManager.GetString("UseconvEmerChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Conventional Home System and Emergency Channel is valid only with Radio Mode set to Analog & Digital.
        /// </summary>
        public static string UseConvEmerHomeSysError {
            get {
                return ResourceManager.GetString("UseConvEmerHomeSysError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setting Conventional Home System and Emergency Channel may change Radio Operational Mode.
        /// </summary>
        public static string UseConvEmerHomeSysInfo {
            get {
                return ResourceManager.GetString("UseConvEmerHomeSysInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Conventional Emergency System.
        /// </summary>
        public static string UseconvEmerSystem {
            get {
                return ResourceManager.GetString("UseconvEmerSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Global List.
        /// </summary>
        public static string UseGlobalList {
            get {
                return ResourceManager.GetString("UseGlobalList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Global List is not supported for Conventional Trunking Systems.
        ///Do you want to disable Conventional Trunking configuration?.
        /// </summary>
        public static string UseGlobalSet {
            get {
                return ResourceManager.GetString("UseGlobalSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Global List is not supported for Conventional Trunking Systems.
        ///Do you want to enable Conventional Trunking configuration?.
        /// </summary>
        public static string UseGlobalSetErr {
            get {
                return ResourceManager.GetString("UseGlobalSetErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Mimic Radio.
        /// </summary>
        public static string UseMimicRadio {
            get {
                return ResourceManager.GetString("UseMimicRadio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use NPSPAC Ch A/B.
        /// </summary>
        public static string UseNPSPAC {
            get {
                return ResourceManager.GetString("UseNPSPAC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Alias.
        /// </summary>
        public static string UserAlias {
            get {
                return ResourceManager.GetString("UserAlias", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Alias list is enabled to transmit radio status messages. At most 200 Alias are possible. {0} remaining.
        /// </summary>
        public static string UserAliasAdditionalErrorString {
            get {
                return ResourceManager.GetString("UserAliasAdditionalErrorString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Alias list is enabled to transmit radio status messages. At most 200 Alias are possible.
        /// </summary>
        public static string UserAliasAdditionalErrorString2 {
            get {
                return ResourceManager.GetString("UserAliasAdditionalErrorString2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum List size 200.
        /// </summary>
        public static string UserAliasItemCount {
            get {
                return ResourceManager.GetString("UserAliasItemCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Alias List.
        /// </summary>
        public static string UserAliasList {
            get {
                return ResourceManager.GetString("UserAliasList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use the exiting user alias list file?.
        ///&quot;No&quot; removes existing user alias lists..
        /// </summary>
        public static string UserAliasListCancelMsg {
            get {
                return ResourceManager.GetString("UserAliasListCancelMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Alias List.
        /// </summary>
        public static string UserAliasListDetailedPage {
            get {
                return ResourceManager.GetString("UserAliasListDetailedPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Alias Name.
        /// </summary>
        public static string UserAliasName {
            get {
                return ResourceManager.GetString("UserAliasName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unitid should be within 1 through 100000, and it is unique per Alias list entry..
        /// </summary>
        public static string UserAliasUnitIDRange {
            get {
                return ResourceManager.GetString("UserAliasUnitIDRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID.
        /// </summary>
        public static string Userid {
            get {
                return ResourceManager.GetString("Userid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loan Radio User ID&apos;s range is from 1-4000000..
        /// </summary>
        public static string UserIDEmptyErr {
            get {
                return ResourceManager.GetString("UserIDEmptyErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User may login with following ID&apos;s and credentials...
        /// </summary>
        public static string UserMayLogin {
            get {
                return ResourceManager.GetString("UserMayLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User must enter an ID..
        /// </summary>
        public static string UserMustEnterId {
            get {
                return ResourceManager.GetString("UserMustEnterId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User must enter an both ID and Password..
        /// </summary>
        public static string UserMustEnterIdAndPassword {
            get {
                return ResourceManager.GetString("UserMustEnterIdAndPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User must enter an ID to enable simplified view..
        /// </summary>
        public static string UserMustEnterIDWithSimplifiedView {
            get {
                return ResourceManager.GetString("UserMustEnterIDWithSimplifiedView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Privilege Level.
        /// </summary>
        public static string UserPrivilageLevel {
            get {
                return ResourceManager.GetString("UserPrivilageLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Profile.
        /// </summary>
        public static string UserProfile {
            get {
                return ResourceManager.GetString("UserProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Actual User ID activated successfully..
        /// </summary>
        public static string UserprofileActivatedSuccess {
            get {
                return ResourceManager.GetString("UserprofileActivatedSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to activate user setting..
        /// </summary>
        public static string UserprofileActivateFail {
            get {
                return ResourceManager.GetString("UserprofileActivateFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Existing user has been canceled.
        /// Cannot overwrite existing user list.
        ///.
        /// </summary>
        public static string UserProfileCanceledOverWrite {
            get {
                return ResourceManager.GetString("UserProfileCanceledOverWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User profile location(.
        /// </summary>
        public static string UserProfileDir {
            get {
                return ResourceManager.GetString("UserProfileDir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove the selected alias from the user alias list?.
        /// </summary>
        public static string UserProfileRemoveConfirm {
            get {
                return ResourceManager.GetString("UserProfileRemoveConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to retrieve user profile..
        /// </summary>
        public static string UserprofileRetriveFail {
            get {
                return ResourceManager.GetString("UserprofileRetriveFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieved successfully User ID&apos;s from user profile..
        /// </summary>
        public static string UserprofileRetriveSuccess {
            get {
                return ResourceManager.GetString("UserprofileRetriveSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User profiles.
        /// </summary>
        public static string UserProfiles {
            get {
                return ResourceManager.GetString("UserProfiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Security Key List.
        /// </summary>
        public static string UseSecurityKey {
            get {
                return ResourceManager.GetString("UseSecurityKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Subnet IP Address.
        /// </summary>
        public static string UseStIPAdd {
            get {
                return ResourceManager.GetString("UseStIPAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use System Content.
        /// </summary>
        public static string UseSystemContent {
            get {
                return ResourceManager.GetString("UseSystemContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use System Key.
        /// </summary>
        public static string UseSystemKey {
            get {
                return ResourceManager.GetString("UseSystemKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Web Service port on Tracking systems.
        /// </summary>
        public static string UseWhenTrkSys {
            get {
                return ResourceManager.GetString("UseWhenTrkSys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Using Global List.
        /// </summary>
        public static string UsingGlobalList {
            get {
                return ResourceManager.GetString("UsingGlobalList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Global List is selcted, so below features are not allowed in Global Set:.
        /// </summary>
        public static string UsingGlobalListMsg1 {
            get {
                return ResourceManager.GetString("UsingGlobalListMsg1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Global List is selected, so below features are not allowed in Global Set:.
        /// </summary>
        public static string UsingGlobalListMsg2 {
            get {
                return ResourceManager.GetString("UsingGlobalListMsg2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voice Announcement Configuration.
        /// </summary>
        public static string VACDeleteCon {
            get {
                return ResourceManager.GetString("VACDeleteCon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voice Announcement Path.
        /// </summary>
        public static string VACPath {
            get {
                return ResourceManager.GetString("VACPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete voice announcment configuration failed..
        /// </summary>
        public static string VADeleteError {
            get {
                return ResourceManager.GetString("VADeleteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extract voice announcement from targeted file has error..
        /// </summary>
        public static string VAExtractError {
            get {
                return ResourceManager.GetString("VAExtractError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error in retrieving voice announcement versions.
        ///.
        /// </summary>
        public static string VAGetInfoError {
            get {
                return ResourceManager.GetString("VAGetInfoError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid format and null values are not allowed.
        ///.
        /// </summary>
        public static string VAInvalidToolTip {
            get {
                return ResourceManager.GetString("VAInvalidToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 and FF.
        /// </summary>
        public static string Val1andFF {
            get {
                return ResourceManager.GetString("Val1andFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mixed Vote Scan and Voice Mode not allowed.
        /// </summary>
        public static string ValidateMixedVoiceMode {
            get {
                return ResourceManager.GetString("ValidateMixedVoiceMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid Frequency Range .
        /// </summary>
        public static string ValidFreqencyRange {
            get {
                return ResourceManager.GetString("ValidFreqencyRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid License has been added..
        /// </summary>
        public static string ValidLicenseMsg {
            get {
                return ResourceManager.GetString("ValidLicenseMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (0&lt;=Max Delay Time&lt;=255). Iteger value expected..
        /// </summary>
        public static string ValidMaximumTimebetweenLCWs {
            get {
                return ResourceManager.GetString("ValidMaximumTimebetweenLCWs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (1&lt;=Num of LCW&lt;=255). Iteger value expected..
        /// </summary>
        public static string ValidMinimumNumberOfLCWs {
            get {
                return ResourceManager.GetString("ValidMinimumNumberOfLCWs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid range  for Site .
        /// </summary>
        public static string ValidRangeforSite {
            get {
                return ResourceManager.GetString("ValidRangeforSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid range : .
        /// </summary>
        public static string ValidRangeFromTo {
            get {
                return ResourceManager.GetString("ValidRangeFromTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid Security Mode.
        /// </summary>
        public static string ValidSecurityMode {
            get {
                return ResourceManager.GetString("ValidSecurityMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Vote Scan Channel. Please select from Personalities List..
        /// </summary>
        public static string ValidVoteScanChannel {
            get {
                return ResourceManager.GetString("ValidVoteScanChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Powerup popup only valid with power mode of low..
        /// </summary>
        public static string ValPowLvl {
            get {
                return ResourceManager.GetString("ValPowLvl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to USB is the only interface supported for WLAN configuration..
        /// </summary>
        public static string VAnotSupWifi {
            get {
                return ResourceManager.GetString("VAnotSupWifi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program Voice Announcement from targeted file has failed.  Error while transmitting Voice Announcement.
        ///.
        /// </summary>
        public static string VAProgramError {
            get {
                return ResourceManager.GetString("VAProgramError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Queue Timer.
        /// </summary>
        public static string VAQueueTimer {
            get {
                return ResourceManager.GetString("VAQueueTimer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Queue Timer &lt; Transmit Timer.
        /// </summary>
        public static string VAQueueTimerErrMsg {
            get {
                return ResourceManager.GetString("VAQueueTimerErrMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Default Gateway. .
        /// </summary>
        public static string VchDefaultGateway {
            get {
                return ResourceManager.GetString("VchDefaultGateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (0.0.0.0&lt;address&lt; 255.255.255.255).
        /// </summary>
        public static string VchDefaultGatewayValidRange {
            get {
                return ResourceManager.GetString("VchDefaultGatewayValidRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid range (Low IP Address &lt; High IP Address &lt; 255.255.255.254) for IP address.
        /// </summary>
        public static string VCHDHCPHighIPAddress3 {
            get {
                return ResourceManager.GetString("VCHDHCPHighIPAddress3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid range (0.0.0.2 &lt; Low IP Address &lt; High IP Address) for IP address.
        /// </summary>
        public static string VCHDHCPLowIPAddress3 {
            get {
                return ResourceManager.GetString("VCHDHCPLowIPAddress3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VCH Discovery configuration.
        /// </summary>
        public static string VCHdiscoveryConfig {
            get {
                return ResourceManager.GetString("VCHdiscoveryConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DHCP Server Settings.
        /// </summary>
        public static string VchEnableDHCPServerSettingsInfo {
            get {
                return ResourceManager.GetString("VchEnableDHCPServerSettingsInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Use Default Gateway.
        /// </summary>
        public static string VchEnableUseDefaultGatewayInfo {
            get {
                return ResourceManager.GetString("VchEnableUseDefaultGatewayInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable without CCM.
        /// </summary>
        public static string VchEnableWithoutCCM {
            get {
                return ResourceManager.GetString("VchEnableWithoutCCM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (0.0.0.1&lt;address&lt; 255.255.255.253).
        /// </summary>
        public static string VchLowIPValidRange {
            get {
                return ResourceManager.GetString("VchLowIPValidRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary DNS IP Address range is limited (0&lt;address&lt;255).
        /// </summary>
        public static string VCHPrimaryDNSIPAddress0 {
            get {
                return ResourceManager.GetString("VCHPrimaryDNSIPAddress0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary DNS IP Address range is limited (0&lt;address&lt;255).
        /// </summary>
        public static string VCHPrimaryDNSIPAddress1 {
            get {
                return ResourceManager.GetString("VCHPrimaryDNSIPAddress1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary DNS IP Address range is limited (0&lt;address&lt;255).
        /// </summary>
        public static string VCHPrimaryDNSIPAddress2 {
            get {
                return ResourceManager.GetString("VCHPrimaryDNSIPAddress2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary DNS IP Address range is limited (0&lt;address&lt;255).
        /// </summary>
        public static string VCHPrimaryDNSIPAddress3 {
            get {
                return ResourceManager.GetString("VCHPrimaryDNSIPAddress3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Router Configuration Options.
        /// </summary>
        public static string VchRouterConfigOptions {
            get {
                return ResourceManager.GetString("VchRouterConfigOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Router DHCP Server Enabled.
        /// </summary>
        public static string VchRouterDhcp {
            get {
                return ResourceManager.GetString("VchRouterDhcp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secondary DNS IP Address range is limited (0&lt;address&lt;255).
        /// </summary>
        public static string VCHSecondaryDNSIPAddress0 {
            get {
                return ResourceManager.GetString("VCHSecondaryDNSIPAddress0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secondary DNS IP Address range is limited (0&lt;address&lt;255).
        /// </summary>
        public static string VCHSecondaryDNSIPAddress1 {
            get {
                return ResourceManager.GetString("VCHSecondaryDNSIPAddress1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secondary DNS IP Address range is limited (0&lt;address&lt;255).
        /// </summary>
        public static string VCHSecondaryDNSIPAddress2 {
            get {
                return ResourceManager.GetString("VCHSecondaryDNSIPAddress2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secondary DNS IP Address range is limited (0&lt;address&lt;255).
        /// </summary>
        public static string VCHSecondaryDNSIPAddress3 {
            get {
                return ResourceManager.GetString("VCHSecondaryDNSIPAddress3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subnet Address..
        /// </summary>
        public static string VchSubnetAddress {
            get {
                return ResourceManager.GetString("VchSubnetAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (0.0.0.1&lt;subnet&lt;255.255.255.254).
        /// </summary>
        public static string VchSubnetValidRange {
            get {
                return ResourceManager.GetString("VchSubnetValidRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use CCM for DHCP.
        /// </summary>
        public static string VchUseCcmForDhcp {
            get {
                return ResourceManager.GetString("VchUseCcmForDhcp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Default Gateway in DHCP Vehicular Context.
        /// </summary>
        public static string VchUseDefaultGateway {
            get {
                return ResourceManager.GetString("VchUseDefaultGateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version of the source RSS and target radio are not compatible.
        /// </summary>
        public static string VersionNotCompatible {
            get {
                return ResourceManager.GetString("VersionNotCompatible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VHF High.
        /// </summary>
        public static string VHFHigh {
            get {
                return ResourceManager.GetString("VHFHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VHF Low.
        /// </summary>
        public static string VHFLow {
            get {
                return ResourceManager.GetString("VHFLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Low mode is not supported by the Radio Hardware..
        /// </summary>
        public static string VHFLowMsg {
            get {
                return ResourceManager.GetString("VHFLowMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VIDA Capable.
        /// </summary>
        public static string VIDAIDCapable {
            get {
                return ResourceManager.GetString("VIDAIDCapable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On Disabling VIDA/AID permission password the configured permission password would be retained and the same to be used when VIDA/AID permission is enabled..
        /// </summary>
        public static string VidaPasswordInfoMsg {
            get {
                return ResourceManager.GetString("VidaPasswordInfoMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VIDA PRO Capable.
        /// </summary>
        public static string VIDAProCapable {
            get {
                return ResourceManager.GetString("VIDAProCapable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VIDA Provisioning Capable.
        /// </summary>
        public static string VidaProvisioningCapable {
            get {
                return ResourceManager.GetString("VidaProvisioningCapable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VIDA/AID UDP Port.
        /// </summary>
        public static string VidaUdpPort {
            get {
                return ResourceManager.GetString("VidaUdpPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video Settings.
        /// </summary>
        public static string VideoSettingOptions {
            get {
                return ResourceManager.GetString("VideoSettingOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video Trigger Switch.
        /// </summary>
        public static string VideoTriggerEnable {
            get {
                return ResourceManager.GetString("VideoTriggerEnable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Sample.
        /// </summary>
        public static string ViewSample {
            get {
                return ResourceManager.GetString("ViewSample", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vocoder.
        /// </summary>
        public static string Vocoder {
            get {
                return ResourceManager.GetString("Vocoder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voice Announcements.
        /// </summary>
        public static string VoiceAnnunciation {
            get {
                return ResourceManager.GetString("VoiceAnnunciation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voice Announcement Utility.
        /// </summary>
        public static string VoiceAnnunciationTool {
            get {
                return ResourceManager.GetString("VoiceAnnunciationTool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voice Announcement Configuration.
        /// </summary>
        public static string VoiceAnnuncitionConfiguration {
            get {
                return ResourceManager.GetString("VoiceAnnuncitionConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voice Announcement Volume Out of Range .
        /// </summary>
        public static string VoiceAnnunVolRange {
            get {
                return ResourceManager.GetString("VoiceAnnunVolRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voice Mode is invalid. Vote Scan is enabled..
        /// </summary>
        public static string VoiceModeOnData {
            get {
                return ResourceManager.GetString("VoiceModeOnData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voice mode.
        /// </summary>
        public static string VoiMode {
            get {
                return ResourceManager.GetString("VoiMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Both volume values should be equal..
        /// </summary>
        public static string VolNotEqual {
            get {
                return ResourceManager.GetString("VolNotEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vol Switch.
        /// </summary>
        public static string VolSwitch {
            get {
                return ResourceManager.GetString("VolSwitch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volume Control Selection.
        /// </summary>
        public static string VolumeControlSelection {
            get {
                return ResourceManager.GetString("VolumeControlSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volume Settings.
        /// </summary>
        public static string VolumeSettings {
            get {
                return ResourceManager.GetString("VolumeSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mixed Vote Scan and P25 Trunking not allowed.
        /// </summary>
        public static string VoteScanNotAllowedP25T {
            get {
                return ResourceManager.GetString("VoteScanNotAllowedP25T", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voting Threshold (must be a value from 1 to the number of repeater stations).
        /// </summary>
        public static string VotingThresholdErrMsg {
            get {
                return ResourceManager.GetString("VotingThresholdErrMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vote Scan.
        /// </summary>
        public static string VotScan {
            get {
                return ResourceManager.GetString("VotScan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vote Scan Operation.
        /// </summary>
        public static string VotScnOp {
            get {
                return ResourceManager.GetString("VotScnOp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vote Scan Operation When Voting Disabled.
        /// </summary>
        public static string VotScnOpDisbl {
            get {
                return ResourceManager.GetString("VotScnOpDisbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vote Scan Operation When Voting Enabled.
        /// </summary>
        public static string VotScnOpEnbl {
            get {
                return ResourceManager.GetString("VotScnOpEnbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voting Threshold.
        /// </summary>
        public static string VotThre {
            get {
                return ResourceManager.GetString("VotThre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1&lt;Vote Threshold&lt;FE.
        /// </summary>
        public static string VR1toFE {
            get {
                return ResourceManager.GetString("VR1toFE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activates manually or through priority zone when Vote Request operation mode is either Timed/Priority zone. Disallowed for Two Way Repeater.
        /// </summary>
        public static string VRActivationToolTip {
            get {
                return ResourceManager.GetString("VRActivationToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VR Activation Tone.
        /// </summary>
        public static string VRActTone {
            get {
                return ResourceManager.GetString("VRActTone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vote Request Activation and Termination.
        /// </summary>
        public static string VRBBandHeader {
            get {
                return ResourceManager.GetString("VRBBandHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VR Block Freq.
        /// </summary>
        public static string VRBF {
            get {
                return ResourceManager.GetString("VRBF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VR Method.
        /// </summary>
        public static string VRMethod {
            get {
                return ResourceManager.GetString("VRMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vote Request Options.
        /// </summary>
        public static string VRMobileOptions {
            get {
                return ResourceManager.GetString("VRMobileOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vote Request Mode Parameters.
        /// </summary>
        public static string VRModeHeader {
            get {
                return ResourceManager.GetString("VRModeHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selects Vote Request operation mode and configure corresponding parameters. Grey related reqest mode for Two Way Repeater.
        /// </summary>
        public static string VRModeHeaderToolTip {
            get {
                return ResourceManager.GetString("VRModeHeaderToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VS Hang Time.
        /// </summary>
        public static string VSHangTime {
            get {
                return ResourceManager.GetString("VSHangTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Range:[2-255].
        /// </summary>
        public static string VSHangTimeValidRange {
            get {
                return ResourceManager.GetString("VSHangTimeValidRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VtScnOp.
        /// </summary>
        public static string VtScnOp {
            get {
                return ResourceManager.GetString("VtScnOp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W.
        /// </summary>
        public static string w {
            get {
                return ResourceManager.GetString("w", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WACN (Hex).
        /// </summary>
        public static string WACN {
            get {
                return ResourceManager.GetString("WACN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WACN Not in Hex.
        /// </summary>
        public static string WACNHex {
            get {
                return ResourceManager.GetString("WACNHex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WACN Not in Hex base10.
        /// </summary>
        public static string WACNHxBas10 {
            get {
                return ResourceManager.GetString("WACNHxBas10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wail.
        /// </summary>
        public static string Wail {
            get {
                return ResourceManager.GetString("Wail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Err.
        /// </summary>
        public static string WailErr {
            get {
                return ResourceManager.GetString("WailErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wait For Upgrade.
        /// </summary>
        public static string WaitForUpgrade {
            get {
                return ResourceManager.GetString("WaitForUpgrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wait for Upgrade is disabled for repeater and non UCM enabled mobile..
        /// </summary>
        public static string WaitForUpgradeToolTip {
            get {
                return ResourceManager.GetString("WaitForUpgradeToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WAN AS.
        /// </summary>
        public static string WANAxessToolTip {
            get {
                return ResourceManager.GetString("WANAxessToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WAN Network.
        /// </summary>
        public static string WANetwork {
            get {
                return ResourceManager.GetString("WANetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WAN Lockout.
        /// </summary>
        public static string WANLckOut {
            get {
                return ResourceManager.GetString("WANLckOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WAN List Programing Complete.
        ///All lists will now be deleted..
        /// </summary>
        public static string WanListDeletMsg {
            get {
                return ResourceManager.GetString("WanListDeletMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One or more members of this Wide Area Network List
        ///are also members of Local List. If you proceed with deleting this
        ///Wide Area Network List, these members will be disabled in the Local List.
        ///Do you wish to continue?.
        /// </summary>
        public static string WANListDelMakeLocalSiteMsg {
            get {
                return ResourceManager.GetString("WANListDelMakeLocalSiteMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One or more members of this Wide Area Network List
        ///are also members of Local List. If you proceed with deleting this
        ///Wide Area Network List, these members will be disabled in the Local List.
        ///Do you wish to continue?.
        /// </summary>
        public static string WANListDelMsg {
            get {
                return ResourceManager.GetString("WANListDelMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  WANList file Reverted Successully.
        /// </summary>
        public static string WANListFileRevertedSuccess {
            get {
                return ResourceManager.GetString("WANListFileRevertedSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Following WANLists Reverted Successfully .
        ///.
        /// </summary>
        public static string WANListFilesRevertedSuccess {
            get {
                return ResourceManager.GetString("WANListFilesRevertedSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WANLists under Use System Content which are newly added or were modified remain unsaved, If such files are avilable do you want to save it, choosing &apos;No&apos; will discard all newly added Wanlist/s and Modifications done to existing Wanlist/s..
        /// </summary>
        public static string WANListNameChange {
            get {
                return ResourceManager.GetString("WANListNameChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No WANLists are available in targetted SystemContent folder to Delete, do you want to populate available WANList from RSS?.
        /// </summary>
        public static string WanListNotExist {
            get {
                return ResourceManager.GetString("WanListNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Targeted SystemContent doesnt have matching set of WanLists with in the current RSS, Do you want to Populate the Targeted SystemContent with current RSS WanLists along with any missing Anyfleet Lists..
        /// </summary>
        public static string WanListNotMatch {
            get {
                return ResourceManager.GetString("WanListNotMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Following WANList/s included in systemContent folder are not available in current RSS, these will be view only, would you like to populate the Targeted SystemContent with current RSS WAN list/s?.
        /// </summary>
        public static string WanListwillPopulate {
            get {
                return ResourceManager.GetString("WanListwillPopulate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WAN AS.
        /// </summary>
        public static string WANNonAccessToolTip {
            get {
                return ResourceManager.GetString("WANNonAccessToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WAN Nw.
        /// </summary>
        public static string WANNw {
            get {
                return ResourceManager.GetString("WANNw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WAN Reference List Programming Complete.All WAN&apos;s will Now be Deleted..
        /// </summary>
        public static string WANRefDelMsg {
            get {
                return ResourceManager.GetString("WANRefDelMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WAN&apos;s Count.
        /// </summary>
        public static string WANsCount {
            get {
                return ResourceManager.GetString("WANsCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W.
        /// </summary>
        public static string WANW {
            get {
                return ResourceManager.GetString("WANW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WAN.
        /// </summary>
        public static string WANwtwork {
            get {
                return ResourceManager.GetString("WANwtwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Low Power Warning Beeps Start Time.
        /// </summary>
        public static string WarningBeepsStart {
            get {
                return ResourceManager.GetString("WarningBeepsStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning Beeps.
        /// </summary>
        public static string WarningErrMsg {
            get {
                return ResourceManager.GetString("WarningErrMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not found in.
        /// </summary>
        public static string WasNotFound {
            get {
                return ResourceManager.GetString("WasNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wide.
        /// </summary>
        public static string Wide {
            get {
                return ResourceManager.GetString("Wide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wi-Fi Configuration Validation Status.
        /// </summary>
        public static string WifiConfigurationValidation {
            get {
                return ResourceManager.GetString("WifiConfigurationValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Below parameters are editable only with AP enabled.
        /// </summary>
        public static string WifiEditableMsg {
            get {
                return ResourceManager.GetString("WifiEditableMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Below parameter are editable only when WIFI access point is Enabled.
        /// </summary>
        public static string WifiModeEnabledInfoMsg {
            get {
                return ResourceManager.GetString("WifiModeEnabledInfoMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wildcard Character in Friendly Name is not supported..
        /// </summary>
        public static string WildCard {
            get {
                return ResourceManager.GetString("WildCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to inward to apply power Info.
        /// </summary>
        public static string WisToAplyPow {
            get {
                return ResourceManager.GetString("WisToAplyPow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to wtih BandSplit Disable.
        /// </summary>
        public static string WitBanSpt {
            get {
                return ResourceManager.GetString("WitBanSpt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN Access Point List.
        /// </summary>
        public static string WlanAccessMode {
            get {
                return ResourceManager.GetString("WlanAccessMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN Access Point.
        /// </summary>
        public static string WlanAccessPoint {
            get {
                return ResourceManager.GetString("WlanAccessPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AC{0}.
        /// </summary>
        public static string WlanAcm {
            get {
                return ResourceManager.GetString("WlanAcm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AC{0}{1}.
        /// </summary>
        public static string WlanAcOption {
            get {
                return ResourceManager.GetString("WlanAcOption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AC{0} {1}.
        /// </summary>
        public static string WlanAifsn {
            get {
                return ResourceManager.GetString("WlanAifsn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN Access Point Enabled.
        /// </summary>
        public static string WlanAPEnabled {
            get {
                return ResourceManager.GetString("WlanAPEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN Channel Number.
        /// </summary>
        public static string WlanChannelNumber {
            get {
                return ResourceManager.GetString("WlanChannelNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Below Parameters editable whenever Hidden SSID Disabled.
        /// </summary>
        public static string WlanChannelNumberEnabledInfo {
            get {
                return ResourceManager.GetString("WlanChannelNumberEnabledInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN Channel Type.
        /// </summary>
        public static string WlanChannelType {
            get {
                return ResourceManager.GetString("WlanChannelType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter Valid WLAN Channel Number between(1-255)..
        /// </summary>
        public static string WlanChanNumErr {
            get {
                return ResourceManager.GetString("WlanChanNumErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN Channel Type MUST be between 1 and 5..
        /// </summary>
        public static string WlanChanTypeErr {
            get {
                return ResourceManager.GetString("WlanChanTypeErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN Configuration Options.
        /// </summary>
        public static string WLANConfigOptions {
            get {
                return ResourceManager.GetString("WLANConfigOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN Country Name.
        /// </summary>
        public static string WlanCountryName {
            get {
                return ResourceManager.GetString("WlanCountryName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AC{0} CWMax.
        /// </summary>
        public static string WlanCwMax {
            get {
                return ResourceManager.GetString("WlanCwMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AC{0} CWMin.
        /// </summary>
        public static string WlanCwMin {
            get {
                return ResourceManager.GetString("WlanCwMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN Encryption Mode.
        /// </summary>
        public static string WlanEncryptionMode {
            get {
                return ResourceManager.GetString("WlanEncryptionMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AC{0} TxOpLimt.
        /// </summary>
        public static string WlanGreenfield {
            get {
                return ResourceManager.GetString("WlanGreenfield", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN Hidden SSID Enabled.
        /// </summary>
        public static string WlanHiddenSSID {
            get {
                return ResourceManager.GetString("WlanHiddenSSID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN Maximun Stations.
        /// </summary>
        public static string WlanNoOfStations {
            get {
                return ResourceManager.GetString("WlanNoOfStations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wlan Power Save.
        /// </summary>
        public static string WlanPowerSave {
            get {
                return ResourceManager.GetString("WlanPowerSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wlan Power up State Save.
        /// </summary>
        public static string WlanPowerUpStateSave {
            get {
                return ResourceManager.GetString("WlanPowerUpStateSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN Preamble.
        /// </summary>
        public static string WlanPreamble {
            get {
                return ResourceManager.GetString("WlanPreamble", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN Radius IP Address.
        /// </summary>
        public static string WlanRadiusIp {
            get {
                return ResourceManager.GetString("WlanRadiusIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Below Parameters editable whenever Security Mode is WPA Radius or WPA2 Radius.
        /// </summary>
        public static string WlanRadiusIpPortEnabledInfo {
            get {
                return ResourceManager.GetString("WlanRadiusIpPortEnabledInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN Radius Port Number.
        /// </summary>
        public static string WlanRadiusPort {
            get {
                return ResourceManager.GetString("WlanRadiusPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN Secret PassPhrase.
        /// </summary>
        public static string WlanSecretPassPhrase {
            get {
                return ResourceManager.GetString("WlanSecretPassPhrase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secret passphrase should be atleast 8 charaters..
        /// </summary>
        public static string WlanSecretPassPhraseErr {
            get {
                return ResourceManager.GetString("WlanSecretPassPhraseErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wlan Security.
        /// </summary>
        public static string WLanSecurity {
            get {
                return ResourceManager.GetString("WLanSecurity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN Security Mode.
        /// </summary>
        public static string WlanSecurityMode {
            get {
                return ResourceManager.GetString("WlanSecurityMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Below parameters editable when Security Mode is WPA Personal or WPA2 Radius.
        /// </summary>
        public static string WlanSecurityModePassEnabledInfo {
            get {
                return ResourceManager.GetString("WlanSecurityModePassEnabledInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BSS Security Type Identifier.
        /// </summary>
        public static string WlanSecurityType {
            get {
                return ResourceManager.GetString("WlanSecurityType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wlan Short GI.
        /// </summary>
        public static string WlanShortGI {
            get {
                return ResourceManager.GetString("WlanShortGI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN SSID.
        /// </summary>
        public static string WlanSSID {
            get {
                return ResourceManager.GetString("WlanSSID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN SSID should be less than 33 charaters..
        /// </summary>
        public static string WlanSSIDCharErr {
            get {
                return ResourceManager.GetString("WlanSSIDCharErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WLAN SSID is not valid and Should not start with number..
        /// </summary>
        public static string WlanSSIDErr {
            get {
                return ResourceManager.GetString("WlanSSIDErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AC{0}.
        /// </summary>
        public static string WlanTxOpLimit {
            get {
                return ResourceManager.GetString("WlanTxOpLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wlan Wmm.
        /// </summary>
        public static string WlanWmm {
            get {
                return ResourceManager.GetString("WlanWmm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wlan Wmm Enabled.
        /// </summary>
        public static string WlanWmmEnabled {
            get {
                return ResourceManager.GetString("WlanWmmEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W_Mode.
        /// </summary>
        public static string WMode {
            get {
                return ResourceManager.GetString("WMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W.
        /// </summary>
        public static string Write {
            get {
                return ResourceManager.GetString("Write", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This operation typically takes 1 minute or less to complete.
        ///DO NOT power down or remove the radio from the computer until it has completed this process..
        /// </summary>
        public static string WriteAndActivateStatusSubTitle {
            get {
                return ResourceManager.GetString("WriteAndActivateStatusSubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Write and Activate Voice Announcement Content.
        /// </summary>
        public static string WriteAndActivateStatusTitle {
            get {
                return ResourceManager.GetString("WriteAndActivateStatusTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Write Voice Announcement Audio files failed..
        /// </summary>
        public static string WriteAudioFailure {
            get {
                return ResourceManager.GetString("WriteAudioFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Write Voice Announcement Audio Files.
        /// </summary>
        public static string WriteAudioFiles {
            get {
                return ResourceManager.GetString("WriteAudioFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Write Canceled for Checksum !.
        /// </summary>
        public static string WriteCanceled {
            get {
                return ResourceManager.GetString("WriteCanceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Write and Activate Codeplug.
        /// </summary>
        public static string WriteCodeTitle {
            get {
                return ResourceManager.GetString("WriteCodeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Write Codeplug to Radio.
        /// </summary>
        public static string WriteCodeToRadio {
            get {
                return ResourceManager.GetString("WriteCodeToRadio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FDI Write operation failed.
        ///.
        /// </summary>
        public static string WriteFeatureDataFailed {
            get {
                return ResourceManager.GetString("WriteFeatureDataFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Write Failed.
        ///Target radio may not be in a valid state to accept UUP.
        ///Please ensure SW/HW matches between target and source radio.
        ///.
        /// </summary>
        public static string WriteFeatureDataRadioException {
            get {
                return ResourceManager.GetString("WriteFeatureDataRadioException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Write and Activate Friendly Name.
        /// </summary>
        public static string WriteFriendlyName {
            get {
                return ResourceManager.GetString("WriteFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successfully Updated Date and Time.
        ///.
        /// </summary>
        public static string WriteFriendlyRadioResponseText {
            get {
                return ResourceManager.GetString("WriteFriendlyRadioResponseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Write Header Information.
        /// </summary>
        public static string WriteHeader {
            get {
                return ResourceManager.GetString("WriteHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Write Issue.
        /// </summary>
        public static string WriteIssue {
            get {
                return ResourceManager.GetString("WriteIssue", resourceCulture);
            }
        }
    }
}
