/*
 * Declares a COM-imported class whose members have no managed bodies: the runtime forwards each
 * InternalCall member to the native object and marshals arguments as the MarshalAs attributes say.
 * Import data goes in three ways: a collection plus a unit-system string, one typed info object
 * (Import2), or plain file paths (ImportMaterialsOnly). The resulting document and the progress
 * and status objects are read back through read-only properties.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
namespace Melmedex.Common.Interop.FEControllerObjects
{
    /// <summary>
    /// ClassInterface value 0 is ClassInterfaceType.None, so no class interface is generated for
    /// COM clients, and the Guid is the class identity the runtime uses to create the native
    /// object.
    /// </summary>
    [ComImport, TypeLibType(2), ClassInterface((short)0), Guid("ca664211-780e-4e02-8fa7-44e6ba5b36de")]
    public class _FEServicesClass : IFEServices
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Import([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl pIFECInputMeshImportInfoDispColl, [In, MarshalAs(UnmanagedType.BStr)] string bsUnitSystem);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ImportSingleModel([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl pIFECInputMeshImportInfoDispColl, [In, MarshalAs(UnmanagedType.BStr)] string bsUnitSystem);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExportHdf5File([In, MarshalAs(UnmanagedType.IDispatch)] object pIFECInputMeshImportInfoDisp);
        /// <summary>
        /// Document, OnProgress and OnStatus have no setter, so managed code can read these objects
        /// but not replace them, and OnProgress and OnStatus arrive as late-bound IDispatch objects
        /// typed as object.
        /// </summary>
        public virtual extern IFEDocument Document
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        public virtual extern object OnProgress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        public virtual extern object OnStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Import2 takes one typed IFECInputMeshImportInfo pointer, whereas Import takes a dispatch
        /// collection plus a separate unit-system string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Import2([In, MarshalAs(UnmanagedType.Interface)] IFECInputMeshImportInfo pIFECInputMeshImportInfo);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ImportMaterialsOnly([MarshalAs(UnmanagedType.BStr)] string bsInputFilePath, [MarshalAs(UnmanagedType.BStr)] string bsUnitSystem, [MarshalAs(UnmanagedType.BStr)] string bsOutputFilePath);

    }
}
