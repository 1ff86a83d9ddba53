/*
 * Exposes a native import contract through a COM interface called through vtable slots. It holds a
 * BSTR data source string and an import settings object, each with get and set accessors, plus a
 * getter for its load variation variable type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.LoadVariationEnums;

namespace Melmedex.Common.Interop.DSObjects
{
	[ComImport]
	[Guid("9daab2e9-387a-40bf-b8f9-603ad47b7f16")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSTableImportContract
	{
		string DataSourceURI
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// The get accessor precedes set in the vtable, matching declaration order.
		/// </summary>
		IDSTableImportSettingsBase ImportSettings
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		eLoadVariationVariableType GetVariableType();
	}
}
