// Stand-in for the U3D library's IFXString and IFXVector4 members that 116's glue calls: ge is IFXString's assignment
// (copies the source string's 24 bytes into the target), gf its destructor (the stand-in allocates no text buffer, so
// there is nothing to free: the 24 bytes are cleared), fu IFXVector4's assignment (copies the four floats, 16 bytes).
internal unsafe partial class Module1
{
    internal static void ge(void* pThis, void* pSource)
    {
        System.Buffer.MemoryCopy(pSource, pThis, 24, 24);
    }

    internal static void gf(void* pThis)
    {
        for (int i = 0; i < 24; i++)
            ((byte*)pThis)[i] = 0;
    }

    internal static void fu(void* pThis, void* pSource)
    {
        System.Buffer.MemoryCopy(pSource, pThis, 16, 16);
    }
}
