/*
 * Declares the basic connectivity manager interface, whose signatures pair a string label with a
 * modeler reference and look up in both directions. Entries can be listed by family, added,
 * removed, cleared, saved to a file path and resumed from one together with a reference manager.
 * Strings cross as BSTRs and objects as COM interface pointers. The member order fixes the native
 * vtable slots. IMelvirenConnectivityManagerWithDeltaSupportCOM repeats that order member for
 * member, so any change here must be mirrored there.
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
	[Guid("19a0f7a2-a182-4bf9-89b2-fda16ff695ad")]
	public partial interface IMelvirenConnectivityManagerCOM
	{
		/// <summary>
		/// Size is a 64-bit unsigned value, so narrowing it to int can overflow.
		/// </summary>
		ulong Size
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

        [MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMelvirenModelerReferenceCOM GetReference([In][MarshalAs(UnmanagedType.BStr)] string referenceLabel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetReferenceLabel([In][MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM modelerReference);

        /// <summary>
        /// Without an argument every family is listed through melvirenFamilyType_ALLREFERENCE; pass
        /// a family to narrow the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl GetReferenceLabels([In] melvirenFamilyType familyType = melvirenFamilyType.melvirenFamilyType_ALLREFERENCE);

        /// <summary>
        /// Takes the same family filter and default as GetReferenceLabels, but returns the
        /// references themselves as a COM collection instead of their labels.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMelvirenModelerReferenceCollCOM GetReferences([In] melvirenFamilyType familyType = melvirenFamilyType.melvirenFamilyType_ALLREFERENCE);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddConnectivityEntry([In][MarshalAs(UnmanagedType.BStr)] string referenceLabel, [In][MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM modelerReference);

        [MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveConnectivityEntry([In][MarshalAs(UnmanagedType.BStr)] string referenceLabel);

        [MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();

        [MethodImpl(MethodImplOptions.InternalCall)]
		void Save([In][MarshalAs(UnmanagedType.BStr)] string filePath);

        [MethodImpl(MethodImplOptions.InternalCall)]
		void Resume([In][MarshalAs(UnmanagedType.BStr)] string filePath, [In][MarshalAs(UnmanagedType.Interface)] IMelvirenReferenceManagerCOM referenceManager);
	}
    #endregion
}
