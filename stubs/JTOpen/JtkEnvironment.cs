// Stand-in for the JT Open toolkit's JtkEnvironment, as far as the translator glue names it: the type of the toolkit
// property the glue sets (128 passes option 12).
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct JtkEnvironment
{
    public enum Options
    {
    }
}
