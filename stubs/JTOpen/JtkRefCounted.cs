// Stand-in for the JT Open toolkit's JtkRefCounted (the reference-counted base of toolkit objects), as far as 099's glue names it: an opaque native object
// reached only through pointers; the toolkit is not here.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct JtkRefCounted
{
    private long storage;
}
