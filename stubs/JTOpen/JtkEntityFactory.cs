// Stand-in for the JT Open toolkit's JtkEntityFactory, as far as the translator glue names it: the option types the
// toolkit's start-up takes. 128 passes parasolidOption 1 and environmentOption 0 where 099 names
// JTK_PARASOLID_ACTIVE and JTK_ENVIRONMENT_DISABLE_RELATIVE_FRUSTRUM for the same settings, and calls the setters
// (SetParasolidOption, SetEnvironmentProperty): the toolkit is not here, so a setting is kept by nobody.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct JtkEntityFactory
{
    public enum parasolidOption
    {
        JTK_PARASOLID_ACTIVE = 1
    }

    public enum environmentOption
    {
        JTK_ENVIRONMENT_DISABLE_RELATIVE_FRUSTRUM = 0
    }

    public static void SetParasolidOption(parasolidOption option)
    {
    }

    public static void SetEnvironmentProperty(environmentOption option, long value)
    {
    }
}
