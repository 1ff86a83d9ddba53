/*
 * Bit flags combinable with bitwise or; None means no bit set.
 */
using System;

namespace OblaLio.Annotations.Rtf
{
    [Flags]
    internal enum CharsetFlags
    {
        None = 0,
        Read = 1,
        Switch = 2
    }
}
