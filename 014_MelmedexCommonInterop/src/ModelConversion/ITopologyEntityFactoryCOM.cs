namespace Melmedex.Common.Interop.ModelConversion
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Represents a factory class that create topology entities.
    /// </summary>
    [ComImport]
    [Guid("702c668a-ccef-4ed2-924d-f405f4ccf88c")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITopologyEntityFactoryCOM
    {
        /// <summary>
        /// Creates a topology entity.
        /// </summary>
        /// <param name="entityType">
        /// The <see cref="TopologyEntityType"/> to create.
        /// </param>
        /// <returns>
        /// An <see cref="ITopologyEntityCOM"/> object.
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITopologyEntityCOM CreateTopologyEntity([In] TopologyEntityType entityType);

        /// <summary>
        /// Creates the assembly topology entity consisting of entities by using Acmo and PM references pairs.
        /// </summary>
        /// <param name="pAssemblyMeshUnk">
        /// The ACMO for the assembly.
        /// </param>
        /// <param name="pPartMgrUnk">
        /// The PM associated with the Acmo.
        /// </param>
        /// <param name="pPmEntityPredicateUnk">
        /// An optional PM entity predicate.
        /// </param>
        /// <param name="pPmReferenceToTopologyEntityMap">
        /// PM reference to TopologyEntity mapping.
        /// </param>
        /// <returns>
        /// <see cref="IAssemblyTopologyEntityCOM"/>
        /// The assembly topology entity.
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAssemblyTopologyEntityCOM CreateAssemblyTopologyEntityFromAcmoPmPair(
            [In, MarshalAs(UnmanagedType.IUnknown)] object pAssemblyMeshUnk,
            [In, MarshalAs(UnmanagedType.IUnknown)] object pPartMgrUnk,
            [In, MarshalAs(UnmanagedType.IUnknown)] object pPmEntityPredicateUnk,
            [In, MarshalAs(UnmanagedType.Interface)] IPmReferenceToTopologyEntityMapCOM pPmReferenceToTopologyEntityMap);
    }
}
