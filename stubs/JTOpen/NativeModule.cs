// Stand-in for the JT Open toolkit's JtkString assignment and destructor, which 099's glue (Unit_11.cs) reaches as
// NativeModule.CopyString and ReleaseString on its 8-byte JtkString. The stand-in allocates no string storage: a copy
// takes the source's 8 bytes, a release clears them.
internal static unsafe class NativeModule
{
    internal static void CopyString(void* target, void* source)
    {
        *(long*)target = *(long*)source;
    }

    internal static void ReleaseString(void* target)
    {
        *(long*)target = 0;
    }
}
