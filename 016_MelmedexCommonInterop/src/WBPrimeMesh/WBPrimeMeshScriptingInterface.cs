/*
 * Supplies a COM class that managed code can instantiate, an enum whose numbers reach the native
 * face-split call, structs that bundle collection pointers, and an interface that exchanges
 * zonelet objects by part and zonelet id. All of it depends on its declared order, values and
 * Guids matching the native side.
 */
namespace Melmedex.Common.Interop.WBPrimeMesh
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.CompilerServices;
    
    /// <summary>
    /// These numbers are what the native SplitFaces receives, so each explicit value must keep
    /// matching the native code.
    /// </summary>
    public enum SplitFaceMethod
    {
        SplitFaceMethodByInteriorEdges = 0,
        SplitFaceMethodByVertices = 1,
        SplitFaceMethodByCoordinates = 2,
    }

    /// <summary>
    /// Calling new on this ComImport class makes the runtime call CoCreateInstance with this Guid
    /// as the CLSID; ClassInterfaceType.None generates no class interface, so calls go through
    /// IPrimeAssemblyMesh.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("4f5a61c5-8d08-48f0-bb6c-15f07f938b76")]
    [ComImport()]
    public class _PrimeAssemblyMeshClass : IPrimeAssemblyMesh
    {
        /// <summary>
        /// Each virtual extern InternalCall method has no managed body; the runtime forwards it to
        /// the matching IPrimeAssemblyMesh slot on the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint NumPartMesh();
        /// <summary>
        /// id is an unsigned 32-bit int, the same type NumPartMesh returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPrimePartMesh GetPartMesh([In] uint id);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetPartMeshIdList();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string iFileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string iFileName);
    }
    
    /// <summary>
    /// Structs default to sequential layout, so these interface-pointer fields are marshaled in
    /// their declared order, and reordering them changes the native layout.
    /// </summary>
    public struct PrimeNodeIdList
    {
        [MarshalAs(UnmanagedType.Interface)]
        public global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl _CornerNodes;
        
        [MarshalAs(UnmanagedType.Interface)]
        public global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl _MidNodes;
    }
    
    /// <summary>
    /// Same sequential rule: the four collection pointers keep this exact order when marshaled.
    /// </summary>
    public struct PrimeFaceIdList
    {
        [MarshalAs(UnmanagedType.Interface)]
        public global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl _Tri3ElemList;
        
        [MarshalAs(UnmanagedType.Interface)]
        public global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl _Tri6ElemList;
        
        [MarshalAs(UnmanagedType.Interface)]
        public global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl _Quad4ElemList;
        
        [MarshalAs(UnmanagedType.Interface)]
        public global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl _Quad8ElemList;
    }

    [Guid("0657a568-f14a-4da8-ae6f-46c4c307fc03")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IZoneletMap
    {
        /// <summary>
        /// Each ref parameter sends the caller's interface pointer in and lets the callee replace
        /// it; C# requires the variable to be assigned first, and null is allowed as that initial
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTopoFaceZonelet(
               int partId, 
               int zoneletId, 
               [MarshalAs(UnmanagedType.Interface)] ref global::Melmedex.Common.Interop.WBPrimeMesh.IFaceZonelet faceZonelet);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMeshFaceZonelet(
               int partId, 
               int zoneletId, 
               [MarshalAs(UnmanagedType.Interface)] ref global::Melmedex.Common.Interop.WBPrimeMesh.IFaceZonelet faceZonelet);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMeshEdgeZonelet(
               int partId, 
               int zoneletId, 
               [MarshalAs(UnmanagedType.Interface)] ref global::Melmedex.Common.Interop.WBPrimeMesh.IEdgeZonelet edgeZonelet);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGeomEdgeZonelet(
               int partId, 
               int zoneletId, 
               [MarshalAs(UnmanagedType.Interface)] ref global::Melmedex.Common.Interop.WBPrimeMesh.IEdgeZonelet edgeZonelet);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodeZonelet(
               int partId, 
               int zoneletId, 
               [MarshalAs(UnmanagedType.Interface)] ref global::Melmedex.Common.Interop.WBPrimeMesh.INodeZonelet nodeZonelet);
    }
}
