#pragma warning disable 1591

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
	/// <summary>
	///The generated interface wrapper for the interface IDSContactInitialInfoTable.
	///</summary>
	[Guid("6333AFD4-709D-4FB7-BF75-A7DBB18D771D") ]
	[ComImport]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSContactInitialInfoTable
	{

        /// <summary>
		/// Generated access wrapper for method clearInitialInfoTable.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void clearInitialInfoTable();
        /// <summary>
		/// Generated access wrapper for method storeContactInitialInfoSource.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void storeContactInitialInfoSource(  [In] UInt32 constraintId,  [In] Melmedex.Common.Interop.DSObjectTypes.DSContactPairBasedData cContactPairBasedData);
        /// <summary>
		/// Generated access wrapper for method storeContactInitialInfoTarget.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void storeContactInitialInfoTarget(  [In] UInt32 constraintId,  [In] Melmedex.Common.Interop.DSObjectTypes.DSContactPairBasedData cContactPairBasedData);
        /// <summary>
		/// Generated access wrapper for method getContactInitialInfoSource.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getContactInitialInfoSource(  [In] UInt32 constraintId,  out Melmedex.Common.Interop.DSObjectTypes.DSContactPairBasedData pcContactPairBasedData);
        /// <summary>
		/// Generated access wrapper for method getContactInitialInfoTarget.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getContactInitialInfoTarget(  [In] UInt32 constraintId,  out Melmedex.Common.Interop.DSObjectTypes.DSContactPairBasedData pcContactPairBasedData);
    }
 }
