/*
 * Gives managed code three COM classes for a node, a document and an element, and the three dual
 * interfaces they implement. Every type has the same two members, which use DispIds 1 and 2:
 * getInternalObject hands out a raw pointer and setInternalObject takes one in. The pointers
 * travel as IntPtr, so the runtime does no reference counting, wrapping or type checking on them.
 */
namespace Melmedex.Common.Interop.AnsXMLCOMWrapper
{
	/// <summary>
	/// Creating this class with new activates the COM class with this Guid. ClassInterface 0
	/// generates no class interface, so calls route through IAnsXMLCOMWrapperDOMNode.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibType((global::System.Int16)2)]
	[global::System.Runtime.InteropServices.ClassInterface((global::System.Int16)0)]
	[global::System.Runtime.InteropServices.Guid("91b301a4-724b-4a40-8c47-a021edf1a94c")]
	[global::System.Runtime.InteropServices.ComImport()]
	public class _AnsXMLCOMWrapperDOMNodeClass : global::Melmedex.Common.Interop.AnsXMLCOMWrapper.IAnsXMLCOMWrapperDOMNode
	{
		/// <summary>
		/// The value arrives as a bare IntPtr with no runtime wrapper, so this declaration settles
		/// neither what it points to nor who frees it.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void getInternalObject(out global::System.IntPtr ppXMLObj);

		/// <summary>
		/// [In] marks the pointer as input only, so nothing is written back to the caller's
		/// variable.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(2)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setInternalObject([global::System.Runtime.InteropServices.In] global::System.IntPtr pXMLObj);
	}

	/// <summary>
	/// Same pattern as the node class, bound to IAnsXMLCOMWrapperDOMDocument.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibType((global::System.Int16)2)]
	[global::System.Runtime.InteropServices.ClassInterface((global::System.Int16)0)]
	[global::System.Runtime.InteropServices.Guid("b78153c8-2897-4047-84b7-e2476a0ca3db")]
	[global::System.Runtime.InteropServices.ComImport()]
	public class _AnsXMLCOMWrapperDOMDocumentClass : global::Melmedex.Common.Interop.AnsXMLCOMWrapper.IAnsXMLCOMWrapperDOMDocument
	{
		[global::System.Runtime.InteropServices.DispId(1)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void getInternalObject(out global::System.IntPtr ppXMLObj);

		[global::System.Runtime.InteropServices.DispId(2)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setInternalObject([global::System.Runtime.InteropServices.In] global::System.IntPtr pXMLObj);
	}

	/// <summary>
	/// The element counterpart of the two classes above, bound to IAnsXMLCOMWrapperDOMElement.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibType((global::System.Int16)2)]
	[global::System.Runtime.InteropServices.ClassInterface((global::System.Int16)0)]
	[global::System.Runtime.InteropServices.Guid("9ca07818-6f8f-48dc-b5bf-d96adc9dd014")]
	[global::System.Runtime.InteropServices.ComImport()]
	public class _AnsXMLCOMWrapperDOMElementClass : global::Melmedex.Common.Interop.AnsXMLCOMWrapper.IAnsXMLCOMWrapperDOMElement
	{
		[global::System.Runtime.InteropServices.DispId(1)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void getInternalObject(out global::System.IntPtr ppXMLObj);

		[global::System.Runtime.InteropServices.DispId(2)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void setInternalObject([global::System.Runtime.InteropServices.In] global::System.IntPtr pXMLObj);
	}

	/// <summary>
	/// InterfaceIsDual exposes the members both through a vtable and through IDispatch. The vtable
	/// slots follow the declaration order after the IDispatch members, so getInternalObject must
	/// stay before setInternalObject.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("4429ecaa-1fc4-4d20-86c1-d868f826a0d4")]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[global::System.Runtime.InteropServices.ComImport()]
	public interface IAnsXMLCOMWrapperDOMDocument
	{
		[global::System.Runtime.InteropServices.DispId(1)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getInternalObject(out global::System.IntPtr ppXMLObj);

		[global::System.Runtime.InteropServices.DispId(2)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void setInternalObject([global::System.Runtime.InteropServices.In] global::System.IntPtr pXMLObj);
	}

	/// <summary>
	/// Same two-member layout as IAnsXMLCOMWrapperDOMDocument under its own Guid. The three
	/// interfaces do not inherit from one another, so casting a wrapper to another of them issues a
	/// QueryInterface, and the cast fails unless the COM object answers it.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("1231821e-dc42-417d-9ed9-6811b4375172")]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[global::System.Runtime.InteropServices.ComImport()]
	public interface IAnsXMLCOMWrapperDOMElement
	{
		[global::System.Runtime.InteropServices.DispId(1)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getInternalObject(out global::System.IntPtr ppXMLObj);

		[global::System.Runtime.InteropServices.DispId(2)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void setInternalObject([global::System.Runtime.InteropServices.In] global::System.IntPtr pXMLObj);
	}

	/// <summary>
	/// Declared last but implemented by the first class; only the order of members inside each
	/// interface matters, not the order of the type declarations.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("73f6938a-b2bf-4bb8-b1cc-6a8c8e2c8b65")]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[global::System.Runtime.InteropServices.ComImport()]
	public interface IAnsXMLCOMWrapperDOMNode
	{
		[global::System.Runtime.InteropServices.DispId(1)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getInternalObject(out global::System.IntPtr ppXMLObj);

		/// <summary>
		/// setInternalObject has DispId 2 in all three interfaces, so a late-bound call by that id
		/// is identical on every wrapper.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(2)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void setInternalObject([global::System.Runtime.InteropServices.In] global::System.IntPtr pXMLObj);
	}

}
