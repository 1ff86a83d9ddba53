using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSGStream;

namespace Melmedex.Common.Interop.AQWAShapes
{
    /// <summary>
    /// The CoClass Disc3D.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("3B26D402-B9D7-48C4-9FFB-27A262922C42")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _Disc3DClass : IDisc3D
    {
        /// <summary>
        /// Draws the shape
        /// </summary>
        /// <param name="Stream3D">The Stream3D to direct the drawing to</param>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Draw([In, MarshalAs(UnmanagedType.Interface)] IDSGStream3DItf Stream3D);

        /// <summary>
        /// Sets/Gets the wet mark of the shape
        /// </summary>
        [DispId(102)]
        public virtual extern bool IsSea
        {
            // Getter and setter both use DispId 102; the dispatch table relies on the pair keeping
            // one id.
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Setting IsSea goes straight to the native disc with no managed validation.
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Sets/Gets whether or not the shape should be displayed.
        /// </summary>
        [DispId(103)]
        public virtual extern bool Mark
        {
            // Mark keeps DispId 103 on both accessors, the same id as on the other shape classes.
            [DispId(103)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(103)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Sets the colour of the object to be displayed in 3D.
        /// </summary>
        [DispId(104)]
        public virtual extern uint Colour
        {
            // Colour is write-only; the disc also has a separate write-only EdgeColour under
            // DispId 115.
            [DispId(104)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Sets the colour of the edge
        /// </summary>
        [DispId(115)]
        public virtual extern uint EdgeColour
        {
            // EdgeColour takes DispId 115, which no other shape class here uses, so it is
            // reachable only through the disc type and its interface.
            [DispId(115)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The x-minimum limit of the shape
        /// </summary>
        [DispId(105)]
        public virtual extern double XMin
        {
            // The limits 105 to 110 are read-only and come from the native disc after SetXYZ or
            // Set has placed it.
            [DispId(105)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The x-maximum limit of the shape
        /// </summary>
        [DispId(106)]
        public virtual extern double XMax
        {
            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The y-minimum limit of the shape
        /// </summary>
        [DispId(107)]
        public virtual extern double YMin
        {
            [DispId(107)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The y-maximum limit of the shape
        /// </summary>
        [DispId(108)]
        public virtual extern double YMax
        {
            [DispId(108)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The z-minimum limit of the shape
        /// </summary>
        [DispId(109)]
        public virtual extern double ZMin
        {
            [DispId(109)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The z-maximum limit of the shape
        /// </summary>
        [DispId(110)]
        public virtual extern double ZMax
        {
            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Sets the size of the shape.
        /// </summary>
        [DispId(111)]
        public virtual extern double Size
        {
            // Size is write-only; how it scales the disc is decided by the native object.
            [DispId(111)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The translucency level to be displayed in 3D.
        /// </summary>
        [DispId(112)]
        public virtual extern double Translucency
        {
            // Translucency is write-only and passed through without a range check.
            [DispId(112)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Sets the center coordinates of the disc to create.
        /// </summary>
        /// <param name="x">x-coordinate</param>
        /// <param name="y">y-coordinate</param>
        /// <param name="z">z-coordinate</param>
        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetXYZ(
            [In] double x,
            [In] double y,
            [In] double z);

        /// <summary>
        /// Sets the centre coordinates and the normal direction co-ordinates of the disc
        /// </summary>
        /// <param name="x">x-coordinate</param>
        /// <param name="y">y-coordinate</param>
        /// <param name="z">z-coordinate</param>
        /// <param name="n1">n1 </param>
        /// <param name="n2">n2 </param>
        /// <param name="n3">n3 </param>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Set(
            [In] double x, 
            [In] double y, 
            [In] double z, 
            [In] double n1, 
            [In] double n2, 
            [In] double n3);
    }
}
