/*
 * Declares a creatable COM class for one stiffness behavior record: an id, a node id, a node
 * location and a behavior enum value. Each is read and written through extern accessors that the
 * runtime forwards to the COM object. Unlike the spring and table classes, no member here carries
 * a dispatch id.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{

	[ComImport]
	[Guid("a71995d4-e3ff-4dc1-83a4-c7635bfe4cee")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _FEStiffnessBehaviorClass : IFEStiffnessBehavior
	{
		public virtual extern int Id
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		public virtual extern int NodeId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// The location crosses the boundary as a native array. SizeConst fixes its length at three
		/// doubles, rather than the length coming from a separate count parameter.
		/// </summary>
		public virtual extern double[] NodeLocation
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)]
			set;
		}

		public virtual extern _eFEStiffnessBehavior StiffnessBehavior
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}
}
