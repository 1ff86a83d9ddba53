/*
 * Declares the creatable COM add-in class; constructing it creates the native object from the
 * CLSID in the Guid, then OnLoad hands it the add-in manager and OnUnload takes no arguments.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.ExternalFileImportAddin
{
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("7ff477b6-15c4-4c32-abd3-0f388486b0f6")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _ExternalFileImportClass : IExternalFileImport, MelmedexWB.IWBAddin
    {
        /// <summary>
        /// DispId values are used only by late-bound IDispatch callers.
        /// </summary>
        [DispId(1)]
        public extern virtual void OnLoad([In, MarshalAs(UnmanagedType.Interface)] MelmedexWB.IWBAddinManager pAddInManager);
        [DispId(2)]
        public extern virtual void OnUnload();
    }
}
