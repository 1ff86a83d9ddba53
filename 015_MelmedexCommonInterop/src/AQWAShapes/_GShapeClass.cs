using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSGStream;

namespace Melmedex.Common.Interop.AQWAShapes
{
    /// <summary>
    /// The CoClass GShape.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("DAE47860-3A6D-4093-B69C-A08A5A300A57")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _GShapeClass : IGShape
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
            // GShape has no geometry setter of its own, so IsSea, Mark, Colour, Size and
            // Translucency are the only state this wrapper can change; both accessors keep DispId
            // 102.
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The set goes straight to the native object with no managed check.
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
            // Mark keeps DispId 103 on both accessors, as on every other shape class.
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
            // Colour is write-only; the current colour cannot be read back.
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
            // The limits 105 to 110 are read-only and come from the native shape; this wrapper
            // gives no way to set its geometry.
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
            // Size is write-only and is the only sizing control this wrapper exposes.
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
    }
}
