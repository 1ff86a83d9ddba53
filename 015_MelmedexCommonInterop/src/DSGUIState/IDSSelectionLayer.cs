/*
 * Declares a COM dual interface that managed code uses to query a native object through a
 * runtime-callable wrapper. SelectParentBody returns nothing and every other member returns bool.
 * Four members pass an int subset argument through to the native side. Calls are forwarded by the
 * runtime early-bound through the vtable or late-bound by DispId, and the interface holds no
 * managed state.
 */
namespace Melmedex.Common.Interop.DSGUIState
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    /// <summary>
    /// Casting a COM object to IDSSelectionLayer triggers QueryInterface with this IID. An object
    /// that does not expose it makes the cast throw InvalidCastException.
    /// </summary>
    [Guid("b0e49744-8a12-48f1-8f4c-81b5c369425c"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IDSSelectionLayer
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickGeometry();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickBody();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickFace();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickEdge();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickVertex();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickDirection();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickAdjacent();
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanBoxSelect();
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanSelectGeometry();
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickPoint();
        /// <summary>
        /// DispIds jump from 10 to 20 here. No member of this interface uses 11 through 19, which
        /// is valid as long as the numbers match the native type's DispIds.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        bool SelectionEmpty();
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
        bool BodyPicked();
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
        bool FacePicked();
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)]
        bool CylinderPicked();
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
        bool EdgePicked();
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
        bool VertexPicked();
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)]
        bool BodyOrFacePicked();
        /// <summary>
        /// iSubset is passed by value as a 32-bit integer and forwarded unchanged. The managed side
        /// performs no range check, so any rejection of the value comes back from the native call
        /// as a false result or an HRESULT exception.
        /// </summary>
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickBodyViaSubset([In] int iSubset);
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickFaceViaSubset([In] int iSubset);
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickEdgeViaSubset([In] int iSubset);
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickVertexViaSubset([In] int iSubset);
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanExtendInstances();
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanSelectMesh();
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickFaceAdjacent();
        [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanSelectOnMesh();
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanSingleSelect();
        [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickOnResult();
        [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickVertexOrNode();
        [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanSelectOnMeshNode();
        [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickElement();
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
        bool ElementPicked();
        [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickNode();
        [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickElementFace();
        [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickSmart();
        /// <summary>
        /// This void member maps to an HRESULT-returning native method, so a failure surfaces as a
        /// COMException.
        /// </summary>
        [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall)]
        void SelectParentBody();
        [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickMeshFaceRegion();
        [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickMeshEdgeRegion();
        [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)]
        bool NodePicked();
        /// <summary>
        /// Vtable slots follow this declaration order. Members must not be reordered, and a new one
        /// can only go after this last entry.
        /// </summary>
        [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPickElementEdge();
    }
}
