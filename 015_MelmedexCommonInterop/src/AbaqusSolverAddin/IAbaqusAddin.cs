/*
 * Declares the dual COM interface of an add-in: OnLoad receives an IWBAddinManager, and OnUnload
 * takes nothing.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.AbaqusSolverAddin
{
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [global::System.Runtime.InteropServices.Guid("91620008-2b04-4ae6-be1d-d785ca4472b9")]
    public interface IAbaqusAddin :
        global::Melmedex.Common.Interop.MelmedexWB.IWBAddin
    {
        // Methods
        [global::System.Runtime.InteropServices.DispId(1)]
        void OnLoad([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.MelmedexWB.IWBAddinManager pAddInManager);
        /// <summary>
        /// Being dual, these calls work both through the vtable and late-bound via DispIds 1 and 2,
        /// so both the member order and the ids must match the native definition.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        void OnUnload();
    }
}
