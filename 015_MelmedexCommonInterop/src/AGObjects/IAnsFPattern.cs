/*
 * Declares a COM interface imported from native code, so .NET callers reach a native object
 * through typed calls or through IDispatch. Properties carry DispIds 1 to 13, and methods carry
 * 101 to 124 and 201 to 204. Strings cross as BSTRs, and the flags come back as raw ints. Some
 * values are read through a property but written through a separate Put method that takes other
 * argument types.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.agmTypes;
namespace Melmedex.Common.Interop.AGObjects
{
	/// <summary>
	/// ComImport together with this Guid binds the interface to the native interface identifier, so
	/// changing the Guid breaks the cast from any native object to this type.
	/// </summary>
	[ComImport]
	[Guid("590f9a83-135d-438e-975a-dcef469fd97b")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsFPattern
	{
		[DispId(1)]
		string Name
		{
			// Each accessor repeats the property's DispId so that late-bound get and put calls
			// resolve to the same dispatch member.
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(2)]
		ansPatternType Type
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(2)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// NumGeometry has only a getter, so any attempt to assign it fails at compile time.
		/// </summary>
		[DispId(3)]
		int NumGeometry
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Direction can only be read here as a string; writing it goes through PutDirection with
		/// three doubles.
		/// </summary>
		[DispId(4)]
		string Direction
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(5)]
		double Offset
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(5)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Axis is read-only as a string, while PutAxis sets it from an object passed as IDispatch.
		/// </summary>
		[DispId(6)]
		string Axis
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(7)]
		double Angle
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(7)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(8)]
		int NumCopies
		{
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(8)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(9)]
		string Direction2
		{
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(10)]
		double Offset2
		{
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(10)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(11)]
		int NumCopies2
		{
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(11)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(12)]
		ansFeatureState State
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(13)]
		int NumChildren
		{
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// These checks return the native int unchanged; nothing converts it to bool, so callers
		/// compare it themselves.
		/// </summary>
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsGenerated();

		[DispId(102)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int FeatureType();

		[DispId(103)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int ModelState();

		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int isDeleteable();

		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int isSuppressible();

		[DispId(106)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int isSuppressed();

		[DispId(107)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int getChange();

		[DispId(108)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setChange([In] int change);

		[DispId(109)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsActive();

		[DispId(110)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int isEditable();

		/// <summary>
		/// The string goes by reference, but [In] stops the marshaller from copying any native
		/// change back into the caller's variable.
		/// </summary>
		[DispId(111)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int isApplyCancel(
			[In][MarshalAs(UnmanagedType.BStr)] ref string propname);

		[DispId(112)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int isCheckable(
			[In][MarshalAs(UnmanagedType.BStr)] ref string propname);

		[DispId(113)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ProcessSelection([In] int property, [In] int mode);

		[DispId(114)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PutAxis([MarshalAs(UnmanagedType.IDispatch)] object piDisp);

		/// <summary>
		/// A plain ref int is marshalled both ways, so whatever the native side writes into v is
		/// returned to the caller.
		/// </summary>
		[DispId(115)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ReadyToGenerate(
			ref int v);

		[DispId(116)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PutDirection([In] double x, [In] double y, [In] double z);

		[DispId(117)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PutDirection2([In] double x, [In] double y, [In] double z);

		/// <summary>
		/// AddBody takes a typed IAnsBody interface pointer, while AddFeature below accepts any
		/// object passed as IDispatch.
		/// </summary>
		[DispId(118)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddBody([In][MarshalAs(UnmanagedType.Interface)] IAnsBody body);

		[DispId(119)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddAllBodies();

		[DispId(120)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddFeature([In][MarshalAs(UnmanagedType.IDispatch)] object feature);

		[DispId(121)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetIcon();

		/// <summary>
		/// The child comes back as an IDispatch object, so callers must cast it or use late binding
		/// to reach its members.
		/// </summary>
		[DispId(122)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Child([In] int index);

		[DispId(123)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PutOffsetIUO([In] double v);

		/// <summary>
		/// v is out only; nothing is passed in, and the native side fills it.
		/// </summary>
		[DispId(124)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetOffsetIUO(out double v);

		[DispId(201)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDimensionReference([In][MarshalAs(UnmanagedType.BStr)] string propname);

		/// <summary>
		/// All nine arguments are positional, with eight BSTRs and a final int; their order must
		/// match the native signature exactly.
		/// </summary>
		[DispId(202)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetParameter([In][MarshalAs(UnmanagedType.BStr)] string propName, [In][MarshalAs(UnmanagedType.BStr)] string dimName, [In][MarshalAs(UnmanagedType.BStr)] string typeName, [In][MarshalAs(UnmanagedType.BStr)] string minDef, [In][MarshalAs(UnmanagedType.BStr)] string minVal, [In][MarshalAs(UnmanagedType.BStr)] string maxDef, [In][MarshalAs(UnmanagedType.BStr)] string maxVal, [In][MarshalAs(UnmanagedType.BStr)] string paramName, [In] int _checked);

		[DispId(203)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDimensionReferenceType([In][MarshalAs(UnmanagedType.BStr)] string propname);

		/// <summary>
		/// This returns the native int as is, like the other query methods.
		/// </summary>
		[DispId(204)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int probGeomPresent();
	}
}
