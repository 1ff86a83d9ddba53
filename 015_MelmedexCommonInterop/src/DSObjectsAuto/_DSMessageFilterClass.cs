/*
 * Exposes a creatable COM class to .NET as a type whose members are all extern runtime calls.
 * Constructing it creates the unmanaged object registered under the Guid below, and each property
 * or method call is forwarded to that object through IDSMessageFilter. The members come as
 * name-paired groups: integer values with boolean flags, per-position integer, double and boolean
 * entries, and read-only Length and FilteringEnabled values. The class declares no fields, so
 * every value lives in the COM object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// ComImport with this Guid makes the runtime treat the type as the class id of an unmanaged
	/// class, so changing the Guid makes construction target a different registration.
	/// ClassInterfaceType.None means no class interface is generated for this type.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("75f6c258-d470-4d6e-89aa-05d85c817f6e")]
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	public class _DSMessageFilterClass : IDSMessageFilter
	{
		/// <summary>
		/// Each DispId must match the dispatch id IDSMessageFilter declares for that member. The
		/// getter and setter share id 10 because COM treats them as the get and put halves of one
		/// property.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(10)]
		public extern virtual bool FilterSource
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(10)]
			get;
			// [In] marks the assigned value as marshalled one way, into the COM object.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(10)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(11)]
		public extern virtual bool FilterFormatType
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(11)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(11)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// COM property 12 takes a position argument, which C# cannot express as a named indexed
		/// property, so it appears as a get_/set_ method pair sharing one DispId. This class
		/// applies no range check to iPos.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(12)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern virtual bool get_FilterFormatEntry([global::System.Runtime.InteropServices.In] int iPos);

		[global::System.Runtime.InteropServices.DispId(12)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern virtual void set_FilterFormatEntry([global::System.Runtime.InteropServices.In] int iPos, [global::System.Runtime.InteropServices.In] bool bNewVal);

		/// <summary>
		/// Source and FormatType (DispIds 13 and 14) are plain 32-bit integer properties that sit
		/// beside the boolean FilterSource and FilterFormatType members.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(13)]
		public extern virtual int Source
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(13)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(13)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(14)]
		public extern virtual int FormatType
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(14)]
			get;
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(14)]
			[param: global::System.Runtime.InteropServices.In]
			set;
		}

		/// <summary>
		/// Uses the same get_/set_ split as FilterFormatEntry, here for integer entries at DispId
		/// 15. The setter takes its new value as an int.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(15)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern virtual int get_FormatEntry([global::System.Runtime.InteropServices.In] int iPos);

		[global::System.Runtime.InteropServices.DispId(15)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern virtual void set_FormatEntry([global::System.Runtime.InteropServices.In] int iPos, [global::System.Runtime.InteropServices.In] int bNewVal);

		/// <summary>
		/// Only a getter is declared, so code that assigns this property does not compile. Its
		/// value is whatever the COM object reports.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16)]
		public extern virtual bool FormatFilteringEnabled
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(16)]
			get;
		}

		/// <summary>
		/// Read-only integer reported by the COM object at DispId 17; no setter is declared.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(17)]
		public extern virtual int FormatLength
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(17)]
			get;
		}

		/// <summary>
		/// Boolean entries at DispId 18 and double entries at DispId 19 follow the
		/// FilterFormatEntry/FormatEntry pattern. The doubles are passed as 8-byte floating-point
		/// values.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(18)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern virtual bool get_FilterDoubleEntry([global::System.Runtime.InteropServices.In] int iPos);

		[global::System.Runtime.InteropServices.DispId(18)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern virtual void set_FilterDoubleEntry([global::System.Runtime.InteropServices.In] int iPos, [global::System.Runtime.InteropServices.In] bool bNewVal);

		[global::System.Runtime.InteropServices.DispId(19)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern virtual double get_DoubleEntry([global::System.Runtime.InteropServices.In] int iPos);

		[global::System.Runtime.InteropServices.DispId(19)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern virtual void set_DoubleEntry([global::System.Runtime.InteropServices.In] int iPos, [global::System.Runtime.InteropServices.In] double dNewVal);

		/// <summary>
		/// Read-only flag at DispId 20; only a getter is declared.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(20)]
		public extern virtual bool DoubleFilteringEnabled
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(20)]
			get;
		}

		/// <summary>
		/// Read-only integer at DispId 21, declared with a getter only.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(21)]
		public extern virtual int DoubleLength
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispId(21)]
			get;
		}
	}
}
