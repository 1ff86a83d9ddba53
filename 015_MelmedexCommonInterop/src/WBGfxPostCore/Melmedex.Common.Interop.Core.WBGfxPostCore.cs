/*
 * Numbers element shapes from 1 upward, so JPOINT is 1 and JWED 8.
 */
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.NodalXYZ;

namespace Melmedex.Common.Interop.WBGfxPostCore;

public enum ElementShape
{
    JPOINT = 1,
    JLINE,
    JTRI,
    JQUAD,
    JTET,
    JHEX,
    JPYR,
    JWED
}
