/*
 * Moves mesh nodes on a native object to new X, Y, Z coordinates, either one at a time or as a
 * batch, and can clear the stored move history. All arguments are passed by value and nothing is
 * returned, so the only feedback is an exception when a native call fails.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.DSObjects
{
    #pragma warning disable 1591

    [Guid("d4faab4c-2a02-4167-9a41-755d7228d514")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSNodeMove
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void moveNode(
            [In] uint /* unsigned int */ nodeId,
            [In] int /* int */ protoId,
            [In] double /* double */ newLocationX,
            [In] double /* double */ newLocationY,
            [In] double /* double */ newLocationZ);

        /// <summary>
        /// Takes the same arguments as moveNode plus a trailing flag naming the last move of the
        /// batch. The interface itself does not check that a batch is ever closed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void batchMoveNode(
            [In] uint /* unsigned int */ nodeId,
            [In] int /* int */ protoId,
            [In] double /* double */ newLocationX,
            [In] double /* double */ newLocationY,
            [In] double /* double */ newLocationZ,
            [In] bool /* VARIANT_BOOL */ lastMoveOfBatch);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void clearMoveHistory();


    } // IDSNodeMove


}
#pragma warning restore 1591
