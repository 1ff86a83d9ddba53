/*
 * Describes, for COM interop through the vtable, a native record for one named result. It holds
 * min and max values, min and max over time, and a time value, each read or written in a units
 * string the caller names. It also holds integer body references and step counters. Each
 * unit-bearing value is a get_/set_ couple sharing one DispId, which stands in for a property that
 * takes a units argument. Calls go straight to the native object, and failing HRESULTs are thrown
 * as exceptions.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
	using System.Runtime;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

#pragma warning disable 1591

	/// <summary>
	/// Slot order follows member declaration, so the Methods region comes before Properties in the
	/// native vtable whatever the DispIds say. For example, ResultName, with DispId 1, takes a slot
	/// after get_Time, with DispId 10.
	/// </summary>
	[ComImport]
	[Guid("41516874-02f8-4f4e-98bd-04b123012891")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEWBResultOutput
	{
		#region Methods

		/// <summary>
		/// The setter takes the units first and the value second. The matching getter takes only
		/// the units and returns the value.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Min([In] [MarshalAs(UnmanagedType.BStr)] string bsUnit_Min, [In] double dMin);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_Min([In] [MarshalAs(UnmanagedType.BStr)] string bsUnit_Min);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Max([In] [MarshalAs(UnmanagedType.BStr)] string bsUnit_Max, [In] double dMax);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_Max([In] [MarshalAs(UnmanagedType.BStr)] string bsUnit_Max);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_MinOfMinOverTime([In] [MarshalAs(UnmanagedType.BStr)] string bsUnit_MinOfMinOverTime, [In] double dMinOfMinOverTime);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_MinOfMinOverTime([In] [MarshalAs(UnmanagedType.BStr)] string bsUnit_MinOfMinOverTime);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_MaxOfMinOverTime([In] [MarshalAs(UnmanagedType.BStr)] string bsUnit_MaxOfMinOverTime, [In] double dMaxOfMinOverTime);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_MaxOfMinOverTime([In] [MarshalAs(UnmanagedType.BStr)] string bsUnit_MaxOfMinOverTime);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_MinOfMaxOverTime([In] [MarshalAs(UnmanagedType.BStr)] string bsUnit_MinOfMaxOverTime, [In] double dMinOfMaxOverTime);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_MinOfMaxOverTime([In] [MarshalAs(UnmanagedType.BStr)] string bsUnit_MinOfMaxOverTime);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_MaxOfMaxOverTime([In] [MarshalAs(UnmanagedType.BStr)] string bsUnit_MaxOfMaxOverTime, [In] double dMaxOfMaxOverTime);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_MaxOfMaxOverTime([In] [MarshalAs(UnmanagedType.BStr)] string bsUnit_MaxOfMaxOverTime);

		/// <summary>
		/// DispIds 8 and 9 are skipped here because the body-reference properties below use them,
		/// so the Time pair takes 10.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Time([In] [MarshalAs(UnmanagedType.BStr)] string bsUnit_Time, [In] double dTime);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_Time([In] [MarshalAs(UnmanagedType.BStr)] string bsUnit_Time);

		#endregion

		#region Properties

		/// <summary>
		/// Unlike the unit-bearing values, ResultName is a true property: its getter returns a BSTR
		/// and its setter takes one.
		/// </summary>
		[DispId(1)]
		string ResultName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;

			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// These int properties marshal with no conversion. Each accessor still has its own vtable
		/// slot under the shared DispId.
		/// </summary>
		[DispId(8)]
		int BodyRefThatHasMin
		{
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;

			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(9)]
		int BodyRefThatHasMax
		{
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;

			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(11)]
		int LoadStep
		{
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;

			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(12)]
		int SubStep
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;

			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(13)]
		int EqIteration
		{
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;

			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		#endregion
	}

#pragma warning restore 1591
}
