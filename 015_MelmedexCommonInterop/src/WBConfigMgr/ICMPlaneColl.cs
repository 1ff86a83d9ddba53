/*
 * Declares a dual COM collection of ICMPlane objects with a count, a uint indexer, Add, Remove,
 * Clear and an enumerator. Because the interface extends IEnumerable, foreach over it goes to the
 * native DISPID_NEWENUM member, and a custom marshaler turns the native enumerator into a managed
 * IEnumerator.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	#region "ICMPlaneColl CoClass"

	[global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.Guid("84CC2C64-3BC0-4E8E-BA22-AEEF71481515"), global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICMPlaneColl : System.Collections.IEnumerable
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
		/// DispId 0 is DISPID_VALUE, so late-bound clients reach this indexer as the default
		/// member; which lNum values are valid is up to the native collection.
		/// </summary>
		[DispId(0)]
		ICMPlane this[[In()] uint lNum]
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// DispId -4 is DISPID_NEWENUM. EnumeratorToEnumVariantMarshaler wraps the returned
		/// IEnumVARIANT as an IEnumerator, so its assembly-qualified name must resolve at run time,
		/// and new hides IEnumerable.GetEnumerator.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(-4)]
		[return: global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new global::System.Collections.IEnumerator GetEnumerator();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(2)]
		void Add([global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] ICMPlane piPlane);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(3)]
		void Remove([global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] ICMPlane piPlane);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(4)]
		void Clear();
		#endregion

	}

	#endregion

}
