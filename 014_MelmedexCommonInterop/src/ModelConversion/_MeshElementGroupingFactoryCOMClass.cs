namespace Melmedex.Common.Interop.ModelConversion
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Represents the COM classes for proxying.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("63333900-cea6-4f8a-b498-57c210bfd69f")]
    public class _MeshElementGroupingFactoryCOMClass : IMeshElementGroupingFactoryCOM
    {
        /// <summary>
        /// Create an IMeshElementGroupingCOM object.
        /// </summary>
        /// <param name="pAssemblyMeshUnk">
        /// An IUnknown object of the ACMO.
        /// </param>
        /// <param name="pPmReferenceToTopologyEntityMap">
        /// PM reference to Topology entity mapping.
        /// </param>
        /// <returns>
        /// An IMeshElementGroupingCOM object.
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
         [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMeshElementGroupingCOM CreateFromAcmo(
            [In, MarshalAs(UnmanagedType.IUnknown)] object pAssemblyMeshUnk,
            [In, MarshalAs(UnmanagedType.Interface)] IPmReferenceToTopologyEntityMapCOM pPmReferenceToTopologyEntityMap);
    }
}
