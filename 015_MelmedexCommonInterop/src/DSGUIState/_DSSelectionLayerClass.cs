/*
 * Defines a managed class bound to a COM class of yes/no queries, where four methods take an int
 * subset argument and one returns nothing. Constructing it with new creates the COM object
 * registered under the Guid. Each call is then forwarded to that object's implementation of the
 * matching IDSSelectionLayer member. No fields are kept, so every answer is fetched by a fresh COM
 * call, and the DispIds must keep matching the COM side for late-bound callers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Melmedex.Common.Interop.DSGfx;

#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DSGUIState
{
    /// <summary>
    /// The Guid is the COM class id used when new is called, and a missing registration throws a
    /// COMException. With ClassInterfaceType.None, COM callers reach these members only through
    /// IDSSelectionLayer.
    /// </summary>
    [ComImport()]
    [Guid("e0ab86ae-3817-4b0a-a047-252a880faff3")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSSelectionLayerClass : IDSSelectionLayer
    {
        
        /// <summary>
        /// This method has no managed body: extern with InternalCall hands the call to the COM
        /// object. A failure HRESULT arrives as an exception rather than as false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public extern virtual bool CanPickGeometry();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public extern virtual bool CanPickBody();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public extern virtual bool CanPickFace();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public extern virtual bool CanPickEdge();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public extern virtual bool CanPickVertex();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public extern virtual bool CanPickDirection();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public extern virtual bool CanPickAdjacent();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public extern virtual bool CanBoxSelect();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public extern virtual bool CanSelectGeometry();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public extern virtual bool CanPickPoint();
        
        /// <summary>
        /// Ids 1 to 10 run without gaps, and then the numbering jumps to 20. Ids 11 to 19 are
        /// unused here and should only be taken if the COM side defines them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public extern virtual bool SelectionEmpty();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public extern virtual bool BodyPicked();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public extern virtual bool FacePicked();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public extern virtual bool CylinderPicked();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public extern virtual bool EdgePicked();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public extern virtual bool VertexPicked();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public extern virtual bool BodyOrFacePicked();
        
        /// <summary>
        /// The subset index is passed by value, marked [In], with no managed range check. Any int,
        /// negatives included, reaches the COM object unchanged, and only the COM side decides what
        /// an out-of-range value returns or whether the call fails. The same holds for the three
        /// ViaSubset methods below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public extern virtual bool CanPickBodyViaSubset([In()] int iSubset);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public extern virtual bool CanPickFaceViaSubset([In()] int iSubset);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public extern virtual bool CanPickEdgeViaSubset([In()] int iSubset);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public extern virtual bool CanPickVertexViaSubset([In()] int iSubset);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public extern virtual bool CanExtendInstances();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public extern virtual bool CanSelectMesh();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public extern virtual bool CanPickFaceAdjacent();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public extern virtual bool CanSelectOnMesh();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public extern virtual bool CanSingleSelect();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public extern virtual bool CanPickOnResult();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public extern virtual bool CanPickVertexOrNode();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        public extern virtual bool CanSelectOnMeshNode();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public extern virtual bool CanPickElement();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public extern virtual bool ElementPicked();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public extern virtual bool CanPickNode();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public extern virtual bool CanPickElementFace();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        public extern virtual bool CanPickSmart();
        
        /// <summary>
        /// This is the only member of this class with no return value. Whatever it changes is kept
        /// in the COM object, so a caller learns the outcome from later calls rather than from this
        /// one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        public extern virtual void SelectParentBody();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        public extern virtual bool CanPickMeshFaceRegion();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        public extern virtual bool CanPickMeshEdgeRegion();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        public extern virtual bool NodePicked();
        
        /// <summary>
        /// At 48 this is the highest id in the class. Declaration order here follows the ids,
        /// unlike the mesh class, but late-bound callers still use the id, not the position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        public extern virtual bool CanPickElementEdge();
    }
}
