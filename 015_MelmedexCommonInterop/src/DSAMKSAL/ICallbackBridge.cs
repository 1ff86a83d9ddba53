/*
 * Declares callbacks that native code makes into its host: license checkin and checkout by
 * capability number, message logging, progress reporting, and exchange of integer-keyed solver
 * data and command strings. Several methods return their results through ref parameters rather
 * than return values, so the implementation writes straight into the caller's variable.
 */
using Melmedex.Common.Interop.AnsSharedArrays;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport]
    [Guid("cc814f70-96c7-4d7b-a826-37a49efdc310")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICallbackBridge
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CheckinLicense(uint capability);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CheckoutLicense(uint capability);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void LogMessage([MarshalAs(UnmanagedType.Interface)] IAMKMessage messageInfo);

        /// <summary>
        /// commands is a ref BSTR, so the current string is passed in and the caller's variable is
        /// replaced by whatever string the implementation leaves there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetACTCommands([MarshalAs(UnmanagedType.BStr)] string location, uint environmentDSId, [MarshalAs(UnmanagedType.BStr)] ref string commands);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Progress(int overallPercent, int subPercent, int messageIdentifier, ref int progressReturn);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearACTSolverData();

        /// <summary>
        /// The default of 0 for value2 applies only to C# callers at compile time. Native callers
        /// always pass all three integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetACTSolverData(int ACTSolverDataType, int value1, int value2 = 0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetACTSolverData(int ACTSolverDataType, ref int _value);

        /// <summary>
        /// The result arrives through the ref bool. The method itself returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsACTActive(ref bool pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPythonCodeCommands([MarshalAs(UnmanagedType.BStr)] string snippetContent, uint snippetId, [MarshalAs(UnmanagedType.BStr)] ref string commands);
    }
}
