/*
 * Declares the COM contract for a flat plane shape that can be defined in either of two ways
 * before Draw renders it. setNorm takes a size, a position and a second triple, while setVertices
 * takes four corner points.
 */
#pragma warning disable 1591
namespace Melmedex.Common.Interop.AQWAShapes
{
    //
    // Collection of Functions to create visual 3D shapes in AQWA Stream.
    // Converted to C# for average-user comprehension
    //
    // This namespace exposes the Plane function
    //

    using System;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSGStream;

    [ComImport]
    [Guid("0e39d4f9-f4cf-495a-8a9c-3c72b6a8cf27")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPlane3D
	{
	[DispId(100)]
	void Draw(
		[In, MarshalAs(UnmanagedType.Interface)]
		IDSGStream3DItf Stream3D );
	// properties
	[DispId(102)]
	bool IsSea { [DispId(102)] get; [DispId(102)][param: In]  set; }
	[DispId(103)]
	bool Mark { [DispId(103)] get; [DispId(103)][param: In]  set; }
	[DispId(104)]
	uint Colour { [DispId(104)][param: In]  set; }
	[DispId(105)]
	double XMin{ [DispId(105)] get; }
	[DispId(106)]
	double XMax{ [DispId(106)] get; }
	[DispId(107)]
	double YMin{ [DispId(107)] get; }
	[DispId(108)]
	double YMax{ [DispId(108)] get; }
	[DispId(109)]
	double ZMin{ [DispId(109)] get; }
	[DispId(110)]
	double ZMax{ [DispId(110)] get; }
	//
	// modifiers
	//
	[DispId(111)]
	double Size { [DispId(111)][param: In]  set; }
	[DispId(112)]
	double Translucency { [DispId(112)][param: In]  set; }
	/// <summary>
	/// setNorm takes width and height first, then position x, y, z, then n1 to n3, as eight
	/// separate doubles passed by position.
	/// </summary>
	[DispId(113)]
	void setNorm (
		[In]
		double Width,
		[In]
		double Height,
		[In]
		double x,
		[In]
		double y,
		[In]
		double z,
		[In]
		double n1,
		[In]
		double n2,
		[In]
		double n3 );
	
	/// <summary>
	/// setVertices takes the four points as twelve separate values, in the order x, y, z for point
	/// 1 through point 4.
	/// </summary>
	[DispId(114)]
	void setVertices (
		[In]
		double x1,
		[In]
		double y1,
		[In]
		double z1,
		[In]
		double x2,
		[In]
		double y2,
		[In]
		double z2,
		[In]
		double x3,
		[In]
		double y3,
		[In]
		double z3,
		[In]
		double x4,
		[In]
		double y4,
		[In]
		double z4 );
}
}
#pragma warning restore 1591 // end param comments
