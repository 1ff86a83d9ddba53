/*
 * Holds only a pointer-sized node address with no count, so readers need the number of nodes from
 * elsewhere.
 */
using System;

namespace Melmedex.Common.Interop.VelmeLia;

public struct _sElement
{
    public IntPtr piNodes;
}
