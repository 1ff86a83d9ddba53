using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSGStream;

namespace Melmedex.Common.Interop.AQWAShapes
{
    /// <summary>
    /// The CoClass Panels.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("E0251984-57AC-485E-A947-5DC320CC279F")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _PanelsClass : IPanels
    {
        /// <summary>
        /// Draws the panels
        /// </summary>
        /// <param name="Stream3D">The Stream3D to direct the drawing to</param>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Draw([In, MarshalAs(UnmanagedType.Interface)] IDSGStream3DItf Stream3D);

        /// <summary>
        /// Sets/Gets the wet mark of the panels
        /// </summary>
        [DispId(102)]
        public virtual extern bool IsSea
        {
            // Getter and setter share DispId 102, as on the other shape classes; keep them equal.
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The set goes straight to the native panel object with no managed check.
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Marks or unmarks the panels to represent them in the
        /// 3D display.
        /// </summary>
        [DispId(103)]
        public virtual extern bool Mark
        {
            // Mark keeps DispId 103 on both accessors so it matches the shape classes.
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
            // Colour sets one colour, while set_Colours under DispId 113 sets separate front and
            // back face colours.
            [DispId(104)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Sets the colours of the object to be displayed in 3D.
        /// </summary>
        /// <param name="newVal">Front face colour</param>
        /// <param name="backFaceColour">Back face colour</param>
        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Colours(
            [In] uint newVal, 
            [In] uint backFaceColour);

        /// <summary>
        /// The x-minimum limit of the panels
        /// </summary>
        [DispId(105)]
        public virtual extern double XMin
        {
            // The limits 105 to 110 are read-only and come from the native object after Set has
            // supplied the panels.
            [DispId(105)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The x-maximum limit of the panels
        /// </summary>
        [DispId(106)]
        public virtual extern double XMax
        {
            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The y-minimum limit of the panels
        /// </summary>
        [DispId(107)]
        public virtual extern double YMin
        {
            [DispId(107)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The y-maximum limit of the panels
        /// </summary>
        [DispId(108)]
        public virtual extern double YMax
        {
            [DispId(108)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The z-minimum limit of the panels
        /// </summary>
        [DispId(109)]
        public virtual extern double ZMin
        {
            [DispId(109)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The z-maximum limit of the panels
        /// </summary>
        [DispId(110)]
        public virtual extern double ZMax
        {
            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Sets the translucency level to be displayed in 3D.
        /// </summary>
        [DispId(112)]
        public virtual extern double Translucency
        {
            // Panels has no Size property, so DispId 111 is unused here, and Translucency keeps
            // 112 so it lines up with the shape classes.
            [DispId(112)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Sets the geometry data for the panels.
        /// </summary>
        /// <param name="numberOfPanels">the number of panels</param>
        /// <param name="Panels">the array of panels</param>
        /// <param name="numberOfVertices">number of vertices per panel</param>
        /// <param name="TransformMatrix">The matrix</param>
        /// <param name="offsetCOGx">X component of COG offset.</param>
        /// <param name="offsetCOGy">Y component of COG offset.</param>
        /// <param name="offsetCOGz">Z component of COG offset.</param>
        /// <param name="bbox">The bounding box of the panels.</param>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Set(
            [In] int numberOfPanels, 
            [In] ref double Panels, 
            [In] ref uint numberOfVertices, 
            [In] ref double TransformMatrix, 
            [In] double offsetCOGx, 
            [In] double offsetCOGy, 
            [In] double offsetCOGz,
            [In] ref double bbox);
    }
}
