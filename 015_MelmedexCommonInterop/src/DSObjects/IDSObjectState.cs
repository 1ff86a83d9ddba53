/*
 * Declares a COM interface for querying an object's suppression, visibility, license, validation,
 * solution and solving states, each returned through ref parameters. Flags are one-byte sbyte
 * values and states use DSObjectTypes enums. Declaration order must match the native vtable.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport()]
    [Guid("5f3d37d0-aa93-4522-8741-52fdeb27652c")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSObjectState
    {
        /// <summary>
        /// The caller supplies the error collection, and the method reports into it instead of
        /// returning a result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void checkInputs([MarshalAs(UnmanagedType.Interface)] IDSErrorCollection pError);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isHidden(ref sbyte pFlag);

        /// <summary>
        /// One call returns two outputs: the state and an error code of type FAERRORCODE.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLicenseState(ref DSObjectTypes.eObjectState pState, ref DSObjectTypes.FAERRORCODE error);

        /// <summary>
        /// The memento read here has the interface type that setMemento accepts, so a value read
        /// earlier can be passed back to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMemento([MarshalAs(UnmanagedType.Interface)] ref DSObjects.IDSObjectMemento pMemento);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMemento([MarshalAs(UnmanagedType.Interface)] DSObjects.IDSObjectMemento pMemento);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPrimarySuppressionState(ref sbyte pIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getValidationState(ref DSObjectTypes.eObjectState pState);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSolutionState(ref DSObjectTypes.eObjectState pState);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSolvingState(ref DSObjectTypes.eObjectState pState);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setPrimarySuppressionState(sbyte bIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void notifyDetailedErrorMessageStandard(uint id, [MarshalAs(UnmanagedType.BStr)] string wsErrorMsg, ref sbyte result);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void notifyDetailedErrorCodeStandard(uint id, [MarshalAs(UnmanagedType.BStr)] string wsErrorCode, ref sbyte result);
    }
}
