/*
 * Declares a creatable COM class whose members have no managed bodies. Each member is extern with
 * InternalCall, so the runtime routes every get, set and method call to the COM object created for
 * the class GUID. Scalar values are plain properties. Per-index values come as separate get_/set_
 * method pairs that share one dispatch id, because C# cannot declare named indexed properties.
 * Comparison and copying take another IFESpringProperties instance, marshalled as a COM interface
 * pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{

	/// <summary>
	/// ClassInterfaceType.None means the runtime generates no class interface, so callers reach the
	/// object through IFESpringProperties. Constructing this class creates the COM object
	/// registered under the GUID above.
	/// </summary>
	[ComImport]
	[Guid("b8b1b02a-7cce-4370-a469-c35efbcff0ac")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _FESpringPropertiesClass : IFESpringProperties
	{
		/// <summary>
		/// Dispatch ids tie each member to its IDispatch slot. The getter and setter repeat the
		/// property's id so late-bound callers reach the same member, and changing an id here
		/// breaks the match with the COM object's type information.
		/// </summary>
		[DispId(1)]
		public virtual extern int Id
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			// [In] on the setter value marshals it one way only, into the COM object.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(1)]
			set;
		}

		[DispId(2)]
		public virtual extern double Stiffness
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(2)]
			set;
		}

		[DispId(3)]
		public virtual extern double DampingCoefficient
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(3)]
			set;
		}

		/// <summary>
		/// The other spring is passed as a COM interface pointer rather than a managed object. The
		/// get_ prefix follows the COM naming for a property getter that takes an argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern bool get_IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] IFESpringProperties pIIFESpringProperties);

		[DispId(5)]
		public virtual extern int OrigId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(5)]
			set;
		}

		[DispId(6)]
		public virtual extern bool IsGenlSpring
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(6)]
			set;
		}

		/// <summary>
		/// get_NominalStiffness and set_NominalStiffness share dispatch id 7, forming one indexed
		/// property. lIndex selects the element; its valid range and base are decided by the COM
		/// object and are not checked here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern double get_NominalStiffness(int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void set_NominalStiffness(int lIndex, [In] double dStiffness);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern double get_NominalDamping(int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void set_NominalDamping(int lIndex, [In] double dDamping);

		/// <summary>
		/// Copy takes the source as an [In] interface pointer, so data flows from the argument into
		/// this object. It returns nothing, so a failing HRESULT surfaces as an exception raised by
		/// the runtime.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void Copy([In][MarshalAs(UnmanagedType.Interface)] IFESpringProperties pIFESpringProperties);

		[DispId(10)]
		public virtual extern int DOF
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(10)]
			set;
		}

		/// <summary>
		/// The enum value crosses the COM boundary as its underlying integer.
		/// </summary>
		[DispId(11)]
		public virtual extern _eSpringType SpringType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(11)]
			set;
		}

		[DispId(12)]
		public virtual extern int OrientationNode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(12)]
			set;
		}

		/// <summary>
		/// Orientation vector components are read and written one at a time through lIndex under
		/// dispatch id 13, not as an array.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern double get_OrientationVector(int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void set_OrientationVector(int lIndex, [In] double dOrientVector);

		[DispId(14)]
		public virtual extern double DamperLocation
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(14)]
			set;
		}

		[DispId(15)]
		public virtual extern int DampingCoordSys
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(15)]
			set;
		}

		/// <summary>
		/// DampingOffset follows the same per-index get/set pattern, under id 16.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		public virtual extern double get_DampingOffset(int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		public virtual extern void set_DampingOffset(int lIndex, [In] double dDampOffset);

		[DispId(17)]
		public virtual extern bool Nonlinear
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(17)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(17)]
			set;
		}

		[DispId(18)]
		public virtual extern int NonlinearTableId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(18)]
			set;
		}

		[DispId(19)]
		public virtual extern int DOF2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(19)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(19)]
			set;
		}
	}
}
