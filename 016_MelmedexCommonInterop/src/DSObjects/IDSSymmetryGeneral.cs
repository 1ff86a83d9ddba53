/*
 * Exposes a native symmetry definition through a COM interface called through vtable slots. It is
 * a flat set of getter and setter calls covering suppression, local coordinates, sector count,
 * distance tolerance, DOF orientation, behavior and periodic settings, plus the source and target
 * geometry. Getters fill a ref argument instead of returning a value, so callers must pass an
 * initialized variable. Enum arguments from DSObjectTypes cross as their underlying integers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
	[ComImport]
	[Guid("613C7F73-FADC-404D-82B9-30D734F0AC58")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSSymmetryGeneral
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void isSuppressed([In][Out] ref sbyte pbIsSuppressed);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setSuppressedState([In] sbyte bIsSuppressed);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSymmetryType([In][Out] ref DSSymmetryType symType);

		/// <summary>
		/// SizeConst declares a native length of three, so pass the three components of the normal;
		/// the array goes across as a C-style pointer to doubles.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setNormalForAttachedPlane([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] normToPlane);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getLocalCoordinates([In][Out] ref uint localCSYS);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setLocalCoordinates([In] uint localCSYS);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNormalDirection([In][Out] ref int pVal);

		/// <summary>
		/// The object is marshaled as IDispatch, so whatever is passed must expose that interface,
		/// or the call fails before it reaches native code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setSourceGeometry([MarshalAs(UnmanagedType.IDispatch)] object selMgr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setTargetGeometry([MarshalAs(UnmanagedType.IDispatch)] object selMgr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getPeriodicLinearShift([In][Out] ref double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNumSectors([In][Out] ref int pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setNumSectors([In] int newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getDistanceTolerance([In][Out] ref double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setDistanceTolerance([In] double newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getDOFOrientation([In][Out] ref DSSymmetryBoundaryDOFOrientation pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setDOFOrientation([In] DSSymmetryBoundaryDOFOrientation newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSymmetryBehavior([In][Out] ref DSSymmetryBehavior pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setSymmetryBehavior([In] DSSymmetryBehavior newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getPeriodicApplyTo([In][Out] ref DSPeriodicApplyTo pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setPeriodicApplyTo([In] DSPeriodicApplyTo newVal);
	}
}
