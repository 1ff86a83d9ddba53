/*
 * Holds a single pointer-sized address and no length, so the node count must be known separately.
 */
using System;

namespace Melmedex.Common.Interop.VelmeLia;

public struct _sExteriorFace
{
    public IntPtr piNodes;
}
