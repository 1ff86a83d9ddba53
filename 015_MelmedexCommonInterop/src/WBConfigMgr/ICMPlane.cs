/*
 * Declares a read-only dual COM interface for a plane that exposes its display name, origin and
 * normal as AnsPlaneVector values, a persistence flag and key, and its reference both as three raw
 * uint ids and as an IAnsReference object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	#region "ICMPlane CoClass"

	[
	global::System.Runtime.InteropServices.ComImport(), 
	global::System.Runtime.InteropServices.Guid("44BCC30E-118F-47D6-B3CD-2220A784A11B"), 
	global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)
	]
	public interface ICMPlane
	{

		#region "Methods and Properties"

		/// <summary>
		/// Every member has only a getter, so managed code cannot alter the plane through this
		/// interface; the DispIds are not consecutive and must equal the native numbers, so they
		/// cannot be renumbered.
		/// </summary>
		[DispId(1)]
		string DisplayName
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(2)]
		Melmedex.Common.Interop.DSPartMgrTypes.AnsPlaneVector Origin
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

		[DispId(3)]
		Melmedex.Common.Interop.DSPartMgrTypes.AnsPlaneVector Normal
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}

		[DispId(6)]
		int PersistenceFlag
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
		}

		[DispId(9)]
		string PersistenceKey
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// The three ids come back together through out parameters in one call; with PreserveSig
		/// off, a failing HRESULT throws, so code after the call never sees unassigned values.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(10)]
		void GetReferenceData(out uint pAsmId, out uint pPartId, out uint refValue);

		[DispId(11)]
		Melmedex.Common.Interop.AnsCoreObjects.IAnsReference Reference
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		#endregion

	}

	#endregion

}
