// Stand-in for the JT Open toolkit's JtkEnvironment, as far as the translator glue names it: the type of the toolkit
// property the glue sets (128 passes option 12). 099 reads JTK_CURRENT_TOOLKIT_VERSION (value 0, before 128's
// option): with no toolkit here there is no version, so GetJtkProperty gives null.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct JtkEnvironment
{
    public enum Options
    {
        JTK_CURRENT_TOOLKIT_VERSION = 0
    }

    public static void GetJtkProperty(Options option, out string value)
    {
        value = null;
    }
}
