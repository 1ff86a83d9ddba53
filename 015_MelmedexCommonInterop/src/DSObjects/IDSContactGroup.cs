#pragma warning disable 1591

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
	/// <summary>
	///The generated interface wrapper for the interface IDSContactGroup.
	///</summary>
	[Guid("EC7C19EE-D527-4F17-9F39-9785C653C438") ]
	[ComImport]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSContactGroup
	{

        /// <summary>
		/// Generated access wrapper for method getContactDetectionMode.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getContactDetectionMode(  ref SByte pbToler);
        /// <summary>
		/// Generated access wrapper for method setContactDetectionMode.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void setContactDetectionMode(  SByte bToler);
        /// <summary>
		/// Generated access wrapper for method getContactGenerationTolerance.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getContactGenerationTolerance(  ref Int32 pdToler);
        /// <summary>
		/// Generated access wrapper for method setContactGenerationTolerance.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void setContactGenerationTolerance(  Int32 dToler);
        /// <summary>
		/// Generated access wrapper for method getDefinedState.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getDefinedState(  ref Melmedex.Common.Interop.DSObjectTypes.eObjectState pVal,  ref System.UInt32 error);
        /// <summary>
		/// Generated access wrapper for method getUseFaceFace.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getUseFaceFace(  ref SByte bUseFaceFace);
        /// <summary>
		/// Generated access wrapper for method getUseFaceEdge.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getUseFaceEdge(  ref Melmedex.Common.Interop.DSObjectTypes.DSContactFaceEdgeOption pUseFaceEdge);
        /// <summary>
		/// Generated access wrapper for method getUseEdgeEdge.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getUseEdgeEdge(  ref Melmedex.Common.Interop.DSObjectTypes.DSContactEdgeEdgeOption pUseEdgeEdge);
        /// <summary>
		/// Generated access wrapper for method getTransparencyEnabled.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getTransparencyEnabled(  ref SByte pbTransparencyEnabled);
        /// <summary>
		/// Generated access wrapper for method getFaceEdgePriority.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getFaceEdgePriority(  ref Melmedex.Common.Interop.DSObjectTypes.DSContactFaceEdgePriority pFaceEdgePriority);
        /// <summary>
		/// Generated access wrapper for method getToleranceType.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getToleranceType(  ref Melmedex.Common.Interop.DSObjectTypes.DSContactToleranceType pToleranceType);
        /// <summary>
		/// Generated access wrapper for method getToleranceValue.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getToleranceValue(  ref Double pToleranceValue);
        /// <summary>
		/// Generated access wrapper for method getUnsuppressedContactRegions.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getUnsuppressedContactRegions(  [MarshalAs( UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pContactRegions,  SByte bRemoveBeamContact);
        /// <summary>
		/// Generated access wrapper for method getContactRegionsBySelection.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getContactRegionsBySelection(  Melmedex.Common.Interop.DSObjectTypes.DSContactSelection ContactSelection,  [MarshalAs( UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pContactRegions);
        /// <summary>
		/// Generated access wrapper for method getContactRegions.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getContactRegions(  [MarshalAs( UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pUnsuppressed,  [MarshalAs( UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pSuppressed,  [MarshalAs( UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pDependsOnSuppressedProtos,  SByte bRemoveBeamContact);
        /// <summary>
		/// Generated access wrapper for method getMergeMelteMexnSameBody.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getMergeMelteMexnSameBody(  ref SByte pbToler);
        /// <summary>
		/// Generated access wrapper for method getSolutionSettings.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getSolutionSettings(  [MarshalAs( UnmanagedType.IDispatch)] ref object pDisp);
        /// <summary>
		/// Generated access wrapper for method getSearchWithinMultibodyParts.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getSearchWithinMultibodyParts(  ref bool pbFlag);
        /// <summary>
		/// Generated access wrapper for method getGroupingType.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getGroupingType(  ref Melmedex.Common.Interop.DSObjectTypes.DSContactGroupingType pVal);
        /// <summary>
		/// Generated access wrapper for method getContactSearchingType.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getContactSearchingType(  ref Melmedex.Common.Interop.DSObjectTypes.DSContactSearchingType pVal);
        /// <summary>
		/// Generated access wrapper for method autoSpotWeld.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void autoSpotWeld();
        /// <summary>
		/// Generated access wrapper for method getAutoDetectionType.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getAutoDetectionType(  ref Melmedex.Common.Interop.DSObjectTypes.DSAutoDetectionType eAutoDetectType);
        /// <summary>
		/// Generated access wrapper for method getThicknessScaleFactor.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getThicknessScaleFactor(  ref Double pThickScaleFactor);
        /// <summary>
		/// Generated access wrapper for method getFixedJoints.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getFixedJoints(  ref SByte pbFindFixed);
        /// <summary>
		/// Generated access wrapper for method getRevoluteJoints.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getRevoluteJoints(  ref SByte pbFindRevolute);
        /// <summary>
		/// Generated access wrapper for method isTopoIdUsedForContact.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void isTopoIdUsedForContact(  UInt32 iPartId,  UInt32 iTopoId,  ref Int32 bUsedByContact);
        /// <summary>
		/// Generated access wrapper for method clearTopoMapCache.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void clearTopoMapCache();
        /// <summary>
		/// Generated access wrapper for method autoConnectionsDetectionForSourceAssembly.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void autoConnectionsDetectionForSourceAssembly(  [MarshalAs( UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
    }
 }
