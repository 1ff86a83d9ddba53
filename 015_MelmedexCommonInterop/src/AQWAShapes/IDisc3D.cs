/*
 * Declares the COM contract for a disc shape, which callers place with SetXYZ or Set and then
 * render through Draw on a 3D stream. It shares DispIds 100 to 114 with the other shapes and adds
 * a write-only EdgeColour.
 */
#pragma warning disable 1591
namespace Melmedex.Common.Interop.AQWAShapes
{
    //
    // Collection of Functions to create visual 3D shapes in AQWA Stream.
    // Converted to C# for average-user comprehension
    //
    // This namespace exposes the Disc function
    //

    using System;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSGStream;

    [ComImport]
    [Guid("0ac83bbb-0197-422d-9aae-0f6720c8c0dc")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDisc3D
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
	/// EdgeColour has DispId 115 but is declared before members 113 and 114. Early-bound calls
	/// follow declaration order, so moving it would shift the slots of SetXYZ and Set.
	/// </summary>
	[DispId(115)]
	uint EdgeColour { [DispId(115)][param: In]  set; }
	//
	// functions
	//
	
	[DispId(113)]
	void SetXYZ (
		[In]
		double x,
		[In]
		double y,
		[In]
		double z );
	
	/// <summary>
	/// Set takes a position plus a second triple, n1 to n3, as six separate doubles passed by
	/// value.
	/// </summary>
	[DispId(114)]
	void Set (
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
}
}
#pragma warning restore 1591 // end param comments
