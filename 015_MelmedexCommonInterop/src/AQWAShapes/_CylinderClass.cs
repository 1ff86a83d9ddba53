using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSGStream;

namespace Melmedex.Common.Interop.AQWAShapes
{
    /// <summary>
    /// The CoClass Cylinder.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("0BC5567B-E23F-490C-B5F4-B6BF1999A839")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _CylinderClass : ICylinder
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
            // The getter and setter share DispId 102, so late-bound callers reach both through one
            // dispatch member; changing one id without the other splits the property.
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Setter carries the same DispId as the getter; the extern body runs in the native
            // object, so no managed check guards the value.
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
            // Mark is the display flag for this shape; both accessors must keep DispId 103 to stay
            // one dispatch property.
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
            // Colour is write-only here: there is no getter, so callers that need the current
            // colour must keep their own copy.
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
            // The limit getters 105 to 110 are read-only and come from the native shape, so they
            // reflect whatever was last set through set_Ends, set_Radius and Size.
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
            // Size is write-only; its effect on the limits is decided by the native object, not by
            // this wrapper.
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
            // Translucency is write-only and has no managed range check, so any double passes
            // straight to the native object.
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
        /// Sets the inner and outer radii of the cylinder to create
        /// </summary>
        /// <param name="inner">Inner Radius</param>
        /// <param name="outer">Outer Radius</param>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Radius(
            [In] double inner,
            [In] double outer);
    }
}
