/*
 * Progress callback that pairs the reporting Connection with a RadioTaskAsyncExProgress value.
 */
using RPM2_Utilities;

namespace RPM2_RadioOperations
{
    public delegate void ProgressDelegate(Connection sender, RadioTaskAsyncExProgress radioTaskAsyncExProgress);
}
