/*
 * Declares the COM contract for a cylinder with a rectangular section. It has the same flags,
 * extent getters, setters and Draw call as ICylinder, with set_HeightWidth in place of a radius
 * pair. Its members keep the same DispIds as ICylinder, so dispatch-based callers can drive both
 * the same way, but its Guid is different.
 */
#pragma warning disable 1591
namespace Melmedex.Common.Interop.AQWAShapes
{
    //
    // Collection of Functions to create visual 3D shapes in AQWA Stream.
    // Converted to C# for average-user comprehension
    //
    // This namespace exposes the CylinderRect function
    //

    using System;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSGStream;

    [ComImport]
    [Guid("1e676375-b187-48c8-bc49-2dcbc22efaf0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICylinderRect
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
	/// <summary>
	/// Colour has only a setter, so the current colour cannot be read back through this interface.
	/// </summary>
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
	
	/// <summary>
	/// Takes inner and outer height and width as four separate values, passed by position, so the
	/// argument order must be kept.
	/// </summary>
	[DispId(114)]
	void set_HeightWidth (
		[In]
		double innerHeight,
		[In]
		double innerWidth,
		[In]
		double outerHeight,
		[In]
		double outerWidth );
}
}
#pragma warning restore 1591 // end param comments
