/*
 * Declares the managed side of a COM dual interface for a box shape, with calls forwarded to the
 * COM object's vtable because every member is InternalCall with the Runtime code type. Its first
 * members follow the same layout as the other shape interfaces: Draw, IsSea, Mark, Colour, the six
 * bounding getters, and then Size and Translucency. The four calls that follow are written as set_
 * methods, each taking three doubles, because C# property setters can take only one value. These
 * give the box two vectors, a centre and three dimensions, and the bounding getters read back what
 * results.
 */
namespace Melmedex.Common.Interop.AQWAShapes
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSGStream;
    
    
    /// <summary>
    /// The Guid must match the native interface identifier, and the declaration order sets each
    /// member's vtable slot.
    /// </summary>
    [ComImport()]
    [Guid("1871d8da-83c4-47ad-b00a-440e7657b351")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBox
    {
        
        /// <summary>
        /// The stream is marshalled as a COM interface pointer and passed in only.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Draw([MarshalAs(UnmanagedType.Interface), In()] IDSGStream3DItf Stream3D) ;
        
        /// <summary>
        /// Get and set share DispId 102, so IDispatch callers tell them apart by the invoke flags.
        /// </summary>
        [DispId(102)]
        bool IsSea
        {
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(103)]
        bool Mark
        {
            [DispId(103)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(103)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// Colour is write-only from managed code, and its unsigned value is passed on as it
        /// stands.
        /// </summary>
        [DispId(104)]
        uint Colour
        {
            [DispId(104)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// The six extent getters are read-only, and each call asks the COM object again.
        /// </summary>
        [DispId(105)]
        double XMin
        {
            [DispId(105)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(106)]
        double XMax
        {
            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(107)]
        double YMin
        {
            [DispId(107)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(108)]
        double YMax
        {
            [DispId(108)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(109)]
        double ZMin
        {
            [DispId(109)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(110)]
        double ZMax
        {
            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Size and Translucency have only setters, so their values cannot be read back.
        /// </summary>
        [DispId(111)]
        double Size
        {
            [DispId(111)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(112)]
        double Translucency
        {
            [DispId(112)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// This is a plain method rather than a property because the put carries three values,
        /// TopX, TopY and TopZ; callers invoke set_NormalTop by name.
        /// </summary>
        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_NormalTop([In()] double TopX, [In()] double TopY, [In()] double TopZ) ;
        
        /// <summary>
        /// Same pattern as set_NormalTop, with three side components.
        /// </summary>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_NormalSide([In()] double SideX, [In()] double SideY, [In()] double SideZ) ;
        
        /// <summary>
        /// Passes the centre as X, Y and Z in one call.
        /// </summary>
        [DispId(115)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Centre([In()] double X, [In()] double Y, [In()] double Z) ;
        
        /// <summary>
        /// Passes w, h and l in one call, in that order, which must match the native signature.
        /// </summary>
        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Dimensions([In()] double w, [In()] double h, [In()] double l) ;
    }
}
