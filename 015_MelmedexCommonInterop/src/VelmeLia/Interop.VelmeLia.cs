/*
 * A plain value type that groups two uint part ids, a double tolerance and four IntPtr fields into
 * one merge input.
 */
using System;

namespace Melmedex.Common.Interop.VelmeLia
{
    public struct _NodeMergeInput
    {
        public uint _MasterPartId;
        public uint _SlavePartId;
        public IntPtr _MasterRefIdList;
        public IntPtr _SlaveRefIdList;
        public double _MergeTolerance;
        public IntPtr _NumSharedNodes;
        public IntPtr _NumSharedNodesDetected;
    }
}
