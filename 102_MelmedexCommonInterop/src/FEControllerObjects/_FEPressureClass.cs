/*
 * Exposes a COM pressure-load object to managed code. It holds an Id, the IFEComponent it belongs
 * to plus a read-only ComponentId, a NormalValue double, Set and Face integers, and a PressureType
 * taken from the _eLoadType enumeration. The object persists itself through SaveData and LoadData
 * on a multiplatform stream and reports PID, Class and Version as read-only uints. Each member is
 * extern InternalCall, so calls are forwarded to the COM object and a failing HRESULT is raised as
 * an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// ComImport with FCanCreate lets new _FEPressureClass() create the COM object from this CLSID.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), Guid("4501740a-ab0a-45c0-b342-041e0e23fe7f"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _FEPressureClass : IFEPressure, MelvirenCoreObjects.IMelvirenMultiplatformPersistence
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

		/// <summary>
		/// Component crosses as an interface pointer in both directions. ComponentId has only a
		/// getter, so it can't be assigned through this wrapper.
		/// </summary>
		[DispId(2)]
		public virtual extern IFEComponent Component
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(3)]
		public virtual extern int ComponentId
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			get;
		}

		[DispId(4)]
		public virtual extern double NormalValue
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
			[param: In]
			set;
		}

		[DispId(5)]
		public virtual extern int Set
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
			[param: In]
			set;
		}

		/// <summary>
		/// The enum is marshaled as its underlying integer value.
		/// </summary>
		[DispId(6)]
		public virtual extern _eLoadType PressureType
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			[param: In]
			set;
		}

		[DispId(7)]
		public virtual extern int Face
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
			[param: In]
			set;
		}

		/// <summary>
		/// SaveData, LoadData and the three uint getters carry no DispId and belong to the
		/// persistence interface.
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
