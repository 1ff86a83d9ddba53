/*
 * Imports a dual COM interface that lets a UI query and drive the solver's configuration state.
 * The Get methods take no arguments and return status flags or gizmo values. The Do methods
 * trigger actions and return nothing, so any failure surfaces only as a COM error converted to an
 * exception. Each member has a DispId, so it can be called early-bound through the vtable or
 * late-bound by number.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    [Guid("b1a25c53-cb10-44dc-bf09-54caf2d42e23")]
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IMBDUI
    {
        #region Instance Methods

        /// <summary>
        /// The bool return follows default COM interop marshaling as VARIANT_BOOL.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetIsConfigured();
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetIsAssembled();
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetCanConfigure();
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetCanAssemble();
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetCanSetConfiguration();
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetCanRevertConfiguration();
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetCanEditGizmo();
        /// <summary>
        /// The degree-of-freedom count is returned as an int, and its value is paired with the
        /// double from GetGizmoDOFValue.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetGizmoDOF();
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetGizmoDOFValue();
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoConfigure();
        /// <summary>
        /// bCheckOnly is a plain int, not a bool, so it is passed as 0 or nonzero without any
        /// conversion.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoAssemble([InAttribute()] int bCheckOnly);
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoSet();
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoRevert();
        /// <summary>
        /// jointID is a signed int, whereas the spring-damper ids elsewhere are uint, so ids above
        /// int.MaxValue cannot be passed here.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoJointlessConfigure([InAttribute()] int jointID);

        #endregion
    }
}
