using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSGStream;

namespace Melmedex.Common.Interop.AQWAShapes
{
    /// <summary>
    /// The CoClass CylinderRect.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("79B50230-A042-4274-A9E8-F8537B9EC699")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _CylinderRectClass : ICylinderRect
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
            // Getter and setter share DispId 102 so dispatch callers see one IsSea property; keep
            // the ids equal when editing.
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The set reaches the native object directly; the wrapper adds no validation of the
            // flag.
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
            // Mark uses DispId 103 on both accessors, matching the other shape classes so code
            // written against one shape works on all.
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
            // Colour is write-only; there is no way to read the colour back through this wrapper.
            [DispId(104)]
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
            // The limits 105 to 110 are read-only and computed natively from the ends and the four
            // heights and widths set through set_HeightWidth.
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
            // Size is write-only and shares DispId 111 with every other shape class here.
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
            // Translucency is write-only; any double is passed through unchecked.
            [DispId(112)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Sets the end coordinates of the cylinder to create.
        /// </summary>
        /// <param name="x1">x-coordinate</param>
        /// <param name="y1">y-coordinate</param>
        /// <param name="z1">z-coordinate</param>
        /// <param name="x2">x-coordinate</param>
        /// <param name="y2">y-coordinate</param>
        /// <param name="z2">z-coordinate</param>
        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Ends(
            double x1,
            double y1,
            double z1,
            double x2,
            double y2,
            double z2);

        /// <summary>
        /// Sets the inner and outer heights and widths of the cylinder to create
        /// </summary>
        /// <param name="innerHeight">Inner Height</param>
        /// <param name="innerWidth">Inner Width</param>
        /// <param name="outerHeight">Outer Height</param>
        /// <param name="outerWidth">Outer Width</param>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_HeightWidth(
            [In] double innerHeight,
            [In] double innerWidth,
            [In] double outerHeight,
            [In] double outerWidth);
    }
}
