/*
 * Declares a dual COM add-in interface with two calls: OnLoad receives the add-in manager object
 * and OnUnload takes nothing. The DispId values let late-bound IDispatch callers reach the same
 * two methods.
 */
using Melmedex.Common.Interop.MelmedexWB;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport]
    [Guid("07ae4e79-b928-4605-b3d2-7f6894ceaff7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IANSYSAddIn : IWBAddin
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnLoad([In] [MarshalAs(UnmanagedType.Interface)] IWBAddinManager pAddInManager);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnUnload();
    }
}
