/*
 * Declares a dual COM interface reached through runtime interop. It exposes BSTR text fields, a
 * wire alignment mode, alignment vector components, offsets, a rotation and a frame alignment as
 * properties. It also has methods that take int, double or enum arguments. Several apply methods
 * take the same argument types as the settable alignment, rotation and frame properties.
 * Reordering members shifts vtable slots, because dual interfaces bind by declaration order.
 */
using System;

using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.agmTypes;

using Melmedex.Common.Interop.AnsConstants;
using Melmedex.AGMUtilitiesObjects;
using Melmedex.AGDBObjects;
using Melmedex.ApplicationServices.Interop;
using Melmedex.Common.Interop.Functional;
using System.Runtime.Versioning;

namespace Melmedex.Common.Interop.AGObjects
{
	[ComImport]
	[Guid("E92F212E-A42C-4347-A389-69F8E630696A")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsWireEdge3d
	{
		[DispId(1)]
		string CSecName { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)][MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// WE3AlignMode uses the ansWireAlignType enum, which is marshaled as its underlying
		/// integer; applyAlignModeChange takes the same enum type.
		/// </summary>
		[DispId(2)]
		ansWireAlignType WE3AlignMode { [DispId(2)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(2)] [MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In()] set; }

		[DispId(3)]
		string CSecAlignment { [DispId(3)] [return: MarshalAs(UnmanagedType.BStr)][MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// WE3AlignX, WE3AlignY and WE3AlignZ are three separate read-write doubles, each with its
		/// own get and set slots, while applyVectorChange takes three doubles in one call.
		/// </summary>
		[DispId(4)]
		double WE3AlignX { [DispId(4)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(4)] [MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In()] set; }

		[DispId(5)]
		double WE3AlignY { [DispId(5)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(5)] [MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In()] set; }

		[DispId(6)]
		double WE3AlignZ { [DispId(6)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(6)] [MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In()] set; }

		[DispId(7)]
		string OffsetType { [DispId(7)] [return: MarshalAs(UnmanagedType.BStr)][MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

		[DispId(8)]
		double XOffset { [DispId(8)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

		[DispId(9)]
		double YOffset { [DispId(9)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

		[DispId(10)]
		string Name { [DispId(10)] [return: MarshalAs(UnmanagedType.BStr)][MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

		[DispId(11)]
		uint SeqNumber { [DispId(11)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

		[DispId(12)]
		double WE3Rotate { [DispId(12)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(12)] [param: In()] [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// WE3AlignAtEnd is typed with the melvirenYN enum, but applyAlignEndChange takes a plain
		/// int, so a caller moving between them casts explicitly.
		/// </summary>
		[DispId(13)]
		melvirenYN WE3AlignAtEnd { [DispId(13)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(13)] [param: In()] [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }

		[DispId(14)]
		int FrameAlignment { [DispId(14)] [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [DispId(14)] [MethodImplAttribute(MethodImplOptions.InternalCall)] [param: In()] set; }

		/// <summary>
		/// getXML returns an IDispatch pointer as object, so callers use it late-bound or cast it
		/// to a known COM interface; lenUnitConvFactor is a double passed by value.
		/// </summary>
		[DispId(101)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object getXML([In()] double lenUnitConvFactor);

		[DispId(102)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void applyDirectionSelection();

		[DispId(103)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetEdit([In()] int change);

		/// <summary>
		/// GetEdit returns its value through an out int rather than a return value, so the callee
		/// writes it and whatever the caller held before is ignored.
		/// </summary>
		[DispId(104)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void GetEdit(out int change);

		[DispId(105)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void GetGeomToSelection([In()] int mode);

		[DispId(106)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void PutGeomToPostSelection([In()] int mode);

		[DispId(107)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void applyRotationChange([In()] double angle);

		[DispId(108)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void setTempAlignDirection();

		[DispId(109)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void clearTempAlignDirection();

		[DispId(110)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void applyAlignEndChange([In()] int alignEnd);

		[DispId(111)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetFacetSize([In()] int size);

		[DispId(112)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void applyAlignModeChange([In()] ansWireAlignType mode);

		[DispId(113)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void applyVectorChange([In()] double x, [In()] double y, [In()] double z);

		/// <summary>
		/// The array is marshaled as a C-style pointer, with SizeConst fixing the element count at
		/// 14. The caller therefore allocates a double[] of at least 14 elements before the call
		/// and reads the values the callee writes into it.
		/// </summary>
		[DispId(114)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getXML2([In()] double lenUnitConvFactor, [Out()][MarshalAs(UnmanagedType.LPArray, SizeConst = 14)] double[] dArray);

		[DispId(115)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void applyFrameAlignmentChange([In()] int frameAlignment);

	}
}
