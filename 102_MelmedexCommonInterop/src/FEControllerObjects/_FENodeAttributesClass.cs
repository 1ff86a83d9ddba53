/*
 * Exposes the native FENodeAttributes object to .NET; each member is an extern stub forwarded to
 * COM, so the class keeps no state of its own. It pairs a read-write CoordinateSystemId with
 * persistence: SaveData and LoadData each take an IAnsMultiplatformStream, which
 * _FENASTRANElementTypeClass implements.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// Represents a class wrapping the FENodeAttributes coclass.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("b8b9ec4d-71a1-49f6-8d92-0e4c9b82adf9")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _FENodeAttributesClass : IFENodeAttributes, Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence
	{
		// Methods
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SaveData([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
		/// <summary>
		/// The caller supplies the version explicitly; nothing in this class ties it to the Version
		/// property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LoadData([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [In] uint version);

		// Properties
		[DispId(1)]
		public virtual extern int CoordinateSystemId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			set;
		}

		/// <summary>
		/// PID, Class and Version have getters only and no DispId, unlike CoordinateSystemId.
		/// </summary>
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
