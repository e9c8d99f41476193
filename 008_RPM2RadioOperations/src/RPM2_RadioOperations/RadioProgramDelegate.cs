/*
 * Programming callbacks that take a MissionPlanProgramInfo by ref and return one. The personality
 * variant adds a fingerprint id and ref errorMessage.
 */
using RPM2_Utilities;

namespace RPM2_RadioOperations
{
    public delegate MissionPlanProgramInfo RadioProgramDelegate(ref MissionPlanProgramInfo doc, string sender, object pers, string fingerPrintId, Radios radioName, string ESN, ref string errorMessage);
    public delegate MissionPlanProgramInfo RadioProgramUPDelegate(ref MissionPlanProgramInfo doc, string sender, object ups, Radios radioName, string ESN);
}
