/*
 * Declares the factory interface that creates the two kinds of connectivity manager.
 * _MelvirenConnectivityManagerFactoryCOMClass implements it and declares the same two methods in
 * the same order, because that order fixes the vtable slots.
 */
#pragma warning disable
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelsaFen.ReferenceManager.COM;
using Melmedex.Common.Interop.PrirezaCorba;
using Melmedex.Common.Interop.MelvirenCoreObjects;
using WelsaFen;

namespace WelsaFen.ConnectivityManager.COM
{
	#region Interfaces
	[ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("315E34AB-9C26-4AAF-9A6F-AEC8F30510F7")]
	public partial interface IMelvirenConnectivityManagerFactoryCOM
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMelvirenConnectivityManagerCOM CreateBasicConnecitivityManager();
        /// <summary>
        /// The returned manager extends the basic interface with the delta members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenConnectivityManagerWithDeltaSupportCOM CreateConnectivityManagerWithDeltaSupport();
    }
    #endregion
}
