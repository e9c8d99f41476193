/// <summary>
/// Empty class with no members; CSingleLock's m_pObject field uses this type.
/// </summary>
internal class CSyncObject
{
}
