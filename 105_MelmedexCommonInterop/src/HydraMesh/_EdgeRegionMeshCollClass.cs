#pragma warning disable 1591

namespace Melmedex.Common.Interop.HydraMesh {
    
    
    /// <summary>
    /// COM import class for a collection of edge regions. Besides lookup by id and by index, it
    /// keeps an internal cursor that is moved with IterReset and IterNext and read through
    /// CurrentItem and IsIterValid. That cursor is shared state on the native object, so two loops
    /// over the same collection interfere with each other.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.GuidAttribute("294bab45-79d8-4b2e-811a-0b8f3a0ff162")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class _EdgeRegionMeshCollClass : global::Melmedex.Common.Interop.HydraMesh.IEdgeRegionMeshColl, global::Melmedex.Common.Interop.HydraMesh.IBaseMeshColl {

        #region Function/Subroutine Wrappers
        /// <summary>
        /// Gets the number of items in the collection
        /// </summary>
        /// <param name="iNumItems">
        /// Number of items in the collection (Type: PUINT32/out/ref).
        /// 
        /// </param>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Count(out uint iNumItems);

        /// <summary>
        /// Removes a IEdgeRegionMesh object from this collection
        /// </summary>
        /// <param name="id">
        /// IRegionMesh object identifier (Type: UINT32/in/ByVal).
        /// 
        /// </param>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U4)] uint id);

        /// <summary>
        /// Removes all items from this collection
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        /// <summary>
        /// Resets the collection pointer to the first entry
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IterReset();

        /// <summary>
        /// Advances the collection pointer to the next entry. If it is at the last entry,
        /// then it stays at the last entry and sets the collection pointer to invalid.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IterNext();

        /// <summary>
        /// Checks if the collection pointer is valid
        /// </summary>
        /// <param name="isValid">
        /// isValid(Type: PINT32/out/ref).
        /// 
        /// </param>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsIterValid(out int isValid);

        /// <summary>
        /// Fills the MELMEDEX MINT AnsCollection class with the IDs of the entries in this collection
        /// </summary>
        /// <param name="idList">
        /// AnsCollection class consisting the the ID's of the entries in this collection (Type: IAnsUINTColl*/out/ref).
        /// 
        /// </param>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IdList([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl idList);

        /// <summary>
        /// Checks to see if the specified id exists in this collection
        /// </summary>
        /// <param name="id">
        /// Item ID(Type: UINT32/in/ByVal).
        /// 
        /// </param>
        /// <param name="isExist">
        /// isExists = 1 if the specified id exists in the collection; 0 otherwise (Type: PINT32/out/ref).
        /// 
        /// </param>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DoesIdExist([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U4)] uint id, out int isExist);

        /// <summary>
        /// Returns to a item with the specified ID
        /// </summary>
        /// <param name="id">
        /// Item ID.(Type: UINT32/in/ByVal).
        /// 
        /// </param>
        /// <returns>
        /// Item with the specified ID (Type: IEdgeRegionMesh**/out/ref).
        /// 
        /// </returns>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.HydraMesh.IEdgeRegionMesh ItemById([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U4)] uint id);

        /// <summary>
        /// Returns to the item the collection pointer is currently on
        /// </summary>
        /// <returns>
        /// item the collection pointer is currently on (Type: IEdgeRegionMesh**/out/ref).
        /// 
        /// </returns>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.HydraMesh.IEdgeRegionMesh CurrentItem();

        /// <summary>
        /// Returns to the item that the specified index points to
        /// </summary>
        /// <param name="index">
        /// Index (zero based) (Type: UINT32/in/ByVal).
        /// 
        /// </param>
        /// <returns>
        /// item that the specified index points to (Type: IEdgeRegionMesh**/out/ref).
        /// 
        /// </returns>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.HydraMesh.IEdgeRegionMesh ItemAtIndex([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U4)] uint index);

        /// <summary>
        /// Inserts the specified region mesh to this collection
        /// </summary>
        /// <param name="ptrRegMesh">
        /// IEdgeRegionMesh object (Type: IEdgeRegionMesh*/in/ByVal).
        /// 
        /// </param>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Insert([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.HydraMesh.IEdgeRegionMesh ptrRegMesh);

        #endregion
    }
}

#pragma warning restore 1591
