/*
 * Declares a COM interface, bound by GUID and slot order, through which managed code sets and
 * reads a define-by mode, hands over source and target geometry as IUnknown objects, and reads the
 * suppression state and layer height.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// Interface passes down the necessary data to build a bond connection.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("babe656d-8ce8-4d76-85c8-ee752e2daab6")]
    public interface IDSAMBondConnection
    {
        /// <summary>
        /// Reads through a ref parameter, so the caller must assign the variable first;
        /// setGeometryDefineBy takes the same enum type by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGeometryDefineBy(ref DSGeometryDefineByType pDefineBy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGeometryDefineBy(DSGeometryDefineByType defineBy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSourceGeometry([MarshalAs(UnmanagedType.IUnknown)] object selMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setTargetGeometry([MarshalAs(UnmanagedType.IUnknown)] object selMgr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        double getLayerHeight();
    }
}
