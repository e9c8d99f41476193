namespace CodeLoaderDll
{
    /// <summary>
    /// The code (firmware) modes of a COM radio. The number is sent to the radio
    /// (**showmodeinfo{n}, **SETMODEINFO{n}, ATZ{n}) and stands in code-file dependency entries.
    /// ATZ-1, ATZ15 and ATZ9 restart into BurnApp, ECP and OTP (BootToNewMode), so those three
    /// carry these numbers; the others only need to stay distinct. The MODE_* names are the radio
    /// operations' names for the same modes (COMProgrammingEngine.GetCodeMode).
    /// </summary>
    public enum CodeMode
    {
        CODE_MODE_NONE = 0,
        CODE_MODE_BURNAPP = -1,
        CODE_MODE_BOOTAPP = 1,
        CODE_MODE_OTP = 9,
        CODE_MODE_ECP = 15,
        CODE_MODE_MCU = 16,
        CODE_MODE_CAN_CH721 = 17,
        CODE_MODE_CAN_RHHC = 18,
        CODE_MODE_VRB = 19,
        CODE_MODE_INVALID_MODE = 20,

        MODE_BURN_IMAGE = CODE_MODE_BURNAPP,
        MODE_BOOT_IMAGE = CODE_MODE_BOOTAPP,
        MODE_MODULE = CODE_MODE_ECP,
        MODE_XG_ENCRYPTED = CODE_MODE_CAN_CH721,
        MODE_SW = CODE_MODE_MCU,
        MODE_HHC = CODE_MODE_CAN_RHHC,
        MODE_OTP = CODE_MODE_OTP,
    }
}
