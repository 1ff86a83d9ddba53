/*
 * Declares the COM contract for a cylinder shape. A caller sets it up through setters such as
 * set_Ends and set_Radius, then renders it by passing a 3D stream to Draw, and the XMin to ZMax
 * getters report its extent. The interface is dual, so late-bound callers reach members by DispId,
 * while early-bound callers use slot order, which follows the declaration order here.
 */
#pragma warning disable 1591
namespace Melmedex.Common.Interop.AQWAShapes
{
    //
    // Collection of Functions to create visual 3D shapes in AQWA Stream.
    // Converted to C# for average-user comprehension
    //
    // This namespace exposes the Cylinder function
    //

    using System;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSGStream;
   
    /// <summary>
    /// The Guid must match the native interface identifier, or casting a native object to ICylinder
    /// fails.
    /// </summary>
    [ComImport]
    [Guid("c781e5ff-5ddd-44ed-936a-6609eb3d8702")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICylinder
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
	//
	// functions
	//
	
	[DispId(113)]
	void set_Ends (
		double x1,
		double y1,
		double z1,
		double x2,
		double y2,
		double z2 );
	
	[DispId(114)]
	void set_Radius (
		[In]
		double inner,
		[In]
		double outer );
}
}
#pragma warning restore 1591 // end param comments
