/*
 * Declares the COM contract for a G shape, which offers only Draw, the common flags, the extent
 * getters and the Size and Translucency setters. Unlike the other shapes, it has no method here
 * that sets its geometry.
 */
#pragma warning disable 1591
namespace Melmedex.Common.Interop.AQWAShapes
{
    using System;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSGStream;

    /// <summary>
    /// Being dual, the same object can be called through IDispatch by DispId or directly through
    /// its vtable, so both the DispIds and the member order must match the native side.
    /// </summary>
    [ComImport]
    [Guid("63420f61-eecd-4753-ae05-0c4f8fa35af5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IGShape
    {
//
//  Find Max/Min values that will span the closed G shape loop
//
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
}
}
#pragma warning restore 1591 // end param comments
