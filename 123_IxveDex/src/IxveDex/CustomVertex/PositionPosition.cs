/*
 * Lays out a pair of positions as one sequential record; StrideSize gives its unmanaged byte size
 * for buffer strides.
 */
using System.Runtime.InteropServices;

#region 引用命名空间
#endregion 引用命名空间

namespace DxWrapper
{
    public static partial class CustomVertex
{
    [StructLayout(LayoutKind.Sequential)]
    public struct PositionPosition
    {
        public Vector3 Pos0;
        public Vector3 Pos1;

        //PositionPosition
        public unsafe static int StrideSize = sizeof(PositionPosition);
    }
}
}
