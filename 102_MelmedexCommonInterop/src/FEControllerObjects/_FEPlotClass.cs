/*
 * Declares the managed face of a COM coclass, identified by the CLSID in its Guid attribute. The
 * coclass holds a plot's Id, Name and indexed Data values and can save and load itself through a
 * multiplatform stream. Every member is extern with InternalCall, so the runtime forwards each
 * call to the COM object and turns a failing HRESULT into an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// ComImport with FCanCreate lets new _FEPlotClass() ask COM to create the object from this
	/// CLSID. ClassInterfaceType.None means no class interface is generated, so callers reach
	/// members through IFEPlot or the persistence interface.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), Guid("e5efee71-bb06-4b7d-a3b1-210c1189eda3"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _FEPlotClass : IFEPlot, MelvirenCoreObjects.IMelvirenMultiplatformPersistence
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
		public virtual extern string Name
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
		/// set_Data and get_Data share DispId 3, so late-bound callers see them as one Data
		/// property indexed by lIndex. The value travels as a VARIANT because of
		/// UnmanagedType.Struct.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		public virtual extern void set_Data([In] int lIndex, [In][MarshalAs(UnmanagedType.Struct)] object v);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_Data([In] int lIndex);

		/// <summary>
		/// SaveData, LoadData and the PID, Class and Version getters carry no DispId and belong to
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
