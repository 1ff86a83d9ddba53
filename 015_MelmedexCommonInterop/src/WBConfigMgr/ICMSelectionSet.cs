/*
 * Declares a dual COM interface for a selection set: a read-write BSTR Name, an AddReference call
 * taking assembly, part and reference ids plus an int reference type, and a References getter
 * returning an IAnsReferenceColl.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	#region "ICMSelectionSet CoClass"

	[global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.Guid("3D69004A-9CC8-419B-B71E-2D96E6FA6E3A"), global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICMSelectionSet
	{

		#region "Methods and Properties"

		[DispId(1)]
		string Name
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In(), MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// All four arguments go in by value and nothing is returned, so the only failure signal is
		/// the exception raised from a failing HRESULT; refType is a signed int while the three ids
		/// are uint.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(2)]
		void AddReference([In()] uint pAsmId, [In()] uint pPartId, [In()] uint refId, [In()] int refType);

		[DispId(3)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsReferenceColl References
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		#endregion

	}

	#endregion

}
