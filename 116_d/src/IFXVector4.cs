/*
 * A 16-byte sequential value type marked UnsafeValueType; CopyFrom passes both pointers straight
 * to Module1.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

[StructLayout(LayoutKind.Sequential, Size = 16), UnsafeValueType]
unsafe struct IFXVector4
{
    private float m_data;

    public static unsafe void CopyFrom(IFXVector4* pThis, IFXVector4* pSource)
    {
        Module1.fu(pThis, pSource);
    }
}
