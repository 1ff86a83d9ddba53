/*
 * Declares a dual COM interface whose members each write an output file named by a BSTR. All but
 * SetPhysicsPreference take a part manager; every ACMO2 member also takes an assembly mesh, and
 * DSBRep2TGrid takes none. Each writer passes named selections as a count by value, a ref to a
 * first uint and a ref to a first BSTR, followed by per-format int or string options. Only
 * ACMO2Fluent and ACMO2Fluent3 return an error code through a ref int; the others report failure
 * only through an exception from a failing HRESULT.
 */
using System;

namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// The Guid must match the native IID exactly, and the members must keep their declared order
    /// because that order is the vtable layout.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("571192ad-ce05-41f2-a716-c4ac549cdc4f")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IIGTranslator
    {
        /// <summary>
        /// named_selection_elements and named_selection_names each cross as a pointer to one
        /// element with no length, so number_of_named_selections is the only size passed. The
        /// marshaler converts the ref string to a BSTR before the call and back into the variable
        /// afterwards, so the caller's string can be replaced. The four int options follow before
        /// the error code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ACMO2Fluent(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.VelmeLia.IAssemblyMesh piAssemblyMesh, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.DSPartMgr.IPmPartMgr piPartMgr, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            string filename, 
            int number_of_named_selections, 
            ref uint named_selection_elements, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            ref string named_selection_names,
            int iASCII, 
            int iDeriveZoneTypeFromName, 
            int iAssemblyMeshingMethod, 
            int iFluentFormatMeshType, 
            ref int outErrorCode);
        
        /// <summary>
        /// Unlike ACMO2Fluent, this member has no outErrorCode, and it ends with a length-unit int
        /// instead of the Fluent-specific options.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ACMO2Polyflow(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.VelmeLia.IAssemblyMesh piAssemblyMesh, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.DSPartMgr.IPmPartMgr piPartMgr, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            string filename, 
            int number_of_named_selections, 
            ref uint named_selection_elements, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            ref string named_selection_names,
            int iAssemblyMeshingMethod, 
            int iLengthUnitForPfl);
        
        /// <summary>
        /// options is an in-only BSTR placed between the named-selection names and
        /// iAssemblyMeshingMethod, so positional calls must keep it there.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ACMO2CGNS(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.VelmeLia.IAssemblyMesh piAssemblyMesh, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.DSPartMgr.IPmPartMgr piPartMgr, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            string filename, 
            int number_of_named_selections, 
            ref uint named_selection_elements, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            ref string named_selection_names,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            string options,
            int iAssemblyMeshingMethod, 
            int iLengthUnitForCGNS);
        
        /// <summary>
        /// This member takes only the six parameters shared by every ACMO2 member and no format
        /// options.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ACMO2ICEMCFD(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.VelmeLia.IAssemblyMesh piAssemblyMesh, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.DSPartMgr.IPmPartMgr piPartMgr, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            string filename, 
            int number_of_named_selections, 
            ref uint named_selection_elements, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            ref string named_selection_names);
        
        /// <summary>
        /// This member takes a single int by value and returns nothing besides a possible HRESULT
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPhysicsPreference(int iPrefValue);
        
        /// <summary>
        /// Two count-and-pointer pairs are passed: the named selections, then
        /// number_unsuppressed_bodies with unsuppressed_bodies_refs, a ref to a first uint with no
        /// declared length.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DSBRep2TGrid(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.DSPartMgr.IPmPartMgr piPartMgr, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            string filename, 
            int number_of_named_selections, 
            ref uint named_selection_elements, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            ref string named_selection_names, 
            int number_unsuppressed_bodies, 
            ref uint unsuppressed_bodies_refs);
        
        /// <summary>
        /// The parameters match ACMO2Fluent except that iFilterNonCellFaces is inserted before
        /// outErrorCode. This member has its own DispId 7 and vtable slot, so the two cannot stand
        /// in for each other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ACMO2Fluent3(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.VelmeLia.IAssemblyMesh piAssemblyMesh, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.DSPartMgr.IPmPartMgr piPartMgr, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            string filename, 
            int number_of_named_selections, 
            ref uint named_selection_elements, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            ref string named_selection_names,
            int iASCII, 
            int iDeriveZoneTypeFromName, 
            int iAssemblyMeshingMethod, 
            int iFluentFormatMeshType, 
            int iFilterNonCellFaces, 
            ref int outErrorCode);
    }
}
