namespace RPM2_ViewModel
{
    /// <summary>
    /// Message that the set of a system changed; System is the system (a BaseSystem) whose set changed.
    /// </summary>
    public class EventSetChangedInSystem
    {
        public EventSetChangedInSystem(object system)
        {
            System = system;
        }

        public object System { get; private set; }
    }
}
