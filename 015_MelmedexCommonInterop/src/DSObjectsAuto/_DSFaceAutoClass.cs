/*
 * Declares a creatable COM class whose three members return a face identifier string, a node count
 * and the node at a given index. All three are extern calls that the runtime forwards to the COM
 * object, and each is addressed by its DispId.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("8c564518-9f3c-40ee-bc7a-385e2d303ec0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	public class _DSFaceAutoClass : IDSFace
	{
		/// <summary>
		/// This method-form getter takes an int index and returns an int. Its index pairs by type
		/// with NodeCount, and an out-of-range index fails on the COM side as an exception.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern int get_Node(int index);
		
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		public virtual extern string FaceID
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		public virtual extern int NodeCount
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			get;
		}
	}
}
