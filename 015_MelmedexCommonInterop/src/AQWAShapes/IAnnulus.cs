/*
 * Declares the managed side of a COM dual interface for an annulus shape, which managed code can
 * configure and then render into a 3D stream. The interface is ComImport and every member is
 * marked InternalCall with the Runtime code type, so none of them has a managed body. Each call is
 * forwarded by the runtime to the COM object's vtable, and late-bound callers reach the same
 * members through the DispId values. Setters pass geometry and appearance into the object, Draw
 * hands it a stream, and the getters read values back from it.
 */
namespace Melmedex.Common.Interop.AQWAShapes
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSGStream;

    /// <summary>
    /// The Guid is the interface identifier used when the runtime queries the COM object, so it
    /// must match the native side exactly. For a ComImport interface the declaration order fixes
    /// which vtable slot each member maps to, so members must not be reordered or inserted.
    /// </summary>
    [ComImport()]
    [Guid("342b7f36-29a1-41ec-88d6-11d0ab32ca19")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnnulus
    {
        
        /// <summary>
        /// The stream wrapper is marshalled as a COM interface pointer and passed in only. Nothing
        /// comes back through the parameter or a return value.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Draw([MarshalAs(UnmanagedType.Interface), In()] IDSGStream3DItf Stream3D) ;
        
        /// <summary>
        /// Get and set share DispId 102, as IDispatch property accessors do; late-bound callers
        /// tell them apart by the invoke flags.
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
        /// Colour has only a setter, so managed code can write it but never read it back; the
        /// unsigned value is passed to the COM object as it stands.
        /// </summary>
        [DispId(104)]
        uint Colour
        {
            [DispId(104)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// XMin through ZMax are read-only, and each get calls into the COM object again rather
        /// than reading a managed copy.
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
        /// This is declared as a plain method because a C# property setter can carry only one
        /// value, and this put takes two; callers write set_Radius(inner, outer) directly.
        /// </summary>
        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Radius([In()] double inner, [In()] double outer) ;
        
        /// <summary>
        /// Write-only, like Colour; there is no getter to confirm what was stored.
        /// </summary>
        [DispId(112)]
        double Translucency
        {
            [DispId(112)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetXYZ([In()] double x, [In()] double y, [In()] double z) ;
        
        /// <summary>
        /// Sends six doubles in one call, a point followed by n1, n2 and n3, so argument order must
        /// match the native signature.
        /// </summary>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Set([In()] double x, [In()] double y, [In()] double z, [In()] double n1, [In()] double n2, [In()] double n3) ;
    }
}
