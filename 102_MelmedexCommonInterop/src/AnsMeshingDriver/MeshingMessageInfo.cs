/*
 * Carries one meshing message through unmanaged marshalling: both strings cross as BSTRs, and two
 * raw pointers refer to unmanaged id lists.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using System;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	public struct MeshingMessageInfo
	{
		[MarshalAs(UnmanagedType.BStr)]
		public string _MessageId;
		public MessageSeverity _MessageSeverity;
		public uint _ObjRefId;
		public uint _NumRefIds;
		/// <summary>
		/// This field is a raw pointer, so managed code must read the list it refers to through
		/// Marshal calls.
		/// </summary>
		public IntPtr _RefIdList;
		public IntPtr _TopoIdList;
		public uint _PartId;
		[MarshalAs(UnmanagedType.BStr)]
		public string _FileNameInternalUse;
		public uint _LineNumberInternalUse;
	}
}
