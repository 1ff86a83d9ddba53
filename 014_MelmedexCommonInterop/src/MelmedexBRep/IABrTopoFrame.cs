/*
 * Exposes a topology frame as a read-only dual COM interface. Its properties link it to a parent
 * cell and a bounding use, and also give a classification and an id. NextFrame returns the same
 * interface type, so frames can be walked as a chain by reading it over and over.
 */
using Melmedex.Common.Interop.MelmedexBRep;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.MelmedexBRepTypes;


using Melmedex.Common.Interop;

namespace Melmedex.Common.Interop.MelmedexBRep
    {
    /// <summary>
    /// Dual means each property can be reached both through the vtable and through IDispatch by the
    /// DispId shown, so member order and DispIds must both stay in step with the native type
    /// library.
    /// </summary>
    [ComImport, Guid("cf447ce6-62bc-4a85-98f2-d1fefabd45ee"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrTopoFrame
        {
        [DispId(1)]
         IABrTopoCell Parent{ [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
         [return: MarshalAs(UnmanagedType.Interface)] 
        get; }
        
        
        [DispId(2)]
         IABrTopoUse Bound{ [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
         [return: MarshalAs(UnmanagedType.Interface)] 
        get; }
        
        
        /// <summary>
        /// Returns another IABrTopoFrame, which is how one frame leads to the next.
        /// </summary>
        [DispId(3)]
         IABrTopoFrame NextFrame{ [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
         [return: MarshalAs(UnmanagedType.Interface)] 
        get; }

        [DispId(4)]
        eABrFrameClass Classification{ [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get; }

        [DispId(5)]
        UInt32 Id{ [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get; }

        }
    }
