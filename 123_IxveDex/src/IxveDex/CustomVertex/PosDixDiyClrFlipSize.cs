/*
 * Lays out a vertex as a position, two more vectors, a packed color, a flip value and a size, in
 * declaration order; StrideSize holds its unmanaged byte size.
 */
using System.Runtime.InteropServices;

#region 引用命名空间
#endregion 引用命名空间

namespace DxWrapper
{
    public static partial class CustomVertex
{
    [StructLayout(LayoutKind.Sequential)]
    public struct PosDixDiyClrFlipSize
    {
        public Vector3 Pos;
        public Vector3 DiX;
        public Vector3 DiY;
        public int    Argb;
        public float  Flip;
        public float  Size;

        //PosDirXDirYClrFlipSize
        public unsafe static int StrideSize = sizeof(PosDixDiyClrFlipSize);
    }
}
}
