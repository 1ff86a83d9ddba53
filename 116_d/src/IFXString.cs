/*
 * A 24-byte sequential value type used only through pointers; both static methods pass their
 * pointers straight to Module1.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24)]
unsafe struct IFXString
{
    private long m_data;

    public static unsafe void CopyFrom(IFXString* pThis, IFXString* pSource)
    {
        Module1.ge(pThis, pSource);
    }

    public static unsafe void Release(IFXString* pThis)
    {
        Module1.gf(pThis);
    }
}
