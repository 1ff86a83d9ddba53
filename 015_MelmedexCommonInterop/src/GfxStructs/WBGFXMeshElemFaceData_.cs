/*
 * Like the element struct but with faceIdx added and an inline array of only 20 node ids.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.GfxStructs;

public struct WBGFXMeshElemFaceData_
{
    public int elemID;
    public int faceIdx;
    public int bodyID;
    public int protoID;
    public int elemIDGfx;
    public int elType;
    public uint nodeCnt;

    /// <summary>
    /// The 20 uints are embedded in place, so the unmanaged struct has a fixed size.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public uint[] nodeIds;
}
