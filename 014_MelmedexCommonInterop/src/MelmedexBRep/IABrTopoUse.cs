/*
 * Describes a use through read-only dual COM properties: it names a parent cell, a child cell and
 * a frame, plus an orientation and two enum classifications. NextBound, NextBoundInFrame and
 * NextUse each return another IABrTopoUse, so the same use objects can be walked along three
 * separate chains. Frame returns an IABrTopoFrame whose Bound property returns an IABrTopoUse, so
 * frames and uses point at each other. A walk must pick one link property and follow it.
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
    /// Dual interface: property gets bind by vtable order for early-bound callers and by the
    /// DispIds for late-bound ones.
    /// </summary>
    [ComImport, Guid("50139D6E-CD2C-40CC-AB05-5D3C3E04C60F"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrTopoUse
        {
        [DispId(1)]
         IABrTopoCell Parent{ [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
         [return: MarshalAs(UnmanagedType.Interface)] 
        get; }
        
        
        [DispId(2)]
         IABrTopoCell Child{ [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
         [return: MarshalAs(UnmanagedType.Interface)] 
        get; }
        
        
        [DispId(3)]
         IABrTopoFrame Frame{ [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
         [return: MarshalAs(UnmanagedType.Interface)] 
        get; }
        
        
        /// <summary>
        /// The three Next properties are separate links; following one does not advance the others.
        /// </summary>
        [DispId(4)]
         IABrTopoUse NextBound{ [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
         [return: MarshalAs(UnmanagedType.Interface)] 
        get; }
        
        
        [DispId(5)]
         IABrTopoUse NextBoundInFrame{ [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
         [return: MarshalAs(UnmanagedType.Interface)] 
        get; }
        
        
        [DispId(6)]
         IABrTopoUse NextUse{ [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
         [return: MarshalAs(UnmanagedType.Interface)] 
        get; }
        
        
        /// <summary>
        /// Orientation is a plain int; the code shown here sets no range or sign meaning for it.
        /// </summary>
        [DispId(7)]
         int Orientation{ [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get; }
        
        
        /// <summary>
        /// Classification and Type use different enum types, eABrUseClass and eABrUseType, so one
        /// cannot stand in for the other.
        /// </summary>
        [DispId(8)]
         eABrUseClass Classification{ [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get; }
        
        
        [DispId(9)]
         eABrUseType Type{ [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get; }
        
        
        }
    }
