/*
 * Describes one dual-interface parameter: a BSTR name, VARIANT current, maximum and minimum
 * values, a type, integer edit and modification flags, and an entity state.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
	using System;
	using System.Runtime.InteropServices;
	
	[ComImport, Guid("7AEDEA90-3BDA-49FB-BEBB-54417D3322ED"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IPmParameter
	{
		[DispId(1)]
		string Name
		{
			[DispId(1)][return: MarshalAs(UnmanagedType.BStr)]get;
			[DispId(1)]set;
		}
		
		/// <summary>
		/// UnmanagedType.Struct marshals the object as a VARIANT, so value types arrive boxed.
		/// </summary>
		[DispId(2)]
		object Value
		{
			[DispId(2)][return: MarshalAs(UnmanagedType.Struct)]get;
			[DispId(2)]set;
		}
		
		[DispId(3)]
		object MaxValue
		{
			[DispId(3)][return: MarshalAs(UnmanagedType.Struct)]get;
			[DispId(3)]set;
		}
		
		[DispId(4)]
		object MinValue
		{
			[DispId(4)][return: MarshalAs(UnmanagedType.Struct)]get;
			[DispId(4)]set;
		}
		
		[DispId(5)]
		eParameterType Type
		{
			[DispId(5)]get;
			[DispId(5)]set;
		}
		
		/// <summary>
		/// IsModified has no setter here, so managed code can only read it.
		/// </summary>
		[DispId(6)]
		int IsModified
		{
			[DispId(6)]get;
		}

		[DispId(7)]
		int AllowEdit
		{
			[DispId(7)]get;
			[DispId(7)]set;
		}

		[DispId(8)]
		eEntityState EntityState
		{
			[DispId(8)]get;
			[DispId(8)]set;
		}
	}
}
