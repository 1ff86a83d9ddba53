/*
 * Wraps a COM enumerator over the elements of a component: Init takes the component, Reset and
 * Next walk it. It implements both the component-specific interface and the general element
 * enumerator.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[Guid("ce8cb987-eab4-4e10-9bb9-0c1e2f330cda")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class _FEElementEnumeratorOnFEComponentClass : IFEElementEnumeratorOnFEComponent, IFEElementEnumerator
	{
		[DispId(1)]
		public virtual extern void Reset();

		[DispId(2)]
		public virtual extern IFEElement Next { [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(3)]
		public virtual extern void Init([MarshalAs(UnmanagedType.Interface)] IFEComponent pComponent);

		/// <summary>
		/// The explicit IFEElementEnumerator members reuse DispIds 1 and 2, so calls through either
		/// interface reach the same dispatch entries.
		/// </summary>
		[DispId(1)]
		extern void IFEElementEnumerator.Reset();

		[DispId(2)]
		extern IFEElement IFEElementEnumerator.Next { [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
	}
}
