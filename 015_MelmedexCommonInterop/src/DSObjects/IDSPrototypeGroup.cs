/*
 * Declares the managed view of a native COM interface on a prototype group object, so calls made
 * through a cast to this interface reach the native object's vtable. The interface is
 * IUnknown-based, so its slots follow the three IUnknown methods in exactly the order the members
 * are declared here. Adding, removing or reordering a member shifts every later slot and sends
 * calls to the wrong native method. Every method returns void, so a failing HRESULT from native
 * code becomes a managed exception, and results come back only through ref parameters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
	/// <summary>
	/// The runtime queries the native object for this GUID on a cast, so it must match the native
	/// interface identifier or the cast throws InvalidCastException.
	/// </summary>
	[ComImport()]
	[Guid("d096f966-f5b7-4643-9d2b-c96f80a545fa")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]	
	public interface IDSPrototypeGroup
	{
		#region "Methods, events and properties of IDSPrototypeGroupDisp"
		/// <summary>
		/// ps is a by-reference BSTR: the marshaler sends the caller's current string in and
		/// replaces the variable with the string the native side leaves in it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getAttachedGeometryFile([MarshalAs(UnmanagedType.BStr)]
            	ref string ps);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setAttachedGeometryFile([MarshalAs(UnmanagedType.BStr)]
            	string s);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getAssembly(
			ref Melmedex.Common.Interop.idlDSLibrary.DSRefData pAsmId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setAssembly(Melmedex.Common.Interop.idlDSLibrary.DSRefData asmId);

		/// <summary>
		/// The result is an int rather than a bool, so callers compare it with zero; HasSheets,
		/// HasUnsuppressedSheets and HasUnsuppressedSolids follow the same pattern.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void HasEnclosure(
			ref int pbHasEnclosure);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getAssemblyBoundingBox(
			ref double x,
			ref double y,
			ref double z);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getModel2DBehavior(
			ref Melmedex.Common.Interop.DSObjectTypes.DS2DModelBehavior pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getFiberLength(ref double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getRotationOfEndPlaneAboutX(
			ref double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getRotationOfEndPlaneAboutY(
			ref double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getElementControl(
			ref Melmedex.Common.Interop.DSObjectTypes.DSElementControl pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBoundingBox(
			ref double minmax);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void migrateCrossSectionsToBeamSections();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getAttachedGeometryFileBSTR(
			[MarshalAs(UnmanagedType.BStr)]
            	ref string ps);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setAttachedGeometryFileBSTR(
			[MarshalAs(UnmanagedType.BStr)]
            	string s);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void HasSheets(
			ref int pbHasSheets);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void HasUnsuppressedSheets(
			ref int pbHasSheets);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void HasUnsuppressedSolids(
			ref int pbHasSolids);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateAfterResume();

		/// <summary>
		/// vbForceUpdate goes in by value and pvbUpdated comes back by reference. These two are
		/// bool while most other flags in this interface are sbyte, so the C# types must stay
		/// matched to the native widths.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateProtoAttributes(
			bool vbForceUpdate,
			ref bool pvbUpdated);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ExportProtoProperties(
			[MarshalAs(UnmanagedType.BStr)]
            	string fileName,
			sbyte ignoreSuppressed,
			sbyte ignoreImported,
			sbyte useTransferId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ImportProtoProperties(
			[MarshalAs(UnmanagedType.BStr)]
            	string bsSource,
			[MarshalAs(UnmanagedType.BStr)]
            	string fileName,
			Melmedex.Common.Interop.DSObjectTypes.ProtoPropertiesImportMode importMode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setUpdateProtoAttributesForModelAssembly(
			sbyte newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getUpdateProtoAttributesForModelAssembly(
			ref sbyte pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void manageCrossSectionObjects();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void clearSolidsAfterModelAssembly();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void refreshPart(
			[MarshalAs(UnmanagedType.Interface)]
            	IDSBodyGroup ppBodyGroup);

		/// <summary>
		/// ppBodyGroup is an interface pointer passed by reference, so the native side can replace
		/// the caller's variable with the body group for partId; removePart takes the same uint id.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void addPart(
			uint partId,
			[MarshalAs(UnmanagedType.Interface)]
            ref IDSBodyGroup ppBodyGroup);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setAssignDefaultMaterialOnUpdate(
			sbyte bVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getAssignDefaultMaterialOnUpdate(
			ref sbyte bVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void removePart(uint partId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void migrateCrossSectionDataToDSCrossSection();

		/// <summary>
		/// pSelMgr crosses as a plain IUnknown and pMergedObjectIds as the list wrapper interface;
		/// pbHasSharedRefs is the only by-reference argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSelectedPrototypesAndSharedRefStatus(
			[MarshalAs(UnmanagedType.IUnknown)]
            	object pSelMgr,
			[MarshalAs(UnmanagedType.Interface)]
            	Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pMergedObjectIds,
			ref sbyte pbHasSharedRefs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void upgradeGBAData();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getHasUnupdatedDeletedPrototypes(
			ref sbyte pbVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setHasUnupdatedDeletedPrototypes(
			sbyte bVal);
		#endregion
	}
}
