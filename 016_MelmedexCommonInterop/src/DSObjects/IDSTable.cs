/*
 * Exposes a native table through a COM interface called through vtable slots. It carries its load
 * variation, a mapping from variable indices to column indices, and unit strings for each column.
 * It also holds a StrictSizing flag and, for each variable type, import contracts and
 * interpolation defaults, each with get, set and remove calls. Property accessors take vtable
 * slots in declaration order, get before set, so reordering members changes which native method
 * runs.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.ValteFen;
using Melmedex.Common.Interop.AnsSharedArrays;
using Melmedex.Common.Interop.LoadVariationEnums;

namespace Melmedex.Common.Interop.DSObjects
{
	[ComImport]
	[Guid("d78f28ca-6566-4c2e-8106-da94ea2d6ea3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSTable
	{
		ILoadVariation LoadVariation
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The shared-array result comes from the native method's final out parameter rather than
		/// from the returned HRESULT; failures surface as exceptions.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ISharedIntArray get_VariableToColumnIndices([In][MarshalAs(UnmanagedType.Interface)] ISharedUIntArray variable_indices);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_VariableToColumnIndices([In][MarshalAs(UnmanagedType.Interface)] ISharedUIntArray variable_indices, [In][MarshalAs(UnmanagedType.Interface)] ISharedIntArray column_indices);

		/// <summary>
		/// The marshaler converts the returned BSTR to a string and frees it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ColumnUnit([In] int column_index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_ColumnUnit([In] int column_index, [In][MarshalAs(UnmanagedType.BStr)] string column_unit);

		/// <summary>
		/// Without MarshalAs, a bool on a COM interface marshals as VARIANT_BOOL.
		/// </summary>
		bool StrictSizing
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearMappings();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IDSTableImportContract GetImportContract([In] eLoadVariationVariableType variable_type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveImportContract([In] eLoadVariationVariableType variable_type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetImportContract([In] eLoadVariationVariableType variable_type, [In][MarshalAs(UnmanagedType.Interface)] IDSTableImportContract import_contract);

		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetInterpolationDefault([In] eLoadVariationVariableType variable_type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetInterpolationDefault([In] eLoadVariationVariableType variable_type, [In] double default_value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveInterpolationDefault([In] eLoadVariationVariableType variable_type);
	}
}
