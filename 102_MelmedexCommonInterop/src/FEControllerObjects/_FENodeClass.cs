/*
 * Wraps the native FENode object, created from the CLSID in its Guid attribute, with every member
 * forwarded through COM. Init is the only member that takes values; ID, the three coordinates,
 * Location3D and Class are getters only.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// Represents a class wrapping the FENode coclass.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("26d65018-2c97-47fe-8129-7fa2136632b4")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _FENodeClass : IFENode
	{
		// Methods
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void Init(int _BIDL_NAME_0000, double _BIDL_NAME_0001, double _BIDL_NAME_0002, double _BIDL_NAME_0003);

		// Properties
		[DispId(1)]
		public virtual extern int ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		/// <summary>
		/// Each coordinate is a double, matching the three double arguments of Init.
		/// </summary>
		[DispId(2)]
		public virtual extern double NodeXCoord
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

		[DispId(3)]
		public virtual extern double NodeYCoord
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}

		[DispId(4)]
		public virtual extern double NodeZCoord
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
		}

		/// <summary>
		/// The location comes back as an interface pointer in a runtime callable wrapper, so its
		/// members are reached through IFELocation3D.
		/// </summary>
		[DispId(5)]
		public virtual extern IFELocation3D Location3D
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Class is typed int here, while _FENodeAttributesClass exposes Class as uint.
		/// </summary>
		[DispId(6)]
		public virtual extern int Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
		}
	}
}
