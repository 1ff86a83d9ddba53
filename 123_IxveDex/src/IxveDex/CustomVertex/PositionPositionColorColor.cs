/*
 * Lays out two positions followed by a start and an end packed color, in declaration order;
 * StrideSize reports the record's unmanaged byte size for buffer strides.
 */
using System.Runtime.InteropServices;

#region 引用命名空间
#endregion 引用命名空间

namespace DxWrapper
{
    public static partial class CustomVertex
{
    [StructLayout(LayoutKind.Sequential)]
    public struct PositionPositionColorColor
    {
        public Vector3 Pos0;
        public Vector3 Pos1;
        public int    StartColor;
        public int    EndColor;

        //PositionPositionColorColor
        public unsafe static int StrideSize = sizeof(PositionPositionColorColor);
    }
}
}
