// Stand-in for the native ACIS kernel's entity classes that the glue reaches only through pointers (ENTITY and its
// topology: BODY, LUMP, SHELL, FACE, LOOP, COEDGE, EDGE, VERTEX; the HISTORY_STREAM of its undo; the PAT_NEXT_TYPE and
// SENSE enums of its topology walk). No kernel stands behind them: they are opaque, with no layout of their own.
using System.Runtime.CompilerServices;

[NativeCppClass]
public struct ENTITY
{
}

[NativeCppClass]
internal struct BODY
{
}

[NativeCppClass]
internal struct LUMP
{
}

[NativeCppClass]
internal struct SHELL
{
}

[NativeCppClass]
internal struct FACE
{
}

[NativeCppClass]
internal struct LOOP
{
}

[NativeCppClass]
internal struct COEDGE
{
}

[NativeCppClass]
internal struct EDGE
{
}

[NativeCppClass]
internal struct VERTEX
{
}

[NativeCppClass]
public struct HISTORY_STREAM
{
}

internal enum PAT_NEXT_TYPE
{
    PAT_CAN_CREATE,
    PAT_NEXT_ALL
}

internal enum SENSE
{
    FORWARD,
    REVERSED
}
