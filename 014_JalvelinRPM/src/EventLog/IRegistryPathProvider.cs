namespace Jalvelin.RPM.EventLog
{
    /// <summary>
    /// Gives the key path below the EventLog root that EventLogRegistry opens.
    /// </summary>
    public interface IRegistryPathProvider
    {
        string RegistryPath { get; }
    }
}
