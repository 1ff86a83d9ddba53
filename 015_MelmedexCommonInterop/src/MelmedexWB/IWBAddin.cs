/*
 * Declares a dual COM interface whose load method receives the add-in manager interface declared
 * alongside, paired with a parameterless unload method.
 */
namespace Melmedex.Common.Interop.MelmedexWB
{
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("ad518575-45f9-4223-85c5-9f0ec6b3b0c6")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBAddin
    {
        [DispId(1)]
        void OnLoad(
            [In, MarshalAs(UnmanagedType.Interface)] IWBAddinManager pAddInManager);

        [DispId(2)]
        void OnUnload();
    }
}
