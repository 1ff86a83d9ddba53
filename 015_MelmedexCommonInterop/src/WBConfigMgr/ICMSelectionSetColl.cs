/*
 * Declares a dual COM collection of ICMSelectionSet objects that managed code can count, index by
 * uint, enumerate with foreach, add to, and search by name. Enumeration goes through
 * DISPID_NEWENUM and a custom marshaler that turns the native enumerator into a managed
 * IEnumerator.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	#region "ICMSelectionSetColl CoClass"

	[
	global::System.Runtime.InteropServices.ComImport(), 
	global::System.Runtime.InteropServices.Guid("F65DE0AE-6873-42ED-BF06-9304C031E214"), 
	global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)
	]
	public interface ICMSelectionSetColl : System.Collections.IEnumerable
	{

		#region "Methods and Properties"

		[DispId(1)]
		uint Count
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		/// <summary>
		/// DispId 0 makes this the default member for late-bound callers; the index range is
		/// defined by the native collection.
		/// </summary>
		[DispId(0)]
		ICMSelectionSet this[[In()] uint lNum]
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The custom marshaler's assembly-qualified name must resolve when this is called, or
		/// enumeration fails.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(-4)]
		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new global::System.Collections.IEnumerator GetEnumerator();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(2)]
		void Add([In(), MarshalAs(UnmanagedType.Interface)] ICMSelectionSet dNewVal);

		/// <summary>
		/// The name is passed in as a BSTR and the match comes back as a wrapped interface pointer;
		/// the result for a name with no set is decided natively, so callers must handle whatever
		/// it returns or throws.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(3)]
		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
		ICMSelectionSet Find([global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string bsSelName);

		#endregion

	}

	#endregion

}
