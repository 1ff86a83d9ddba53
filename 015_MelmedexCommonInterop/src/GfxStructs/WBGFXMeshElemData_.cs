/*
 * A struct whose field order fixes its sequential unmanaged layout, ending in 98 node ids held
 * inline.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.GfxStructs;

public struct WBGFXMeshElemData_
{
    public int elemID;
    public int bodyID;
    public int protoID;
    public int elemIDGfx;
    public int elType;
    public uint nodeCnt;
    public int iSpecAttrib;

    /// <summary>
    /// ByValArray with SizeConst 98 places the array inline in the unmanaged struct; a
    /// default-constructed value leaves nodeIds null.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 98)]
    public uint[] nodeIds;
}
