/*
 * The flags combine; Empty has no bit set, and each other member is one bit.
 */
using System;

namespace OblaLio.UserInterface
{
    [Flags]
    internal enum CursorState
    {
        Empty = 0,
        Down = 1,
        Out = 1 << 1,
        Secondary = 1 << 2,
        SkipCtrlChange = 1 << 3
    }
}
