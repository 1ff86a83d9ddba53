/*
 * Exposes one read-only property, Type, of enum DSAMProcessStepType, on each step that
 * IDSAMProcessSequence.At returns; IDSAMProcessSequenceStepSupportRemoval extends this interface.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    [ComImport]
    [Guid("ddd7a876-0726-4263-ad30-f12b161f8a60")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSAMProcessSequenceStep
    {
        [DispId(1)]
        DSAMProcessStepType Type
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
