/*
 * Switch record: forced start position plus an untyped option list, created empty.
 */
using System.Collections;

internal class CProgrammableSwitch
{
    public int forceStartInPosition;
    public ArrayList options = new ArrayList();
}
