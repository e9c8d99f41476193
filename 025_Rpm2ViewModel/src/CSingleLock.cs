//CSingleLock
internal class CSingleLock
{
    // Implementation
    public CSyncObject m_pObject;
    /// <summary>
    /// Acquired state is held as an int rather than a bool, beside m_pObject.
    /// </summary>
    public int m_bAcquired;
}
