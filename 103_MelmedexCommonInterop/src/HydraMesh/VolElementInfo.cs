/*
 * Holds one volume element's data for interop: its id, type, topology reference and two
 * collections that are marshaled as COM interface pointers.
 */
using Melmedex.Common.Interop.idlDSLibrary;
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.HydraMesh
{
    public struct VolElementInfo
    {
        public UInt64 _ElemId;

        [MarshalAs(UnmanagedType.Interface)]
        public IAnsMINTColl _IdList;

        public DSRefData _TopologyId;

        public VolElemTypeEnum _ElementType;

        [MarshalAs(UnmanagedType.Interface)]
        public IAnsMINTColl _AttFaceIdList;

        public int _HasSharedNode;
    }
}
