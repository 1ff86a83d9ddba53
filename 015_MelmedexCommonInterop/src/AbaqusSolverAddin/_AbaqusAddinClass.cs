/*
 * Exposes a native COM add-in class that is both a workbench add-in, through IAbaqusAddin and
 * IWBAddin, and a solver, through ICAESolver. Each call goes through the runtime to the COM object
 * created from the class GUID. Input takes two file names, Solve takes no arguments, Output
 * returns a string, and ProgressCallback accepts any COM object as IUnknown.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.AbaqusSolverAddin
{
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("67147bf8-835d-4c6b-a617-0b4b72becdbc")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _AbaqusAddinClass :
        global::Melmedex.Common.Interop.AbaqusSolverAddin.IAbaqusAddin,
        global::Melmedex.Common.Interop.MelmedexWB.IWBAddin,
        global::Melmedex.Common.Interop.DSAMKSAL.ICAESolver
    {
        // Methods
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern void OnLoad([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.MelmedexWB.IWBAddinManager pAddInManager);
        /// <summary>
        /// OnLoad and OnUnload keep DispIds 1 and 2, matching IAbaqusAddin.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern void OnUnload();
        /// <summary>
        /// Both file names go to native code as BSTRs; these solver members carry no DispId here.
        /// </summary>
        public virtual extern void Input([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFileName, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsCAERepOutputFileName);
        public virtual extern void Solve();
        /// <summary>
        /// The returned BSTR is turned into a .NET string and freed by interop.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string Output();
        // Properties
        public virtual extern object ProgressCallback { [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] set; }
    }
}
