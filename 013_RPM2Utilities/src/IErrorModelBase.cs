/*
 * Declares a settable flag deciding whether error-changed events may be raised.
 */
namespace RPM2_Utilities
{
    public interface IErrorModelBase
    {
        bool CanRaiseErrorChangedEvent { get; set; }
    }
}
