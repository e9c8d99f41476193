/*
 * Contract for read-write radio identity data tied to a Connection: name, friendly name, firmware
 * version, build and date, component versions, control-head info and radio type. Every member is a
 * plain get-set property, so the interface itself imposes no checks.
 */
using System;
namespace RPM2_RadioOperations
{
    public interface IBaseRadioInfo
    {
        Connection Connection { get; set; }
        string Name { get; set; }
        string FirmwareVersion { get; set; }
        string FirmwareBuild { get; set; }
        string FriendlyName { get; set; }
        bool IsUnityMobile { get; set; }
        DateTime BuildDate { get; set; }
        string DspVersion { get; set; }
        string DesVersion { get; set; }
        string FrequencySup { get; set; }
        string MsgTooltip { get; set; }
        string AesVersion { get; set; }
        string DigitalPn { get; set; }
        string GpsVersion { get; set; }
        string CanVersion { get; set; }
        TorteMex.TALMENEX.RPM.XG100P.RadioComms.XGProgrammingEngine.ControlHeadInformation ChInfo { get; set; }
        RPM2_Utilities.Radios RadioType { get; set; }
    }
}
