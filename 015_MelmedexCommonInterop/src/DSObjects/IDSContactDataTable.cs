#pragma warning disable 1591

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
	/// <summary>
	///The generated interface wrapper for the interface IDSContactDataTable.
	///</summary>
	[Guid("94505359-FB0B-47FF-A0BC-58E18091A2EB") ]
	[ComImport]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSContactDataTable
	{

        /// <summary>
		/// Generated access wrapper for method getScopedPrototypeList.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getScopedPrototypeList(  [MarshalAs( UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper dsidList,  SByte returnZeroIfNoScoped);
        /// <summary>
		/// Generated access wrapper for method getDefinedState.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getDefinedState(  ref Melmedex.Common.Interop.DSObjectTypes.eObjectState pVal,  ref System.UInt32 error);
        /// <summary>
		/// Generated access wrapper for method getScopedType.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getScopedType(  ref Melmedex.Common.Interop.DSObjectTypes.DSScopingType type);
        /// <summary>
		/// Generated access wrapper for method getUseParentScoping.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getUseParentScoping(  ref bool pVal);
        /// <summary>
		/// Generated access wrapper for method clearScoping.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void clearScoping();
        /// <summary>
		/// Generated access wrapper for method setScopedContactListSource.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void setScopedContactListSource(  [MarshalAs( UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper relativeIdList);
        /// <summary>
		/// Generated access wrapper for method setScopedContactListTarget.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void setScopedContactListTarget(  [MarshalAs( UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper relativeIdList);
        /// <summary>
		/// Generated access wrapper for method getScopedContactList.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getScopedContactList(  [MarshalAs( UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper relativeIdList);
        /// <summary>
		/// Generated access wrapper for method checkForPostedMessages.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void checkForPostedMessages();
        /// <summary>
		/// Generated access wrapper for method takeResultSettingsShapshot.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void takeResultSettingsShapshot();
        /// <summary>
		/// Generated access wrapper for method IsSolvedAndUpToDate.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void IsSolvedAndUpToDate(  ref int bOk);
        /// <summary>
		/// Generated access wrapper for method setResultTableType.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void setResultTableType(  Melmedex.Common.Interop.DSObjectTypes.DSContactDataTableType type);
        /// <summary>
		/// Generated access wrapper for method getResultTableType.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getResultTableType(  ref Melmedex.Common.Interop.DSObjectTypes.DSContactDataTableType type);
        /// <summary>
		/// Generated access wrapper for method scanParameters.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void scanParameters();
        /// <summary>
		/// Generated access wrapper for method getCoordinateSystemSelection.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getCoordinateSystemSelection(  ref System.UInt32 CSSystemSelectionID);
        /// <summary>
		/// Generated access wrapper for method setCoordinateSystemSelection.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void setCoordinateSystemSelection(  System.UInt32 CSSystemSelectionID);
        /// <summary>
		/// Generated access wrapper for method getSequenceNumber.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getSequenceNumber(  ref UInt32 iSeqNum);
        /// <summary>
		/// Generated access wrapper for method getTimeDisplayType.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		Melmedex.Common.Interop.DSObjectTypes.DSTimeDisplayType getTimeDisplayType();
    }
 }
