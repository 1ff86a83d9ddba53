/*
 * Declares a managed wrapper for a COM class identified by the Guid below. Creating it with new
 * asks COM for an instance, and each member is an extern InternalCall stub that the runtime
 * forwards through IAnsMeshControlColl to the native object. No managed logic runs here, so
 * counting, indexing, adding, copying, comparing and persisting items all happen natively.
 * Arguments cross the boundary as interface pointers, BSTR strings, ints or bytes, as the
 * MarshalAs attributes set. The DispId values must match the type library, because late-bound
 * callers find members by them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Melmedex.Common.Interop.MelvirenCoreObjects;

namespace Melmedex.Common.Interop.VelmeLia
{
	/// <summary>
	/// TypeLibType(2) is the FCanCreate flag, and ClassInterfaceType.None stops the runtime from
	/// generating a class interface, so the members are reached through this class or the interface
	/// it implements.
	/// </summary>
	[ComImport]
	[Guid("8D1877BC-F493-48F4-9236-82CC461489BC")]
	[TypeLibType(2)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _MelvirenMeshControlCollClass : IAnsMeshControlColl
	{
		[DispId(1)]
		public virtual extern int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		/// <summary>
		/// This is a plain method rather than an indexer, and lNum is passed through unchanged. No
		/// managed range check is made, so out-of-range handling is up to the native object.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMeshControl get_Item([In] int lNum);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] IAnsMeshControl piControl);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Remove([In][MarshalAs(UnmanagedType.Interface)] IAnsMeshControl piControl);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clear();

		/// <summary>
		/// bstrFileName is converted from a .NET string to a BSTR on the way in, and LoadFromXML
		/// below does the same.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void SaveToXML([In][MarshalAs(UnmanagedType.BStr)] string bstrFileName);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LoadFromXML([In][MarshalAs(UnmanagedType.BStr)] string bstrFileName);

		/// <summary>
		/// EditorBrowsableState.Never hides this from IntelliSense, but it stays public and
		/// callable.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void Save();

		/// <summary>
		/// Both arguments go to the native object as single bytes passed by value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void Resume([In] byte cReadLittleEndian, [In] byte cHostLittleEndian);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Copy([In][MarshalAs(UnmanagedType.Interface)] IAnsMeshControlColl piColl);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ShallowCopy([In][MarshalAs(UnmanagedType.Interface)] IAnsMeshControlColl piColl);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern _eControlCollCompare Compare([In][MarshalAs(UnmanagedType.Interface)] IAnsMeshControlColl piColl);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int Contains([In][MarshalAs(UnmanagedType.Interface)] IAnsMeshControl piControl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern int ContainsUnitSystemDependence();

		/// <summary>
		/// The IntPtr is passed as a raw pointer value. The marshaler neither allocates nor reads
		/// the memory it points to, so the caller owns it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GenerateChecksums([Out] IntPtr ppulChecksum);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMeshControl CreateNewControl();

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPersistentFlags([In] int bPersistent);

		/// <summary>
		/// EnabledCount has its own dispatch ID, separate from Count, and declares only a getter.
		/// </summary>
		[DispId(18)]
		public virtual extern int EnabledCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			get;
		}

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMeshControl get_EnabledItem([In] int lNum);

		/// <summary>
		/// Save2 and Resume2 take the stream as a COM interface pointer, unlike the Save and Resume
		/// overloads above.
		/// </summary>
		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Save2([In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);

		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Resume2([In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);
	}
}
