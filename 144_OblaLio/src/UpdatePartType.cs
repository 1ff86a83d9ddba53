/*
 * Combinable bit flags where zero means Unknown; for example, Normal | SketchOnly is 9.
 */
using System;

namespace OblaLio
{
    [Flags]
    internal enum UpdatePartType
    {
        Unknown = 0,
        Normal = 1,
        SheetMetalFolded = 2,
        SheetMetalUnfolded = 4,
        SketchOnly = 8
    }
}
