/*
 * Declares the managed side of a COM dual interface for a 3D arrow shape, with calls forwarded by
 * the runtime to the COM object because every member is InternalCall with the Runtime code type.
 * Its first members copy the layout of the other shape interfaces in this namespace: Draw, the
 * IsSea and Mark flags, Colour, the six bounding getters, and then Size and Translucency. After
 * them come the arrow-specific calls: one places a point, and others give direction by components,
 * by a plane and angle, or by two end points. Reverse is write-only, so the effect of these calls
 * can be read back only through the bounding getters.
 */
namespace Melmedex.Common.Interop.AQWAShapes
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSGStream;
    
    
    /// <summary>
    /// The Guid must match the native interface identifier, and the member order fixes vtable
    /// slots, so members must not be moved or inserted.
    /// </summary>
    [ComImport()]
    [Guid("cf3b0162-5d98-4a49-babd-ebfe1e15f24b")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IArrow3D
    {
        
        /// <summary>
        /// The stream is marshalled as a COM interface pointer and passed in only.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Draw([MarshalAs(UnmanagedType.Interface), In()] IDSGStream3DItf Stream3D) ;
        
        /// <summary>
        /// Get and set share one DispId, as IDispatch property accessors do.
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
        /// Colour, Size, Translucency and Reverse are write-only from managed code.
        /// </summary>
        [DispId(104)]
        uint Colour
        {
            [DispId(104)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// The six extent getters are read-only, and each call goes to the COM object rather than
        /// to a cached managed value.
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
        /// Takes a single point as three doubles.
        /// </summary>
        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetXYZ([In()] double x, [In()] double y, [In()] double z) ;
        
        /// <summary>
        /// Takes three components rx, ry and rz in one call, in contrast with Direction, which
        /// takes a plane and an angle.
        /// </summary>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetVector([In()] double rx, [In()] double ry, [In()] double rz) ;
        
        /// <summary>
        /// The plane argument is a KAqwaShapePlane enumeration value passed with the angle; the
        /// angle's unit is set by the native side.
        /// </summary>
        [DispId(115)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Direction([In()] KAqwaShapePlane plane, [In()] double angle) ;
        
        /// <summary>
        /// Takes two points as six doubles, first x1 y1 z1 and then x2 y2 z2. None of the
        /// parameters has [In], but doubles passed by value are copied in only anyway.
        /// </summary>
        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Ends(double x1, double y1, double z1, double x2, double y2, double z2) ;

        /// <summary>
        /// Takes a bool and is a setter only, so the current value cannot be queried from managed
        /// code.
        /// </summary>
        [DispId(117)]
        bool Reverse
        {
            [DispId(117)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
    }
}
