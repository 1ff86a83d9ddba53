/*
 * Exposes a single Load call on the native object through a COM dual interface.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    [Guid("4ff73e1e-7a50-40a2-a3b0-b20543d02444")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrOrphanGeometry
    {

        /// <summary>
        /// EditorBrowsable Never hides Load from IntelliSense listings, but it stays callable from
        /// code and through DispId 1.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void Load();
    }
}
