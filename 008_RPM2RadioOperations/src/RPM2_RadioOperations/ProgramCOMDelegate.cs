/*
 * Callback for programming a personality by ESN and license, returning text via ref errorMessage.
 */
namespace RPM2_RadioOperations
{
    public delegate void ProgramCOMDelegate(object pers,string persName, string ESN, string licenseName, string licensetype, ref string errorMessage);
}
