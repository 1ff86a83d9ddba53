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
    [Guid("160a474b-edcc-4591-aa19-782d937d54ad")]
    public class _MeshProviderFactoryCOMClass : IMeshProviderFactoryCOM
    {
        /// <summary>
        /// Create an IMeshProviderCOM object from an ACMO.
        /// </summary>
        /// <param name="pAssemblyMeshUnk">
        /// The ACMO for the assembly.
        /// </param>
        /// <param name="pPmEntityPredicateUnk">
        /// The PM entity predicate (optional).
        /// </param>
        /// <returns>
        /// A new IMeshProviderCOM object.
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMeshProviderCOM CreateFromAcmo(
            [In, MarshalAs(UnmanagedType.IUnknown)] object pAssemblyMeshUnk,
            [In, MarshalAs(UnmanagedType.IUnknown)] object pPmEntityPredicateUnk);
    }
}
