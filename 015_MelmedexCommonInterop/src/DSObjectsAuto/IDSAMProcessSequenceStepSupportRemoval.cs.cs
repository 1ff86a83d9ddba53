/*
 * Extends the step interface with a readable and writable integer SupportId. Type is declared
 * again with new because COM interop does not lay out inherited interface members, so the derived
 * vtable must repeat the base members first, in the same order, before SupportId.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    [ComImport]
    [Guid("ddac1f63-9176-4754-8865-200b52c2a94a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSAMProcessSequenceStepSupportRemoval : IDSAMProcessSequenceStep
    {
        [DispId(1)]
        new DSAMProcessStepType Type
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        int SupportId
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
