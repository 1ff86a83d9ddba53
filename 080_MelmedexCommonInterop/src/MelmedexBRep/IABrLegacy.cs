using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{

    // Summary:
    //     Interface for BRepIUnderlying geometries, to turn on and off legacy implementation
    //     of acis
    [Guid("081570ad-f1e4-4b44-9f1e-b7782c6ff2dc")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrLegacy
    {
        //
        // Summary:
        //     Gets or sets the BRepIUnderlying geometry legacy impl.
        //
        // Parameters:
        //   pVal:
        //     TRUE or FALSE
        [DispId(1)]
        uint LegacyImp
        {
            // The value is carried as a uint holding TRUE or FALSE, not as a bool; getter and
            // setter share DispId 1, which only takes effect if the interface is also reached
            // through IDispatch.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }
    }
}
