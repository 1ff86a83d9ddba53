/*
 * Declares a vtable-only COM interface with one read-write unsigned value.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("82faab1c-8550-4a2a-a5d7-1c3fad9dfe91")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IABrLegacy
{
    [System.Runtime.InteropServices.DispId(1)]
    uint LegacyImp { get; [param: System.Runtime.InteropServices.In()] set; }
}
