/*
 * Declares a managed proxy for a COM class, created through the class ID in the Guid attribute,
 * whose members the runtime forwards to IIGTranslator on the wrapped object. Each ACMO2 method
 * takes an assembly mesh and a part manager, a target file name, and a named-selection count,
 * elements and names. DSBRep2TGrid takes a part manager, with a list of unsuppressed body
 * references in place of the assembly mesh. The methods differ in their trailing integer options
 * and in whether they report an error code. SetPhysicsPreference passes a single int and is the
 * only setter. The class itself holds no state between calls.
 */
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.VelmeLia;
using Melmedex.Common.Interop.DSPartMgr;

namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// ComImport with this Guid makes `new _IGTranslatorClass()` create the COM object for that
    /// class ID. TypeLibType flag 2 is TypeLibTypeFlags.FCanCreate, and ClassInterfaceType.None
    /// means the members are reached only through IIGTranslator.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("D004DC9D-1F29-4C6F-A09A-B601751D77A9")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _IGTranslatorClass : IIGTranslator
    
    {
        /// <summary>
        /// named_selection_elements is a ref to a single uint. named_selection_names is a by-ref
        /// BSTR, so the server can replace the string and the caller's variable holds the new value
        /// after the call. number_of_named_selections is passed separately as an int. outErrorCode
        /// reports a status beside any COMException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void ACMO2Fluent([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAssemblyMesh piAssemblyMesh, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPmPartMgr piPartMgr, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filename, int number_of_named_selections, ref uint named_selection_elements, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string named_selection_names, int iASCII, int iDeriveZoneTypeFromName, int iAssemblyMeshingMethod, int iFluentFormatMeshType, ref int outErrorCode);
        
        /// <summary>
        /// This method has no error-code parameter, so a failure can only reach the caller as a
        /// COMException from the HRESULT. Its last argument is an int named iLengthUnitForPfl.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void ACMO2Polyflow([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAssemblyMesh piAssemblyMesh, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPmPartMgr piPartMgr, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filename, int number_of_named_selections, ref uint named_selection_elements, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string named_selection_names, int iAssemblyMeshingMethod, int iLengthUnitForPfl);
        
        /// <summary>
        /// Same shape as ACMO2Polyflow, with an extra BSTR options string placed before the two
        /// integer options. It also has no error-code parameter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void ACMO2CGNS([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAssemblyMesh piAssemblyMesh, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPmPartMgr piPartMgr, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filename, int number_of_named_selections, ref uint named_selection_elements, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string named_selection_names, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string options, int iAssemblyMeshingMethod, int iLengthUnitForCGNS);
        
        /// <summary>
        /// This is the shortest ACMO2 form: no integer options and no error code, so only a
        /// COMException signals failure.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void ACMO2ICEMCFD([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAssemblyMesh piAssemblyMesh, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPmPartMgr piPartMgr, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filename, int number_of_named_selections, ref uint named_selection_elements, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string named_selection_names);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void SetPhysicsPreference(int iPrefValue);
        
        /// <summary>
        /// DSBRep2TGrid takes no IAssemblyMesh. number_unsuppressed_bodies is an int count passed
        /// beside unsuppressed_bodies_refs, which is a ref to a single uint, in the same way as the
        /// named-selection count and elements.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void DSBRep2TGrid([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPmPartMgr piPartMgr, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filename, int number_of_named_selections, ref uint named_selection_elements, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string named_selection_names, int number_unsuppressed_bodies, ref uint unsuppressed_bodies_refs);
        
        /// <summary>
        /// The parameter list matches ACMO2Fluent, with one more int, iFilterNonCellFaces, inserted
        /// just before outErrorCode. Because the arguments are positional, callers moving from
        /// ACMO2Fluent must add it in that place.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void ACMO2Fluent3([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAssemblyMesh piAssemblyMesh, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPmPartMgr piPartMgr, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string filename, int number_of_named_selections, ref uint named_selection_elements, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string named_selection_names, int iASCII, int iDeriveZoneTypeFromName, int iAssemblyMeshingMethod, int iFluentFormatMeshType, int iFilterNonCellFaces, ref int outErrorCode);
    }
}
