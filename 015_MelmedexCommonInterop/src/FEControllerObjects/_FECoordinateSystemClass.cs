/*
 * Wraps a native COM coordinate-system object created through the CLSID in the Guid attribute,
 * with each InternalCall extern member routed to its IFECoordinateSystem implementation. No
 * managed fields hold the origin, angles, parameters or ids, so every access crosses into the
 * native object, and vector getters fill caller-supplied ref doubles.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("1827d333-fe96-44a8-abd0-00566732b4e7")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _FECoordinateSystemClass : IFECoordinateSystem
	{
		/// <summary>
		/// The property and both accessors carry the same DispId, so late-bound callers reach get
		/// and set through one dispatch id.
		/// </summary>
		[DispId(1)]
		public virtual extern int Id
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
		/// A parameterised getter surfaced as a method; the other system is marshalled as a COM
		/// interface pointer, so any IFECoordinateSystem implementation can be passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern bool get_IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] IFECoordinateSystem pIFECoordinateSystem);

		[DispId(3)]
		public virtual extern int Type
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void SetOrigin(double dXOrig, double dYOrig, double dZOrig);

		/// <summary>
		/// Each ref double crosses as a pointer, so the native side writes the three origin
		/// components directly into the caller's variables.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void GetOrigin(ref double pdXOrig, ref double pdYOrig, ref double pdZOrig);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void SetEulerAngles(double dThetaXY, double dThetaYZ, double dThetaZ);

		/// <summary>
		/// These parameter names differ from those of SetEulerAngles (ThetayZ against ThetaYZ,
		/// ThetaZX against ThetaZ); position, not name, decides which value lands where.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void GetEulerAngles(ref double pdThetaXY, ref double pdThetayZ, ref double pdThetaZX);

		[DispId(8)]
		public virtual extern double Parm1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[param: In]
			set;
		}

		[DispId(9)]
		public virtual extern double Parm2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[param: In]
			set;
		}

		[DispId(10)]
		public virtual extern int ThetaSingularity
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[param: In]
			set;
		}

		[DispId(11)]
		public virtual extern int PhiSingularity
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern void GetXAxis(ref double pdDir1, ref double pdDir2, ref double pdDir3);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void GetYAxis(ref double pdDir1, ref double pdDir2, ref double pdDir3);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void GetZAxis(ref double pdDir1, ref double pdDir2, ref double pdDir3);

		/// <summary>
		/// Marshalled as a BSTR in both directions, so the runtime converts between the managed
		/// string and a COM string on each get and set.
		/// </summary>
		[DispId(15)]
		public virtual extern string DisplayName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
