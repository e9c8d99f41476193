/*
 * Wraps a list of CAlias entries that starts out empty, not null.
 */
using System.Collections.Generic;

internal class CAliasList
{
    public List<CAlias> m_AliasList = new List<CAlias>();
}
