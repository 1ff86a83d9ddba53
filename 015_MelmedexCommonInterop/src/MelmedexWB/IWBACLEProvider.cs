/*
 * Declares an IUnknown-based COM interface with three parameterless void methods that managed code
 * calls through the vtable.
 */
namespace Melmedex.Common.Interop.MelmedexWB
{
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("b7c091f1-e46e-4b44-9899-006abbab2717")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBACLEProvider
    {
        [DispId(1)]
        void ACLERequest();

        [DispId(2)]
        void doInterfaceExists();

        [DispId(3)]
        void Fire_ReadModeLicenseTimeOut();
    }
}
