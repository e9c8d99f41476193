/*
 * Contract for types that report a channel name as a string.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;

namespace RPM2_Model
{
    public interface IChannelName
    {
        string GetChannelName();
    }
}
