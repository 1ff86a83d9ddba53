/*
 * Attribute record whose description marshals as a BSTR and whose data marshals as a VARIANT.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.VelmeLia
{
	public struct _sAttribute
	{
		public int id;
		[MarshalAs(UnmanagedType.BStr)] public string szDescription;
		[MarshalAs(UnmanagedType.Struct)] public object vData;
		public int bTransient;
	} ;
}
