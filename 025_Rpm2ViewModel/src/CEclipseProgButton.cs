/*
 * Holds an untyped ArrayList of programs, created empty with each instance.
 */
using System.Collections;

internal class CEclipseProgButton
{
    // Member variables
    public ArrayList programs = new ArrayList();
}
