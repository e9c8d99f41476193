/*
 * Declares an empty internal class that has no members.
 */
namespace Jalvelin.PersonalityComparer.ModelComparer.Model
{
    class Testing
    {
    }
}
