/*
 * Declares a read-only COM dual interface for a curve object, exposing an id, a sense, a type and
 * integer and double data collections; every getter carries a fixed DispId for late-bound callers.
 */
namespace Melmedex.Common.Interop.PMExporter
{
	using System;
	using System.Runtime.InteropServices;
	using Melmedex.Common.Interop.AnsCoreObjects;
	using Melmedex.Common.Interop.exportTypes;

		/// <summary>
	/// dual interface for IBCurve
	/// </summary>
	[ComImport, 
	Guid("79699b15-810e-4551-a738-2756af2b9f7f"), 
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IBCurve 
	{

		[DispId(10)] uint eId {[DispId(10)] get;}

		[DispId(11)] int Sense {[DispId(11)] get;}

		[DispId(12)] gType Type {[DispId(12)] get;}

		/// <summary>
		/// Both data collections come back as COM interface pointers rather than copied arrays.
		/// </summary>
		[DispId(21)] IAnsUINTColl IntegerData {[DispId(21)][return: MarshalAs(UnmanagedType.Interface)] get;}

		[DispId(22)] IAnsDoubleColl DoubleData {[DispId(22)][return: MarshalAs(UnmanagedType.Interface)] get;}
	}
}
