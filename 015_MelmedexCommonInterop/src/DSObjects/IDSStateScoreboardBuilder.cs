/*
 * Pushes per-object state into native code, keyed by the same uint object and body ids that
 * IDSStateScoreboard reads. Its put methods match that interface's getters by name, except
 * getState, getSuppressionState and getPartMeshingState, which have no counterpart here. Every
 * state value is passed by value, not by ref. UpgradeStateScoreboard takes no argument, and
 * UpdateMeshingStateByBody takes only a model id. Method order defines the IUnknown-based vtable.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [Guid("c738b351-3c09-476f-a70c-531f9d9af715")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSStateScoreboardBuilder
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void putErrors(uint idObject, [MarshalAs(UnmanagedType.Interface)] IDSErrorCollection pErrors);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void putLicensingState(uint idObject, DSObjectTypes.eObjectState pState);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void putValidationState(uint idObject, DSObjectTypes.eObjectState pState);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void putSolutionState(uint idObject, DSObjectTypes.eObjectState pState);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void putSolvingState(uint idObject, DSObjectTypes.eObjectState pState);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void putFAType(uint idObject, DSObjectTypes.DSFindAnswersType pFAType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void putMeshingState(uint idBody, DSObjectTypes.DSMeshingState eMeshingState);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpgradeStateScoreboard();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateMeshingStateByBody(uint idModel);
    }
}
