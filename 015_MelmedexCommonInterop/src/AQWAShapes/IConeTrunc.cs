/*
 * Declares the managed side of a COM dual interface for a truncated cone shape, with calls
 * forwarded to the COM object because every member is InternalCall with the Runtime code type. It
 * has the same first members as the other shape interfaces: Draw, IsSea, Mark, Colour, the
 * bounding getters, Size, Translucency and SetXYZ. After them come a combined nine-argument Set
 * and a second colour. Colour and SecondColour are both write-only, so managed code keeps no
 * record of either value.
 */
namespace Melmedex.Common.Interop.AQWAShapes
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSGStream;
    
    
    /// <summary>
    /// The Guid must match the native interface identifier, and member order sets vtable slots, so
    /// new members cannot be inserted between existing ones.
    /// </summary>
    [ComImport()]
    [Guid("1caf92a7-0b4d-4296-a5ad-ad9abbfb9add")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IConeTrunc
    {
        
        /// <summary>
        /// The stream is marshalled as a COM interface pointer and passed in only.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Draw([MarshalAs(UnmanagedType.Interface), In()] IDSGStream3DItf Stream3D) ;
        
        /// <summary>
        /// IsSea and Mark each give both accessors one DispId, as IDispatch property get and put
        /// do.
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
        
        [DispId(104)]
        uint Colour
        {
            [DispId(104)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// The six extent getters are read-only, and each call reaches the COM object.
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
        /// Size is write-only here, but Set also takes a Size argument, so either path passes a
        /// size value to the object.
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
        /// Takes a single point as three doubles.
        /// </summary>
        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetXYZ([In()] double x, [In()] double y, [In()] double z) ;
        
        /// <summary>
        /// Sends nine doubles in one call: x, y and z, then n1, n2 and n3, then Size, D1 and D2.
        /// Since all are doubles, the compiler cannot catch swapped arguments.
        /// </summary>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Set([In()] double x, [In()] double y, [In()] double z, [In()] double n1, [In()] double n2, [In()] double n3, [In()] double Size, [In()] double D1, [In()] double D2) ;
        
        /// <summary>
        /// Takes a raw unsigned value like Colour but under its own DispId, 115, and is also
        /// write-only.
        /// </summary>
        [DispId(115)]
        uint SecondColour
        {
            [DispId(115)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
    }
}
