// Stand-in for the 3D mouse SDK's functions (Si*) that the glue calls. No SDK and no device are here: each answers
// its failure value (default SpwRetVal, no handle).

internal unsafe partial class Module1
{
    internal static SpwRetVal SiInitialize() { return default; }
    internal static void SiTerminate() { }
}
