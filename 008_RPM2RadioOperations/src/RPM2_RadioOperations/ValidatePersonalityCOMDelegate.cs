/*
 * Validation callback that takes the personality's name, lockout, TX range and ESN with radio
 * limits, returning errors via ref errorMessage.
 */
using RPM2_Utilities;

namespace RPM2_RadioOperations
{
    public delegate void ValidatePersonalityCOMDelegate(string PersonalityRadioName, bool PersonalityLockOut, double PersonalityTxMin, double PersonalityTxMax, string PersonalityESN, Radios radioName, double dTxMin, double dRxMax, ref string errorMessage, string esn);
}
