/*
 * Empty internal class holding no state, with only a parameterless constructor.
 */
namespace RPM2_Model
{
    class BaseSystem
    {
        public BaseSystem()
        {
        }
    }
}
