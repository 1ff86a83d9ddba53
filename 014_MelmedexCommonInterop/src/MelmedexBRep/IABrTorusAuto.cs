/*
 * Offers torus data through a dual, automation-friendly interface that mirrors the out values of
 * IABrTorus.GetTorusData. Axis and center come back as IAnsXYZ objects rather than as
 * caller-filled arrays, and the radii are read-only double properties.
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
    /// Dual, so scripting clients can read each property by DispId while early-bound code uses the
    /// vtable.
    /// </summary>
    [ComImport, Guid("43e73ecc-5fba-4466-9148-f3b5f1a72700"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrTorusAuto
        {
        /// <summary>
        /// Returns an object rather than filling a buffer, so the caller sizes no array, unlike the
        /// SizeConst arrays in IABrTorus.
        /// </summary>
        [DispId(1)]
         IAnsXYZ Axis{ [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
         [return: MarshalAs(UnmanagedType.Interface)] 
        get; }
        
        
        [DispId(2)]
         IAnsXYZ Center{ [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
         [return: MarshalAs(UnmanagedType.Interface)] 
        get; }

        [DispId(3)]
        double MajorRadius{ [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get; }

        [DispId(4)]
        double MinorRadius{ [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get; }

        }
    }
