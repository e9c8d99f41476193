/// <summary>
/// Holds one shared object instance, created with the class, for locking on.
/// </summary>
internal class CCriticalSection
{
    public object m_sect = new object();
}
