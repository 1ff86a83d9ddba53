/*
 * Wraps a native COM collection of surface bodies as a creatable managed class that holds no
 * state, whose extern members the runtime forwards through IABrSurfaceBodyColl. Implementing
 * IEnumerable lets foreach walk the bodies through GetEnumerator.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{

	[GuidAttribute("64f24d4c-29fd-4316-85c4-cc5dfb4940b2"), TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate), ClassInterfaceAttribute((short)0), ComImportAttribute()]
	public class _MelmedexBodyCollClass : IABrSurfaceBodyColl, IEnumerable
	{
		[DispIdAttribute((int)0x1)]
		public virtual extern uint Count
		{
			[DispIdAttribute((int)0x1), MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
		}

		[MethodImplAttribute(MethodImplOptions.InternalCall), DispIdAttribute((int)0x2)]
		public virtual extern void AddBody([MarshalAs(UnmanagedType.Interface)] IABrSurfaceBody piBody);

		/// <summary>
		/// DispId 0 makes the indexer the default member, so late-bound callers can index the
		/// collection directly; the native side decides which lNum values are valid against Count.
		/// </summary>
		[DispIdAttribute((int)0x0)]
		public virtual extern IABrSurfaceBody this[[In] uint lNum]
		{
			[DispIdAttribute((int)0x0), MethodImplAttribute(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// DispId -4 is the standard new-enum id, and the custom marshaler wraps the IEnumVARIANT
		/// returned by the native side as a managed IEnumerator.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispIdAttribute((int)(-4)), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern IEnumerator GetEnumerator();
	}
}
