/*
 * Declares the COM contract for a set of panels, which are loaded in one Set call from
 * caller-owned arrays and then drawn to a 3D stream. Panels differ from the other shapes in taking
 * two colours through set_Colours and in having no Size setter.
 */
#pragma warning disable 1591
namespace Melmedex.Common.Interop.AQWAShapes
{
    using System;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSGStream;
    [ComImport]
    [Guid("b548476f-29fe-4700-9eb6-d466f722727f")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPanels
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
	[DispId(112)]
	double Translucency { [DispId(112)][param: In]  set; }
	//
	// functions
	//
	[DispId(113)]
	void set_Colours ( [In] uint newVal, [In] uint backFaceColour );
	/// <summary>
	/// Each ref argument hands the native side the address of one value. Passing ref to the first
	/// element of an array lets it read the elements that follow, so each array must hold every
	/// value the native side reads.
	/// </summary>
	[DispId(114)]
	void Set (
		[In]
		int numberOfPanels,
		[In]
		ref double Panels,		// double array start element
		[In]
		ref uint numberOfVertices,
		[In]
		ref double TransformMatrix,
		[In]
		double offsetCOGx,
		[In]
		double offsetCOGy,
		[In]
		double offsetCOGz,
		[In]
		ref double bbox );		// double array start element
}
}
#pragma warning restore 1591 // end param comments
