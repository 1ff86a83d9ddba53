/*
 * Declares a dual COM contract for a pair of uint values, Key and Value, each readable and
 * writable.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[Guid("84afad03-4e81-43f4-bd64-c8fc5478f4fe")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsUINTUINTPair {
		/// <summary>
		/// Key's getter and setter take the first two slots after the IDispatch methods, and
		/// Value's take the next two. Swapping the properties or their accessors would misroute
		/// early-bound calls.
		/// </summary>
		[DispId(1)]
		uint Key {
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In] 
			set;
		}
		
		[DispId(2)]
		uint Value {
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In] 
			set;
		}
	}
}
