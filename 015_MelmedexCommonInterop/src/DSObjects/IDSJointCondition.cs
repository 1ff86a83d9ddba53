/*
 * Declares the managed view of a native COM joint condition, giving access to its joint selection,
 * type, DOF, magnitude, suppression and table-fitting settings. As with other imported IUnknown
 * interfaces, methods map to vtable slots in declaration order and failing HRESULTs become
 * exceptions.
 */
using Melmedex.Common.Interop.AnsSharedArrays;
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("e04673c1-8ec9-4301-b4de-c8a9eb7f6ea3")]
    public interface IDSJointCondition
    {
        /// <summary>
        /// The IDispatch result arrives as a late-bound COM object held in an Object.
        /// </summary>
        void getAnsBC([MarshalAs(UnmanagedType.IDispatch)] 
            ref Object pAnsBC);
        void getJointSelection(ref UInt32 pId);
        void getJointConditionType(ref Int32 pType);
        void getJointConditionDOF(ref DSKinematicDOF pDOF);
        void isSuppressed(ref sbyte pFlag);
        void setSuppressedState(sbyte bIsSuppressed);
        void getMagnitude(ref Double pVal);
        void setTableFittingMethod(
            [System.Runtime.InteropServices.In] DSTableFittingMethod newVal);
        void getTableFittingMethod(
            out DSTableFittingMethod newVal);
        void setTableFFTCutoff(
            [System.Runtime.InteropServices.In] double newVal);
        void getTableFFTCutoff(out double newVal);
        void getAllowLoadDataSendByConstant(ref Boolean pVal);
        void updateAnsBCForConstantLoad();
        /// <summary>
        /// All three are out, so nothing needs initializing; x and y come back as separate
        /// shared-array objects.
        /// </summary>
        void getTableFittingData(
            [MarshalAs(UnmanagedType.Interface)] out ISharedDoubleArray ppXData,
            [MarshalAs(UnmanagedType.Interface)] out ISharedDoubleArray ppYData,
             out Boolean pCheck);
        /// <summary>
        /// Only this method returns a value directly; the runtime maps the bool to the native
        /// out-value parameter.
        /// </summary>
        bool doesItRequireTableFitting();
    }
} 
