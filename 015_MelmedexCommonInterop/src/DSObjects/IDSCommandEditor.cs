/*
 * Declares a COM interface for a command editor object that holds text input, parameter values and
 * solver-related settings. Strings cross as BSTRs: getters fill a ref string, and setters pass one
 * by value. Suppression uses an sbyte flag while the other switches use bool, counters pass as
 * int, and the matched-parameter list is filled into a caller-supplied IDSListWrapper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.idlDSLibrary;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [Guid("d388ae2e-7b69-4166-8bff-470e737d466b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSCommandEditor
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSuppressedState(sbyte bIsSuppressed);

        /// <summary>
        /// The getter fills a ref string, so the caller's variable is replaced by the BSTR the
        /// native side returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getInput([MarshalAs(UnmanagedType.BStr)] ref string bsInput);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMatchedParameterList([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pMatchedParameterList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSolvedParameterValue([MarshalAs(UnmanagedType.BStr)] string bsParamName, double dParamValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getOutputSearchPrefix([MarshalAs(UnmanagedType.BStr)] ref string pVal);

        /// <summary>
        /// Both array getters take a single ref double or ref int, so the native side receives a
        /// pointer to that one caller variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getInputArgumentValueArray(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getInputArgumentExistsArray(ref int pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCESequenceNumber(ref int lVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setInput([MarshalAs(UnmanagedType.BStr)] string bsInput);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSolverTargetType(ref Melmedex.Common.Interop.DSObjectTypes.DSCommandEditorTarget pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSolverTargetType(Melmedex.Common.Interop.DSObjectTypes.DSCommandEditorTarget newVal);

        /// <summary>
        /// The In attribute marks the BSTR as input only, so nothing is copied back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setName([In] [MarshalAs(UnmanagedType.BStr)] string s);

        /// <summary>
        /// These bool parameters use the default COM bool marshalling, which is wider than the
        /// one-byte sbyte flags used by isSuppressed, so keep each declared type unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPostInvalidateSolution(ref bool pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setPostInvalidateSolution(bool newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSequenceSelectionMode(ref int lVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSequenceSelectionMode(int lVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getIssueSolveCommand(ref bool pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setIssueSolveCommand(bool newVal);
    }
}
