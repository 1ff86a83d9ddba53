/*
 * Lays out two positions and one packed color sequentially, so both positions share a single
 * color; StrideSize gives the record's unmanaged byte size.
 */
using System.Runtime.InteropServices;

#region 引用命名空间
#endregion 引用命名空间

namespace DxWrapper
{
    public static partial class CustomVertex
{
    [StructLayout(LayoutKind.Sequential)]
    public struct PositionPositionColor
    {
        public Vector3 Pos0;
        public Vector3 Pos1;
        public int    Color;

        //PositionPositionColor
        public unsafe static int StrideSize = sizeof(PositionPositionColor);
    }
}
}
