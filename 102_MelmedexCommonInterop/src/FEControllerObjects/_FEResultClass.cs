/*
 * Exposes a COM result object holding an Id and two strings, Type and Component, each marshaled as
 * a BSTR in both directions. The object can save and load itself through a multiplatform stream.
 * Every member is extern InternalCall, so the runtime forwards calls to the COM object and turns a
 * failing HRESULT into an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// Because of ComImport and FCanCreate, new _FEResultClass() creates the COM object from this
	/// CLSID.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), Guid("c72edb8f-db41-487b-9fde-efbc7505de32"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _FEResultClass : IFEResult, MelvirenCoreObjects.IMelvirenMultiplatformPersistence
	{
		[DispId(1)]
		public virtual extern int Id
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		public virtual extern string Type
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Component here is a string, unlike the IFEComponent interface pointer the pressure
		/// wrapper uses for its property of the same name.
		/// </summary>
		[DispId(3)]
		public virtual extern string Component
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// SaveData, LoadData and the PID, Class and Version getters have no DispId and belong to
		/// the persistence interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SaveData([In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsMultiplatformStream pStream);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LoadData([In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsMultiplatformStream pStream, [In] uint version);

		public virtual extern uint PID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern uint Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern uint Version
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
