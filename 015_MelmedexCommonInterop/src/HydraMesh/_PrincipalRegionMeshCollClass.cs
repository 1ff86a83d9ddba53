/*
 * Declares a managed class that stands for a COM class holding principal region meshes, reached
 * through IPrincipalRegionMeshColl and IBaseMeshColl. Every member is extern with InternalCall, so
 * each call is passed to the COM object and no collection state is kept in managed code. To walk
 * the items, call IterReset, then loop while IsIterValid reports nonzero, reading CurrentItem and
 * calling IterNext. Items can also be reached by id with ItemById or by position with ItemAtIndex.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    #pragma warning disable 1591

    /// <summary>
    /// With ComImport and Guid, `new` on this class activates the COM class with that CLSID.
    /// ClassInterfaceType.None adds no class interface, so callers use the two listed interfaces.
    /// The type library flag value 2 marks the class as creatable.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("a8db4724-c22d-4869-808a-bd104abb4bd6")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _PrincipalRegionMeshCollClass : IPrincipalRegionMeshColl, IBaseMeshColl
    {
        /// <summary>
        /// The count comes back through an out parameter rather than a return value. The DispId
        /// values on these members are the dispatch ids that late-bound callers use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void Count(out System.UInt32 iNumItems);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void Remove([System.Runtime.InteropServices.InAttribute()] System.UInt32 id);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void Clear();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void IterReset();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void IterNext();
        
        /// <summary>
        /// The Int32 result follows the COM BOOL convention, where zero means false and any other
        /// value means true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void IsIterValid(out System.Int32 isValid);
        
        /// <summary>
        /// The id collection is marshaled as an interface pointer to an IAnsUINTColl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void IdList([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl idList);
        
        /// <summary>
        /// The result is an Int32 flag with the same zero or nonzero meaning as IsIterValid.
        /// Callers can test it before ItemById, because how an unknown id is handled is decided by
        /// the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void DoesIdExist([System.Runtime.InteropServices.InAttribute()] System.UInt32 id, out System.Int32 isExist);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern IPrincipalRegionMesh ItemById([System.Runtime.InteropServices.InAttribute()] System.UInt32 id);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern IPrincipalRegionMesh CurrentItem();
        
        /// <summary>
        /// The index is unsigned, so a negative position cannot be passed.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern IPrincipalRegionMesh ItemAtIndex([System.Runtime.InteropServices.InAttribute()] System.UInt32 index);
        
        /// <summary>
        /// Insert returns no id, so IdList or iteration is needed to find the id under which the
        /// mesh was stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void Insert([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrincipalRegionMesh ptrRegMesh);
    }
}
