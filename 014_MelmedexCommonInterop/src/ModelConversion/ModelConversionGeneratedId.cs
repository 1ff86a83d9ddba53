using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.ModelConversion
{
    /// <summary>
    /// Represents an edge.
    /// </summary>
    public struct MeshEdge
    {
        /// <summary>
        /// The first node id.
        /// </summary>
        public int NodeId1;

        /// <summary>
        /// The second node id.
        /// </summary>
        public int NodeId2;

        /// <summary>
        /// The third node id.
        /// </summary>
        public int NodeId3;

        /// <summary>
        /// The element id.
        /// </summary>
        public int ElementId;
    }

    /// <summary>
    /// Repesents an element.
    /// </summary>
    public struct MeshElement
    {
        /// <summary>
        /// The identifier.
        /// </summary>
        public int Id;

        /// <summary>
        /// The element type.
        /// </summary>
        public int ElementType;

        /// <summary>
        /// The number of node ids.
        /// </summary>
        public int NumNodeIds;

        /// <summary>
        /// The array of node ids.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ModelConversionConstants.MESHELEMENT_MAX_NUM_NODES)]
        public int[] pNodeIds;
    }

    /// <summary>
    /// Represents a face.
    /// </summary>
    public struct MeshFace
    {
        /// <summary>
        /// The element type.
        /// </summary>
        public int ElementType;

        /// <summary>
        /// The element id.
        /// </summary>
        public int ElementId;

        /// <summary>
        /// The face index.
        /// </summary>
        public int FaceIndex;

        /// <summary>
        /// The number of node ids.
        /// </summary>
        public int NumNodeIds;

        /// <summary>
        /// The array of node ids.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ModelConversionConstants.MESHFACE_MAX_NUM_NODES)]
        public int[] pNodeIds;
    }

    /// <summary>
    /// Represents a node.
    /// </summary>
    public struct MeshNode
    {
        /// <summary>
        /// The identifier.
        /// </summary>
        public int Id;

        /// <summary>
        /// The array of XYZ.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] XYZ;
    }

    /// <summary>
    /// Contains constants.
    /// </summary>
    public static class ModelConversionConstants
    {
        /// <summary>
        /// This sets the inline length of MeshElement.pNodeIds. Each element marshals as 3 ints
        /// plus 20 ints, which is 92 bytes, and must match the native layout. Arrays must have at
        /// least this many entries, and NumNodeIds says how many are used.
        /// </summary>
        public const int MESHELEMENT_MAX_NUM_NODES = 20;
        /// <summary>
        /// This sets the inline length of MeshFace.pNodeIds, giving 4 ints plus 8 ints, or 48 bytes
        /// per face. Changing it without changing the native side corrupts every marshaled face.
        /// </summary>
        public const int MESHFACE_MAX_NUM_NODES = 8;
        /// <summary>
        /// This prefix is compared as a literal string, so the exact characters must not change.
        /// </summary>
        public const string ModelConversionSplittedTopologyPrefix = "671D50FB-D1B0-4CE0-ADC4-599D7F227FDB";
        /// <summary>
        /// This prefix is distinct from the one above. Both must keep their exact text to match
        /// what the native side writes.
        /// </summary>
        public const string ModelConversionGeneratedTopologyPrefix = "C3092B42-0344-4145-827C-78E54E34E735";
    }
}
