/*
 * Bit flags for creating a table; AllImplicit (3) equals ImplicitPK combined with ImplicitIndex.
 */
using System;

namespace SQLite
{
    [Flags]
    public enum CreateFlags
    {
        None = 0,
        ImplicitPK = 1,
        ImplicitIndex = 2,
        AllImplicit = 3,
        AutoIncPK = 4
    }
}
