/*
 * Declares a COM interface that adds, updates and removes the parts of a transform group by
 * unsigned part id.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport()]
    [Guid("d2e65aff-2d39-47b6-9170-62f2afbfc42e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSPartTransformGroup
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void removePart(uint partId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void addOrUpdatePart(uint partId, sbyte bUpdate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void migrateAppliedTransforms202();

        /// <summary>
        /// Takes a plain bool, which COM interop marshals as VARIANT_BOOL by default, unlike the
        /// sbyte flags elsewhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMeshReset([In()] bool newVal);
    }
}
