/*
 * Choices for unit ID programming: none, a given value, increment from last, or the radio plan.
 */
namespace RPM2_RadioOperations
{
    public enum UnitIDProgrammingAction
    {
        NO_ACTION,
        PROGRAM_SPECIFIC_VALUE,
        INCREMENT_FROM_LAST_PROGRAMMED,
        USE_RADIO_PLAN
    }
}
