/*
 * Declares a read-only COM dual interface with four getters, three integer and one BSTR string;
 * callers can only read these values from the native object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexWB
{
    [ComImport()]
    [Guid("624218BE-0785-4051-A1DD-9995CFBF079D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBAppletInfo
    {

        [DispId(1)]
        int AppletClosing { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)] get; }
        [DispId(2)]
        string TabToAssociate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// This member and the one below are separate, each with its own dispatch id and vtable
        /// slot, so both must stay declared in this order to match the native layout.
        /// </summary>
        [DispId(3)]
        int RemoveAssoiatedTab { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)] get; }
        [DispId(4)]
        int RemoveAssociatedTab { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)] get; }

    }
}
