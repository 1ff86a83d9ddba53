/*
 * Wraps a COM class that collects node data. Callers pass node ids, per-node rotations and
 * whole-node or per-axis constraints by node id, export with exportXML given a file name, and
 * reset with clear. Every member is forwarded to the COM object, which holds all the state.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    [ComImport]
    [Guid("a5ef7a60-dafe-47df-a2fb-317000f69fe1")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSLoadObjectCollectionClass : IDSLoadObjectCollectionSetup
    {
        /// <summary>
        /// Only the address of pulNodeIds is passed. A count above 1 therefore relies on the caller
        /// supplying that many consecutive uints there, such as ref ids[0] of an array whose length
        /// is at least iNumNodes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setNodeIds([In] uint iNumNodes, [In] ref uint pulNodeIds);
        
        /// <summary>
        /// Each call targets a single node by id and passes three angles as doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setNodeRotation([In] uint ulNodeId, [In] double pdThetaXY, [In] double pdThetaYZ, [In] double pdThetaZX);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void exportXML([MarshalAs(UnmanagedType.BStr)] string bsFilename);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setConstraint([In] uint ulNodeId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void clear();
        
        /// <summary>
        /// The X, Y and Z variants each take one node id, the same as setConstraint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setConstraintX([In] uint ulNodeId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setConstraintY([In] uint ulNodeId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setConstraintZ([In] uint ulNodeId);
    }
}
