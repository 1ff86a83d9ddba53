/*
 * Declares a COM interface for a remote point object. Callers set its geometry, component,
 * coordinate system and construction point selections, read and set its behavior and pinball size,
 * and query its location, mesh and node identifiers. They also run migration and relink steps on
 * it. Selections pass as uint identifiers or COM objects, locations come back in caller-supplied
 * three-element double arrays, and the member order must match the native vtable.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
	[ComImport()]
	[Guid("47d63246-c6bf-4523-8227-0886344333fa")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]	
	public interface IDSRemotePoint
	{
		#region "Methods, events and properties of IDSRemotePointDisp"
		/// <summary>
		/// This argument marshals as IDispatch while setLocationGeometry uses IUnknown, so an
		/// object passed here must support IDispatch or the call fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setGeometrySelection(
			[MarshalAs(UnmanagedType.IDispatch)]
            	object pDisp);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setLocationGeometry(
			[MarshalAs(UnmanagedType.IUnknown)]
            	object pDisp);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getComponentSelection(
			ref uint ComponentSelectionID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setComponentSelection(
			uint ComponentSelectionID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getCoordinateSystemSelection(
			ref uint CSSystemSelectionID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setCoordinateSystemSelection(
			uint CSSystemSelectionID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setSuppressedState(
			sbyte bIsSuppressed);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void isSuppressed(
			ref sbyte pbIsSuppressed);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBehavior(
			ref Melmedex.Common.Interop.DSObjectTypes.DSLoadBehavior pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getPinballSize(
			ref double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getDOFSelection(
			ref Melmedex.Common.Interop.DSObjectTypes.DSRemotePointDOFSelectionType pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getDOFMask(ref uint puiDOFMask);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getRemotePointRep(
			[MarshalAs(UnmanagedType.IDispatch)]
            ref object ppRemotePointRep);

		/// <summary>
		/// The declaration fixes the array at three doubles, so callers pass a double[3];
		/// getLocationInGlobalCSYS uses the same rule.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getLocInUserUnits(
			[MarshalAs(UnmanagedType.LPArray,SizeConst=3)]
            	double[] location);

		/// <summary>
		/// fullTopoIdList is passed in as a list wrapper interface pointer, and the method hands
		/// nothing back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void relinkGeometry(
			[MarshalAs(UnmanagedType.Interface)]
            	Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper fullTopoIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getMeshNodeReferenceID(
			ref uint refID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void migrateToIndependentMesh();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setBehavior(
			Melmedex.Common.Interop.DSObjectTypes.DSLoadBehavior newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setPinballSize(double newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getCadUnitSystem(
			ref int cadUnitSystem);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getLocationInGlobalCSYS(
			[MarshalAs(UnmanagedType.LPArray,SizeConst=3)]
            	double[] globalLoc);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void isUsedForDirectScoping(
			ref sbyte bDirect);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBeamMaterialId(ref uint materialId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void resetLocationFromAttachments();

		/// <summary>
		/// subset goes in by value, and one call returns both the condensed part id and the overlap
		/// flag by reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getCondensedPart(
			int subset,
			ref int pCondensedPartId,
			ref sbyte bOverlap);

		/// <summary>
		/// databaseVersion is passed straight through as an int, and this interface does not check
		/// its range.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void migrateRemotePoint(int databaseVersion);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getMeshReferenceID(ref uint refID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void isGloballyAvailable(
			ref sbyte pbIsGlobal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getNodeIDOnIndependentMesh(
			ref uint nodeID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getConstructionPointSelection(
			ref uint ConstPtID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setConstructionPointSelection(
			uint ConstPtID);
		#endregion
	}
}
