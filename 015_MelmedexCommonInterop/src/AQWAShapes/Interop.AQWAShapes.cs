/*
 * Declares COM interop types for 3D shapes that draw into an IDSGStream3DItf: a dual sphere
 * interface, an annulus coclass and an enumeration of coordinate planes. Callers set position,
 * size, colour and flags through properties and methods, then pass a stream to Draw. The runtime
 * routes each member to the native object by GUID and DispId, so these must match the registered
 * type library.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSGStream;

namespace Melmedex.Common.Interop.AQWAShapes
{
	/// <summary>
	/// Because the interface is dual, callers may bind through the vtable or through IDispatch, so
	/// both member order and DispIds must stay in step with the native definition.
	/// </summary>
	[ComImport, Guid("116dec51-784b-4302-8636-76a3c770b103"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ISphere3D
	{
		[DispId(100)]
		void Draw([In, MarshalAs(UnmanagedType.Interface)] IDSGStream3DItf Stream3D);

		[DispId(102)]
		bool IsSea { [DispId(102)] get; [DispId(102)][param: In] set; }

		[DispId(103)]
		bool Mark { [DispId(103)] get; [DispId(103)][param: In] set; }

		/// <summary>
		/// Colour, Size and Translucency have setters only, so their values cannot be read back
		/// through this interface.
		/// </summary>
		[DispId(104)]
		uint Colour { [DispId(104)][param: In] set; }

		[DispId(105)]
		double XMin { [DispId(105)] get; }

		[DispId(106)]
		double XMax { [DispId(106)] get; }

		[DispId(107)]
		double YMin { [DispId(107)] get; }

		[DispId(108)]
		double YMax { [DispId(108)] get; }

		[DispId(109)]
		double ZMin { [DispId(109)] get; }

		[DispId(110)]
		double ZMax { [DispId(110)] get; }

		[DispId(111)]
		double Size { [DispId(111)][param: In] set; }

		[DispId(112)]
		double Translucency { [DispId(112)][param: In] set; }

		[DispId(113)]
		void SetXYZ([In] double x, [In] double y, [In] double z);
	}

	/// <summary>
	/// FCanCreate lets managed code create the native object with new using this GUID, and
	/// ClassInterfaceType.None exposes only the implemented interface.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("102ee849-4502-4939-a7b3-82b85fbf9b95"), ClassInterface(ClassInterfaceType.None)]
	public class _AnnulusClass : IAnnulus
	{
		/// <summary>
		/// InternalCall extern members have no managed body; the runtime forwards each call to the
		/// COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
		public virtual extern void Draw([In, MarshalAs(UnmanagedType.Interface)] IDSGStream3DItf Stream3D);

		[DispId(102)]
		public virtual extern bool IsSea { [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]get; [MethodImpl(MethodImplOptions.InternalCall), DispId(102)][param: In]set; }

		[DispId(103)]
		public virtual extern bool Mark { [MethodImpl(MethodImplOptions.InternalCall), DispId(103)]get; [MethodImpl(MethodImplOptions.InternalCall), DispId(103)][param: In]set; }

		[DispId(104)]
		public virtual extern uint Colour {[MethodImpl(MethodImplOptions.InternalCall), DispId(104)][param: In]set;}

		[DispId(105)]
		public virtual extern double XMin {[MethodImpl(MethodImplOptions.InternalCall), DispId(105)]get;}

		[DispId(106)]
		public virtual extern double XMax {[MethodImpl(MethodImplOptions.InternalCall), DispId(106)]get;}

		[DispId(107)]
		public virtual extern double YMin { [MethodImpl(MethodImplOptions.InternalCall), DispId(107)] get; }

		[DispId(108)]
		public virtual extern double YMax { [MethodImpl(MethodImplOptions.InternalCall), DispId(108)] get; }

		[DispId(109)]
		public virtual extern double ZMin {[MethodImpl(MethodImplOptions.InternalCall), DispId(109)]get;}

		[DispId(110)]
		public virtual extern double ZMax {[MethodImpl(MethodImplOptions.InternalCall), DispId(110)]get;}

		/// <summary>
		/// Inner and outer radii are set together in one call under DispId 111.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(111)]
		public virtual extern void set_Radius([In] double inner, [In] double outer);

		[DispId(112)]
		public virtual extern double Translucency {[MethodImpl(MethodImplOptions.InternalCall), DispId(112)][param: In]set;}

		[MethodImpl(MethodImplOptions.InternalCall), DispId(113)]
		public virtual extern void SetXYZ([In] double x, [In] double y, [In] double z);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(114)]
		public virtual extern void Set([In] double x, [In] double y, [In] double z, [In] double n1, [In] double n2, [In] double n3);
	}

	/// <summary>
	/// Members take the default values 0, 1 and 2, so reordering them changes their underlying
	/// values.
	/// </summary>
	public enum KAqwaShapePlane
	{
		XYPlane,
		XZPlane,
		YZPlane
	}
}
