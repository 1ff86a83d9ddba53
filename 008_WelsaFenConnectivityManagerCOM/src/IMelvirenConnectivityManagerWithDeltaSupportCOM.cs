/*
 * Declares the connectivity manager interface that adds delta tracking on top of
 * IMelvirenConnectivityManagerCOM. COM interop does not lay inherited members into a derived
 * interface's vtable. Every base member is therefore redeclared with new, first and in the base's
 * order, and the delta members follow in the slots after them. ResetDelta and CurrentDelta hand
 * out IMelvirenConnectivityDeltaCOM objects, and ApplyDelta takes one back.
 */
#pragma warning disable
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelsaFen.ReferenceManager;
using WelsaFen.ReferenceManager.COM;
using Melmedex.Common.Interop.PrirezaCorba;
using Melmedex.Common.Interop.MelvirenCoreObjects;
using WelsaFen;

namespace WelsaFen.ConnectivityManager.COM
{
	#region Interfaces
	[ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("9E4272B3-A77E-457B-A5FE-5D6DF8669ADA")]
	public partial interface IMelvirenConnectivityManagerWithDeltaSupportCOM : IMelvirenConnectivityManagerCOM
	{
		/// <summary>
		/// Redeclared with new so this interface fills the base's first slot. Removing any of these
		/// redeclarations shifts every later slot and breaks calls made through this interface.
		/// </summary>
		new ulong Size
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

        [MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new IMelvirenModelerReferenceCOM GetReference([In][MarshalAs(UnmanagedType.BStr)] string referenceLabel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetReferenceLabel([In][MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM modelerReference);

        [MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl GetReferenceLabels([In] melvirenFamilyType familyType = melvirenFamilyType.melvirenFamilyType_ALLREFERENCE);

        [MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new IMelvirenModelerReferenceCollCOM GetReferences([In] melvirenFamilyType familyType = melvirenFamilyType.melvirenFamilyType_ALLREFERENCE);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void AddConnectivityEntry([In][MarshalAs(UnmanagedType.BStr)] string referenceLabel, [In][MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM modelerReference);

        [MethodImpl(MethodImplOptions.InternalCall)]
		new void RemoveConnectivityEntry([In][MarshalAs(UnmanagedType.BStr)] string referenceLabel);

        [MethodImpl(MethodImplOptions.InternalCall)]
		new void Clear();

        [MethodImpl(MethodImplOptions.InternalCall)]
		new void Save([In][MarshalAs(UnmanagedType.BStr)] string filePath);

        /// <summary>
        /// Last inherited slot; the delta members must stay after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
		new void Resume([In][MarshalAs(UnmanagedType.BStr)] string filePath, [In][MarshalAs(UnmanagedType.Interface)] IMelvirenReferenceManagerCOM referenceManager);

		/// <summary>
		/// First member past the inherited slots; returns a delta object through the interface
		/// declared in IMelvirenConnectivityDeltaCOM.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMelvirenConnectivityDeltaCOM ResetDelta();

		/// <summary>
		/// Pairs with the reversed delta of IMelvirenConnectivityDeltaCOM for undo and redo of
		/// changes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ApplyDelta([In][MarshalAs(UnmanagedType.Interface)] IMelvirenConnectivityDeltaCOM deltaToApply);

		/// <summary>
		/// Read-only property whose getter fills the last slot, after ApplyDelta.
		/// </summary>
		IMelvirenConnectivityDeltaCOM CurrentDelta
		{
            [MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
    #endregion
}
