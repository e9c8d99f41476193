/*
 * Declares a contract exposing one read-only flag named CanLoad.
 */
namespace Jalvelin.PersonalityComparer.ModelComparer
{
    public interface ICompareFilter
    {
        bool CanLoad { get; }
    }
}
