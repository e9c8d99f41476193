/*
 * Read-only security key: a name paired with a long value.
 */
namespace AACComponent
{
    public interface IAacSecurityKey
    {
        string Name { get; }
        long Value { get; }
    }
}
