/*
 * Fixes a 64-byte sequential native layout with one declared long, and a nested 32-byte layout of
 * the same form for its parameters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct EHExceptionRecord
{
    // Fields
    private long value;

    [CLSCompliant(false)]
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    public struct EHParameters
    {
        // Fields
        private long value;
    }
}
