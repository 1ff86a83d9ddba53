/*
 * Queries per-object state from native code. Each method takes a uint id and writes its answer
 * into a ref argument, covering the overall, licensing, validation, solution and solving states,
 * errors, the find-answers type, meshing and suppression. Meshing is keyed by a body id, and the
 * part variant by a body-group id plus an sbyte flag. Method order defines the IUnknown-based
 * vtable.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [Guid("073b32d1-2830-43a3-827b-412d4307feb1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSStateScoreboard
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getState(uint idObject, ref DSObjectTypes.eObjectState pState);

        /// <summary>
        /// The collection is declared ref, so the caller's current reference is also marshaled in
        /// and then replaced by the returned wrapper. Passing null sends a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getErrors(uint idObject, [MarshalAs(UnmanagedType.Interface)] ref IDSErrorCollection pErrors);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLicensingState(uint idObject, ref DSObjectTypes.eObjectState pState);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getValidationState(uint idObject, ref DSObjectTypes.eObjectState pState);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSolutionState(uint idObject, ref DSObjectTypes.eObjectState pState);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSolvingState(uint idObject, ref DSObjectTypes.eObjectState pState);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFAType(uint idObject, ref DSObjectTypes.DSFindAnswersType pFAType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMeshingState(uint idBody, ref DSObjectTypes.DSMeshingState pMeshingState);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSuppressionState(uint idObject, ref sbyte pIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPartMeshingState(uint idBodyGroup, ref DSObjectTypes.DSMeshingState pMeshingState, sbyte bMigration);
    }
}
