namespace Melmedex.Common.Interop.ModelConversion
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    // COM class
    /// <summary>
    /// Represents an IModelCreatorCOM that can be used to create/update a a model in a PMDB document.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("e6d83272-fff5-44ad-b5a0-2ba7927c94e1")]
    public class _ModelCreatorCOMClass : IModelCreatorCOM
    {
        /// <summary>
        /// Gets or sets the number representing the length units.
        /// <para>
        /// This corresponds with LengthUnitType from UnitsConstants.
        /// </para>
        /// </summary>
        public virtual extern int LengthUnitType
        {
            // The int is passed as a plain unit code. Changing the property type breaks the native
            // signature.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Set the unit type before the model is written so the values are interpreted in those
            // units.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the PMDB file path.
        /// </summary>
        public virtual extern string PmdbFilePath
        {
            // The path crosses as a BSTR. The getter and setter occupy consecutive slots of
            // IModelCreatorCOM.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            // The path is copied into a BSTR for the call. The managed string is not retained.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Gets or sets to the assembly topology entity.
        /// </summary>
        public virtual extern IAssemblyTopologyEntityCOM AssemblyTopologyEntity
        {
            // The getter returns an interface reference. Releasing it on the managed side does not
            // clear the creator's own reference.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;

            // The assembly entity can come from
            // ITopologyEntityFactoryCOM.CreateAssemblyTopologyEntityFromAcmoPmPair.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Gets or sets the model property assignments.
        /// </summary>
        public virtual extern IModelPropertyAssignmentsCOM ModelPropertyAssignments
        {
            // Property assignments are exchanged as an interface. The order of these accessors
            // must follow IModelCreatorCOM.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;

            // This setter replaces the whole assignments object rather than merging into it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Gets the PartManager.
        /// </summary>
        /// <returns>
        /// The PartManager.
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetPartMgrUnknown();

        /// <summary>
        /// Gets the AssemblyMesh.
        /// </summary>
        /// <returns>
        /// The AssemblyMesh.
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetAssemblyMeshUnknown();
        
        /// <summary>
        /// Create PM and associate Acmo from the given MeshProviderCOM.
        /// </summary>
        /// <param name="pMeshProvider">
        /// The given MeshProviderCOM.
        /// </param>
        /// <param name="pVal">
        /// A MeshElementGroupingCOM object.
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreatePmFromMeshProvider(
            [In, MarshalAs(UnmanagedType.Interface)] IMeshProviderCOM pMeshProvider,
            [In, MarshalAs(UnmanagedType.Interface)] IMeshElementGroupingCOM pVal);

        /// <summary>
        /// Create PM and associate Acmo from the given MeshProviderCOM.
        /// </summary>
        /// <param name="pMeshProvider">
        /// The given MeshProviderCOM.
        /// </param>
        /// <param name="pVal">
        /// A MeshElementGroupingCOM object.
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreatePmAndAssociatedAcmoFromMeshProvider(
            [In, MarshalAs(UnmanagedType.Interface)] IMeshProviderCOM pMeshProvider,
            [In, MarshalAs(UnmanagedType.Interface)] IMeshElementGroupingCOM pVal);
    }
}
