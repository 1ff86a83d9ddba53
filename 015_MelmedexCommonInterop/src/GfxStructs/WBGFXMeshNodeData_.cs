/*
 * Layout of one mesh node: ids, an inline position of three doubles, then two more ints.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.GfxStructs;

public struct WBGFXMeshNodeData_
{
    public int nodeID;
    public int bodyID;

    /// <summary>
    /// The three doubles sit inline between bodyID and protoID, in field order.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public double[] pos;

    public int protoID;
    public int nodeIdx;
}
