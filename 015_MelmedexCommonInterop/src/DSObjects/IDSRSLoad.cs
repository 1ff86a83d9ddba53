/*
 * Declares a COM interface for a load object whose settings are read and written through paired
 * get/set methods taking doubles, one-byte flags and enums, with read-only access to its
 * direction, load data and spring details. The interface is IUnknown-based, so the runtime calls
 * each member by its declared position and the order must not change.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
	[ComImport()]
	[Guid("d1d2e426-12b3-481c-a9c6-e8dff362ef6d")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]	
	public interface IDSRSLoad
	{
		#region "Methods, events and properties of IDSRSLoadDisp"
		[MethodImpl(MethodImplOptions.InternalCall)]
		void isSuppressed(
			ref sbyte pbIsSuppressed);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getDirection(
			ref Melmedex.Common.Interop.DSObjectTypes.NormalOrientationType pVal);

		/// <summary>
		/// The missing mass and rigid response switches are sbyte flags, and each has a ZPA double
		/// with its own getter and setter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getMissingMassEffect(
			ref sbyte pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setMissingMassEffect(
			sbyte pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getMissingMassEffectZPA(
			ref double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setMissingMassEffectZPA(
			double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getScaleFactor(ref double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setScaleFactor(double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getRigidResponseEffect(
			ref sbyte pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setRigidResponseEffect(
			sbyte pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getRigidResponseEffectZPA(
			ref double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setRigidResponseEffectZPA(
			double pVal);

		/// <summary>
		/// The begin and end frequencies are set by separate calls, and nothing in this interface
		/// links one to the other, so a caller that needs a consistent range sets both.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getRigidResponseEffectFreqBegin(
			ref double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setRigidResponseEffectFreqBegin(
			double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getRigidResponseEffectFreqEnd(
			ref double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setRigidResponseEffectFreqEnd(
			double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getRigidResponseEffectType(
			ref Melmedex.Common.Interop.DSObjectTypes.RigidResponseEffectType pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setRigidResponseEffectType(
			Melmedex.Common.Interop.DSObjectTypes.RigidResponseEffectType pVal);

		/// <summary>
		/// The load data arrives in pDisp as an IDispatch pointer wrapped in a runtime callable
		/// wrapper, and the caller casts it to the interface it needs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getLoadData(
			[MarshalAs(UnmanagedType.IDispatch)]
            	ref object pDisp);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBoundaryConditionSelection(
			ref int BCSelectionID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setBoundaryConditionSelection(
			int BCSelectionID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getIsSpringBC(
			ref sbyte pbIsSpringBC);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSpringReferenceNodeID(
			ref int piSpringReferenceNodeID);
		#endregion
	}
}
