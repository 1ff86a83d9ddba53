using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAShapes
{
    /// <summary>
    /// Exposes the programmatically accessible features of the <see cref="AQWAShapes.CylinderRect"/> class.
    /// </summary>
    [ComImport]
    [Guid("1e676375-b187-48c8-bc49-2dcbc22efaf0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICylinderRect
    {
        /// <summary>
        /// Draws this rectangle-cross-section tube on the given Stream3D.
        /// </summary>
        /// <param name="Stream3D">Target Stream3D.</param>
        [DispId(100)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSGStream.IDSGStream3DItf Stream3D);

        /// <summary>
        /// Indicates whether the shape is part of a sea surface.
        /// </summary>
        [DispId(102)]
        bool IsSea { get; [param: In] set; }

        /// <summary>
        /// Gets or sets the 32-bit BGR colour of the shape.
        /// </summary>
        [DispId(104)]
        uint Colour { [param: In] set; }

        /// <summary>
        /// Gets the minimum local x-coordinate of the shape.
        /// </summary>
        [DispId(105)]
        double XMin { get; }

        /// <summary>
        /// Gets the maximum local x-coordinate of the shape.
        /// </summary>
        [DispId(106)]
        double XMax { get; }

        /// <summary>
        /// Gets the minimum local y-coordinate of the shape.
        /// </summary>
        [DispId(107)]
        double YMin { get; }

        /// <summary>
        /// Gets the maximum local y-coordinate of the shape.
        /// </summary>
        [DispId(108)]
        double YMax { get; }

        /// <summary>
        /// Gets the minimum local z-coordinate of the shape.
        /// </summary>
        [DispId(109)]
        double ZMin { get; }

        /// <summary>
        /// Gets the maximum local z-coordinate of the shape.
        /// </summary>
        [DispId(110)]
        double ZMax { get; }

        /// <summary>
        /// Gets or sets the size of the shape.
        /// </summary>
        [DispId(111)]
        double Size { [param: In] set; }

        /// <summary>
        /// Gets or sets 1 - the transparency of the shape.
        /// </summary>
        [DispId(112)]
        double Translucency { [param: In] set; }

        /// <summary>
        /// Sets the coordinates of the ends of the shape's internal axis.
        /// </summary>
        /// <param name="x1">Local x-coordinate of the shape's first end.</param>
        /// <param name="y1">Local y-coordinate of the shape's first end.</param>
        /// <param name="z1">Local z-coordinate of the shape's first end.</param>
        /// <param name="x2">Local x-coordinate of the shape's second end.</param>
        /// <param name="y2">Local y-coordinate of the shape's second end.</param>
        /// <param name="z2">Local z-coordinate of the shape's second end.</param>
        [DispId(113)]
        void set_Ends(double x1, double y1, double z1, double x2, double y2, double z2);

        /// <summary>
        /// Sets the Height and Width of the inner and outer surfaces of the shape.
        /// </summary>
        /// <param name="innerHeight">Height of the inside of the tube.</param>
        /// <param name="innerWidth">Width of the inside of the tube.</param>
        /// <param name="outerHeight">Height of the outside of the tube.</param>
        /// <param name="outerWidth">Width of the outside of the tube.</param>
        [DispId(114)]
        void set_HeightWidth([In] double innerHeight, [In] double innerWidth, [In] double outerHeight, [In] double outerWidth);
    }

    /// <summary>
    /// Exposes the programmatically accessible features of the <see cref="AQWAShapes.Disc3D"/> class.
    /// </summary>
    [ComImport]
    [Guid("0ac83bbb-0197-422d-9aae-0f6720c8c0dc")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDisc3D
    {
        /// <summary>
        /// Draws this disc on the given Stream3D.
        /// </summary>
        /// <param name="Stream3D">Target Stream3D.</param>
        [DispId(100)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSGStream.IDSGStream3DItf Stream3D);

        /// <summary>
        /// Indicates whether the shape is part of a sea surface.
        /// </summary>
        [DispId(102)]
        bool IsSea { get; [param: In] set; }

        /// <summary>
        /// Gets or sets the 32-bit BGR colour of the shape.
        /// </summary>
        [DispId(104)]
        uint Colour { [param: In] set; }

        /// <summary>
        /// Gets the minimum local x-coordinate of the shape.
        /// </summary>
        [DispId(105)]
        double XMin { get; }

        /// <summary>
        /// Gets the maximum local x-coordinate of the shape.
        /// </summary>
        [DispId(106)]
        double XMax { get; }

        /// <summary>
        /// Gets the minimum local y-coordinate of the shape.
        /// </summary>
        [DispId(107)]
        double YMin { get; }

        /// <summary>
        /// Gets the maximum local y-coordinate of the shape.
        /// </summary>
        [DispId(108)]
        double YMax { get; }

        /// <summary>
        /// Gets the minimum local z-coordinate of the shape.
        /// </summary>
        [DispId(109)]
        double ZMin { get; }

        /// <summary>
        /// Gets the maximum local z-coordinate of the shape.
        /// </summary>
        [DispId(110)]
        double ZMax { get; }

        /// <summary>
        /// Gets or sets the size of the shape.
        /// </summary>
        [DispId(111)]
        double Size { [param: In] set; }

        /// <summary>
        /// Gets or sets 1 - the transparency of the shape.
        /// </summary>
        [DispId(112)]
        double Translucency { [param: In] set; }

        /// <summary>
        /// Gets or sets the 32-bit BGR colour of the outline of the shape.
        /// </summary>
        [DispId(115)]
        uint EdgeColour { [param: In] set; }

        /// <summary>
        /// Sets the position of the Disc.
        /// </summary>
        /// <param name="x">Local X-coordinate of the Disc.</param>
        /// <param name="y">Local Y-coordinate of the Disc.</param>
        /// <param name="z">Local Z-coordinate of the Disc.</param>
        [DispId(113)]
        void SetXYZ([In] double x, [In] double y, [In] double z);

        /// <summary>
        /// Sets the Size, position and normal of the shape.
        /// </summary>
        /// <param name="x">Local X-coordinate of the shape.</param>
        /// <param name="y">Local Y-coordinate of the shape.</param>
        /// <param name="z">Local Z-coordinate of the shape.</param>
        /// <param name="n1">x-component of the normal.</param>
        /// <param name="n2">y-component of the normal.</param>
        /// <param name="n3">z-component of the normal.</param>
        [DispId(114)]
        void Set([In] double x, [In] double y, [In] double z, [In] double n1, [In] double n2, [In] double n3);
    }

    /// <summary>
    /// Exposes the programmatically accessible features of the <see cref="AQWAShapes.GShape"/> class.
    /// </summary>
    [ComImport]
    [Guid("63420f61-eecd-4753-ae05-0c4f8fa35af5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IGShape
    {
        /// <summary>
        /// Draws this shape on the given Stream3D.
        /// </summary>
        /// <param name="Stream3D">Target Stream3D.</param>
        [DispId(100)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSGStream.IDSGStream3DItf Stream3D);

        /// <summary>
        /// Indicates whether the shape is part of a sea surface.
        /// </summary>
        [DispId(102)]
        bool IsSea { get; [param: In] set; }

        /// <summary>
        /// Gets or sets the 32-bit BGR colour of the shape.
        /// </summary>
        [DispId(104)]
        uint Colour { [param: In] set; }

        /// <summary>
        /// Gets the minimum local x-coordinate of the shape.
        /// </summary>
        [DispId(105)]
        double XMin { get; }

        /// <summary>
        /// Gets the maximum local x-coordinate of the shape.
        /// </summary>
        [DispId(106)]
        double XMax { get; }

        /// <summary>
        /// Gets the minimum local y-coordinate of the shape.
        /// </summary>
        [DispId(107)]
        double YMin { get; }

        /// <summary>
        /// Gets the maximum local y-coordinate of the shape.
        /// </summary>
        [DispId(108)]
        double YMax { get; }

        /// <summary>
        /// Gets the minimum local z-coordinate of the shape.
        /// </summary>
        [DispId(109)]
        double ZMin { get; }

        /// <summary>
        /// Gets the maximum local z-coordinate of the shape.
        /// </summary>
        [DispId(110)]
        double ZMax { get; }

        /// <summary>
        /// Gets or sets the size of the shape.
        /// </summary>
        [DispId(111)]
        double Size { [param: In] set; }

        /// <summary>
        /// Gets or sets the transparency of the shape.
        /// </summary>
        [DispId(112)]
        double Translucency { [param: In] set; }
    }

    /// <summary>
    /// Exposes the programmatically accessible features of the <see cref="AQWAShapes.Panels"/> class.
    /// </summary>
    [ComImport]
    [Guid("b548476f-29fe-4700-9eb6-d466f722727f")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPanels
    {
        /// <summary>
        /// Draws these panels on the given Stream3D.
        /// </summary>
        /// <param name="Stream3D">Target Stream3D.</param>
        [DispId(100)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSGStream.IDSGStream3DItf Stream3D);

        /// <summary>
        /// Indicates whether the shape is part of a sea surface.
        /// </summary>
        [DispId(102)]
        bool IsSea { get; [param: In] set; }

        /// <summary>
        /// Sets the 32-bit BGR colour of the shape.
        /// </summary>
        [DispId(104)]
        uint Colour { [param: In] set; }

        /// <summary>
        /// Gets the minimum local x-coordinate of the shape.
        /// </summary>
        [DispId(105)]
        double XMin { get; }

        /// <summary>
        /// Gets the maximum local x-coordinate of the shape.
        /// </summary>
        [DispId(106)]
        double XMax { get; }

        /// <summary>
        /// Gets the minimum local y-coordinate of the shape.
        /// </summary>
        [DispId(107)]
        double YMin { get; }

        /// <summary>
        /// Gets the maximum local y-coordinate of the shape.
        /// </summary>
        [DispId(108)]
        double YMax { get; }

        /// <summary>
        /// Gets the minimum local z-coordinate of the shape.
        /// </summary>
        [DispId(109)]
        double ZMin { get; }

        /// <summary>
        /// Gets the maximum local z-coordinate of the shape.
        /// </summary>
        [DispId(110)]
        double ZMax { get; }

        /// <summary>
        /// Gets or sets 1 - the transparency of the shape.
        /// </summary>
        [DispId(112)]
        double Translucency { [param: In] set; }

        /// <summary>
        /// Sets the Top and Bottom colours seperately
        /// </summary>
        /// <param name="newVal">Top colour</param>
        /// <param name="backFaceColour">Bottom colour</param>
        [DispId(113)]
        void set_Colours([In] uint newVal, [In] uint backFaceColour);

        /// <summary>
        /// Sets the panels making up this shape in a global position.
        /// </summary>
        /// <param name="numberOfPanels">Number of panels.</param>
        /// <param name="Panels">4-element array of coordinates for each point on each panel.</param>
        /// <param name="numberOfVertices">Array containing the number of vertices per panel.</param>
        /// <param name="TransformMatrix">4x4 transform matrix to apply before drawing the shape.</param>
        /// <param name="offsetCOGx">Offset x-coordinate of the panels.</param>
        /// <param name="offsetCOGy">Offset y-coordinate of the panels.</param>
        /// <param name="offsetCOGz">Offset z-coordinate of the panels.</param>
        /// <param name="bbox">Array containing the xmin, xmax, ymin, ymax, zmin, zmax of the shape after transform.  Use NULL if it is not known.</param>
        [DispId(114)]
        void Set([In] int numberOfPanels, [In] ref double Panels, [In] ref uint numberOfVertices, [In] ref double TransformMatrix, [In] double offsetCOGx, [In] double offsetCOGy, [In] double offsetCOGz, [In] ref double bbox);
    }

    /// <summary>
    /// Exposes the programmatically accessible features of the <see cref="AQWAShapes.Plane3D"/> class.
    /// </summary>
    [ComImport]
    [Guid("0e39d4f9-f4cf-495a-8a9c-3c72b6a8cf27")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPlane3D
    {
        /// <summary>
        /// Draws this plane on the given Stream3D.
        /// </summary>
        /// <param name="Stream3D">Target Stream3D.</param>
        [DispId(100)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSGStream.IDSGStream3DItf Stream3D);

        /// <summary>
        /// Indicates whether the shape is part of a sea surface.
        /// </summary>
        [DispId(102)]
        bool IsSea { get; [param: In] set; }

        /// <summary>
        /// Gets or sets the 32-bit BGR colour of the shape.
        /// </summary>
        [DispId(104)]
        uint Colour { [param: In] set; }

        /// <summary>
        /// Gets the minimum local x-coordinate of the shape.
        /// </summary>
        [DispId(105)]
        double XMin { get; }

        /// <summary>
        /// Gets the maximum local x-coordinate of the shape.
        /// </summary>
        [DispId(106)]
        double XMax { get; }

        /// <summary>
        /// Gets the minimum local y-coordinate of the shape.
        /// </summary>
        [DispId(107)]
        double YMin { get; }

        /// <summary>
        /// Gets the maximum local y-coordinate of the shape.
        /// </summary>
        [DispId(108)]
        double YMax { get; }

        /// <summary>
        /// Gets the minimum local z-coordinate of the shape.
        /// </summary>
        [DispId(109)]
        double ZMin { get; }

        /// <summary>
        /// Gets the maximum local z-coordinate of the shape.
        /// </summary>
        [DispId(110)]
        double ZMax { get; }

        /// <summary>
        /// Gets or sets the size of the shape.
        /// </summary>
        [DispId(111)]
        double Size { [param: In] set; }

        /// <summary>
        /// Gets or sets 1 - the transparency of the shape.
        /// </summary>
        [DispId(112)]
        double Translucency { [param: In] set; }

        /// <summary>
        /// Sets the position, normal and size of the shape.
        /// </summary>
        /// <param name="Width">Width of the shape.</param>
        /// <param name="Height">Height of the shape.</param>
        /// <param name="x">Local x-coordinate of the centre of the shape.</param>
        /// <param name="y">Local y-coordinate of the centre of the shape.</param>
        /// <param name="z">Local z-coordinate of the centre of the shape.</param>
        /// <param name="n1">Local x-component of the shape's normal.</param>
        /// <param name="n2">Local y-component of the shape's normal.</param>
        /// <param name="n3">Local z-component of the shape's normal.</param>
        [DispId(113)]
        void setNorm([In] double Width, [In] double Height, [In] double x, [In] double y, [In] double z, [In] double n1, [In] double n2, [In] double n3);

        /// <summary>
        /// Sets the position of the shape's vertices.
        /// </summary>
        /// <param name="x1">Local x-coordinate of the shape's first vertex.</param>
        /// <param name="y1">Local y-coordinate of the shape's first vertex.</param>
        /// <param name="z1">Local z-coordinate of the shape's first vertex.</param>
        /// <param name="x2">Local x-coordinate of the shape's second vertex.</param>
        /// <param name="y2">Local y-coordinate of the shape's second vertex.</param>
        /// <param name="z2">Local z-coordinate of the shape's second vertex.</param>
        /// <param name="x3">Local x-coordinate of the shape's third vertex.</param>
        /// <param name="y3">Local y-coordinate of the shape's third vertex.</param>
        /// <param name="z3">Local z-coordinate of the shape's third vertex.</param>
        /// <param name="x4">Local x-coordinate of the shape's fourth vertex.</param>
        /// <param name="y4">Local y-coordinate of the shape's fourth vertex.</param>
        /// <param name="z4">Local z-coordinate of the shape's fourth vertex.</param>
        [DispId(114)]
        void setVertices([In] double x1, [In] double y1, [In] double z1, [In] double x2, [In] double y2, [In] double z2, [In] double x3, [In] double y3, [In] double z3, [In] double x4, [In] double y4, [In] double z4);
    }

    /// <summary>
    /// Exposes the programmatically accessible features of the <see cref="AQWAShapes.Sphere3D"/> class.
    /// </summary>
    [ComImport]
    [Guid("116dec51-784b-4302-8636-76a3c770b103")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISphere3D
    {
        /// <summary>
        /// Draws this sphere on the given Stream3D.
        /// </summary>
        /// <param name="Stream3D">Target Stream3D.</param>
        [DispId(100)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSGStream.IDSGStream3DItf Stream3D);

        /// <summary>
        /// Indicates whether the shape is part of a sea surface.
        /// </summary>
        [DispId(102)]
        bool IsSea { get; [param: In] set; }

        /// <summary>
        /// Gets or sets the 32-bit BGR colour of the shape.
        /// </summary>
        [DispId(104)]
        uint Colour { [param: In] set; }

        /// <summary>
        /// Gets the minimum local x-coordinate of the shape.
        /// </summary>
        [DispId(105)]
        double XMin { get; }

        /// <summary>
        /// Gets the maximum local x-coordinate of the shape.
        /// </summary>
        [DispId(106)]
        double XMax { get; }

        /// <summary>
        /// Gets the minimum local y-coordinate of the shape.
        /// </summary>
        [DispId(107)]
        double YMin { get; }

        /// <summary>
        /// Gets the maximum local y-coordinate of the shape.
        /// </summary>
        [DispId(108)]
        double YMax { get; }

        /// <summary>
        /// Gets the minimum local z-coordinate of the shape.
        /// </summary>
        [DispId(109)]
        double ZMin { get; }

        /// <summary>
        /// Gets the maximum local z-coordinate of the shape.
        /// </summary>
        [DispId(110)]
        double ZMax { get; }

        /// <summary>
        /// Gets or sets the size of the shape.
        /// </summary>
        [DispId(111)]
        double Size { [param: In] set; }

        /// <summary>
        /// Gets or sets 1 - the transparency of the shape.
        /// </summary>
        [DispId(112)]
        double Translucency { [param: In] set; }

        /// <summary>
        /// Sets the position of the Sphere.
        /// </summary>
        /// <param name="x">Local X-coordinate of the Sphere.</param>
        /// <param name="y">Local Y-coordinate of the Sphere.</param>
        /// <param name="z">Local Z-coordinate of the Sphere.</param>
        [DispId(113)]
        void SetXYZ([In] double x, [In] double y, [In] double z);
    }
    /// <summary>
    /// Defines the possible plane values for a set of Shapes
    ///
    /// </summary> 
    public enum KAqwaShapePlane
    {
        /// <summary>
        ///  XY plane
        /// </summary> 
        XYPlane, /* 0 */ 

        /// <summary>
        ///  XZ plane
        /// </summary> 
        XZPlane, /* 1 */

        /// <summary>
        ///  YZ plane
        /// </summary> 
        YZPlane /* 2 */

    } /* enum KAqwaShapePlane */
}
