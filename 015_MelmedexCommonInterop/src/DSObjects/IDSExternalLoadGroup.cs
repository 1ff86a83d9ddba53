/*
 * Controls a native external load group: checking whether a load type is allowed, suppression as
 * an sbyte flag, source transfer and result file paths as BSTRs, and three update hooks that take
 * no arguments.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;

    [ComImport, Guid("140c0619-a1ac-495c-9ecc-e33d4accd665"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSExternalLoadGroup
    {
        void IsExternalLoadTypeAllowed(DSObjectTypes.DSExternalLoadType eExternalLoadType, ref bool pvbAllow);
        void setSuppressedState(sbyte bIsSuppressed);
        void isSuppressed(ref sbyte pbIsSuppressed);
        void getSourceTransferFile([MarshalAs(UnmanagedType.BStr)] ref string pVal);
        void setSourceTransferFile([MarshalAs(UnmanagedType.BStr)] string newVal);
        void getSourceResultFile([MarshalAs(UnmanagedType.BStr)] ref string pVal);
        void setSourceResultFile([MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// The group to copy from is named by its unsigned id, not by an interface pointer.
        /// </summary>
        void copyMembers(uint idExternalLoadGroup);
        void UpdateOnLoadStepChange();
        void UpdateOnSolveChange();
        void UpdateAfterResumeDatabase();
    }
}
