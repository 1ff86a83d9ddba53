#pragma warning disable
using System;
using System.Runtime.InteropServices;
using WelsaFen.ReferenceManager.COM;
using Melmedex.Common.Interop.PrirezaCorba;
using Melmedex.Common.Interop.MelvirenCoreObjects;
using WelsaFen;

namespace WelsaFen.ConnectivityManager.COM
{
    #region Specialized COClasses

    /// <summary>
    /// Shares its CLSID with _MelvirenConnectivityManagerFactoryCOMClass, so this subclass stands
    /// for the same COM class while its creation is redirected below.
    /// </summary>
    [Guid("f0f60590-5A86-42EE-A2E8-9125F063A8CA")]
    public class MelvirenConnectivityManagerFactoryCOM : _MelvirenConnectivityManagerFactoryCOMClass
    {
        /// <summary>
        /// The callback must be registered before the first instance is created, so it goes in the
        /// static constructor, which runs before any construction.
        /// </summary>
        static MelvirenConnectivityManagerFactoryCOM ()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback (ClassFactoryCreateObjectDelegate);
        }

        /// <summary>
        /// Object creation goes through MiniCom rather than the standard COM activation, and the
        /// aggr pointer is not passed on.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate (IntPtr aggr)
        {
            return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance (typeof (MelvirenConnectivityManagerFactoryCOM), IntPtr.Zero);
        }
    }
    #endregion
}
