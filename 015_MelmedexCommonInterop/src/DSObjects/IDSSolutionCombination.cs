/*
 * Gives managed code index-based access to a native solution combination. It covers the base load
 * cases, with their in-use flag, environment id, time, phase angle and name, and the load
 * combinations, with their name, type and coefficients. Getters return values directly: the native
 * out-retval parameter becomes the return value, and a failing HRESULT throws.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("83313a03-8d67-448c-8ae3-3e293852cc5f")]
    public interface IDSSolutionCombination
    {
        int getNumLoadCases();
        bool getLoadCaseInUse([In] int index);
        void setLoadCaseInUse([In] int index, [In] bool val);
        int getEnvironmentId([In] int index);
        /// <summary>
        /// VariantBool marshals the flag as a two-byte VARIANT_BOOL, in which true is -1.
        /// </summary>
        bool isAbleToSolve([In, MarshalAs(UnmanagedType.VariantBool)] bool bReturnFalseIfObsoleteEnvs);
        int getNumActiveLoadCases();
        void setEnvironmentId([In] int index, [In] int newVal);
        bool shouldSolve();
        double getTime([In] int index);
        void setTime([In] int index, [In] double val);
        int getNumLoadCombos();
        double getPhaseAngle([In] int index);
        void setPhaseAngle([In] int index, [In] double val);
        [return: MarshalAs(UnmanagedType.BStr)]
        string getLoadCaseName([In] int index);
        void setLoadCaseName([In] int index, [In, MarshalAs(UnmanagedType.BStr)] string ps);
        [return: MarshalAs(UnmanagedType.BStr)]
        string getComboName([In] int index);
        void setComboName([In] int index, [In, MarshalAs(UnmanagedType.BStr)] string ps);
        Melmedex.Common.Interop.DSObjectTypes.DSSolutionCombinationType getComboType([In] int index);
        void setComboType([In] int index, [In] Melmedex.Common.Interop.DSObjectTypes.DSSolutionCombinationType newVal);
        /// <summary>
        /// Both indices are 32-bit ints in the order LCindex, BLCindex. setCoefficient uses the
        /// same order and adds the value last.
        /// </summary>
        double getCoefficient([In] int LCindex, [In] int BLCindex);
        void setCoefficient([In] int LCindex, [In] int BLCindex, [In] double val);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSLoadCombination getLoadCombination([In] int LCindex);
        bool isEnvironmentSupported([In, MarshalAs(UnmanagedType.U4)] uint idEnv);
        bool IsResultValid([In] Melmedex.Common.Interop.DSObjectTypes.DSResultType resType);
        void addBaseLoadCase();
        void addLoadCombination();
        void deleteBaseLoadCase([In] int index);
        void deleteLoadCombination([In] int index);
        void startBatchDataModification();
        void stopBatchDataModification();
        /// <summary>
        /// The state is passed by ref, so the caller's initial value is sent in as well as read
        /// back.
        /// </summary>
        void getMinimumDefinedStateFromEnvironmentFeeders(ref Melmedex.Common.Interop.DSObjectTypes.eObjectState pState);
    }
}
