/*
 * Declares a creatable COM table with an id, a name, read-only row and column counts, and cell
 * access by row and column. The runtime forwards all of these to the COM object. Cells are
 * VARIANTs, so each cell value carries its own type across the boundary.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{

	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	[Guid("c60a7069-019a-41e2-a20e-1befe3e14a58")]
	public class _FETableClass : IFETable
	{
		[DispId(1)]
		public virtual extern int Id
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(2)]
		public virtual extern string Name
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// NumRows and NumColumns have getters only, so the table's dimensions cannot be changed
		/// through this class.
		/// </summary>
		[DispId(3)]
		public virtual extern int NumRows
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}

		[DispId(4)]
		public virtual extern int NumColumns
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
		}

		/// <summary>
		/// The cell comes back as a VARIANT, which the marshaler converts to a boxed .NET object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern object get_Value([In] int lRow, [In] int lColumn);

		/// <summary>
		/// The new cell value is passed as a VARIANT by reference, so C# callers must supply a
		/// variable rather than a literal. [In] keeps the marshalling one way, into the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void set_Value([In] int lRow, [In] int lColumn, [In][MarshalAs(UnmanagedType.Struct)] ref object pvValue);
	}
}
