/*
 * Declares the COM contract for a reference object. It carries four settable uint identifiers, a
 * read-only Version, save and load through an IAnsMultiplatformStream, and a Clone that returns
 * another IAnsReference. Calls from .NET go through the runtime's COM interop layer to objects
 * that implement the interface identified by the Guid attribute.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[Guid("30d40e49-beda-4e1b-863c-ffe303d1c3e7")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsReference {

		/// <summary>
		/// The interface is dual, so early-bound calls use vtable slots assigned in declaration
		/// order, with get before set inside each property. Reordering members or accessors shifts
		/// every later slot and breaks callers, even if the DispIds are kept.
		/// </summary>
		[DispId(1)]
		uint PartId {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In] 
			set;
		}

		[DispId(2)]
		uint GeomReferenceId {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In] 
			set;
		}

		[DispId(3)]
		uint GeomReferenceType {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In] 
			set;
		}

		/// <summary>
		/// Version has only a getter, so it takes a single slot and callers cannot change it.
		/// </summary>
		[DispId(4)]
		uint Version {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void SaveData([In, MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void LoadData([In, MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);

		/// <summary>
		/// Clone carries DispId 6 yet follows SaveData (7) and LoadData (8). DispIds serve only
		/// late-bound IDispatch calls, while the slot comes from the member's position here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsReference Clone();

		[DispId(9)]
		uint SecondaryId {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			get;
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In] 
			set;
		}
	}
}
