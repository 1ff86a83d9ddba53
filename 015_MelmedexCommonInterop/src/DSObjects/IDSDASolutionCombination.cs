/*
 * Declares a COM interface over a solution combination of load cases, read and written by index.
 * It covers counts, the environment, sequence step, coefficient, time or frequency range, phase
 * and mode for each index, plus user-defined load case text, script locations and script
 * timestamps. As with the other IUnknown-based interfaces, declaration order fixes the vtable
 * slots, and a failing HRESULT is raised as a COMException.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.idlDSLibrary;
using Melmedex.Common.Interop.WBAPIDataStructure;
using Microsoft.Win32;

namespace Melmedex.Common.Interop.DSObjects {
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("acdd2ca2-6a01-4c02-87ce-5b4eb461145c")]
  public interface IDSDASolutionCombination {
    int getNumLoadCases();

    /// <summary>
    /// Returns through UnmanagedType.Bool, a 4-byte BOOL, while bool parameters without MarshalAs,
    /// such as SaveTimeStamp below, cross as a 2-byte VARIANT_BOOL.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Bool)]
    bool getLoadCaseInUse([In] int index);

    int getEnvironmentId([In] int index);

    int getSequenceStep([In] int index);

    double getCoefficient([In] int index);

    int getNumActiveLoadCases();

    void setEnvironmentId([In] int index, [In] int newVal);

    void setSequenceStep([In] int index, [In] int newVal);

    double getTimeFreqStart([In] int index);

    double getTimeFreqEnd([In] int index);

    double getPhase([In] int index);

    int getMode([In] int index);

    int getEnvType([In] int index);

    double getStep([In] int index);

    /// <summary>
    /// The DSDAUserDefinedLoadCaseInfoType argument crosses as its underlying integer value, and
    /// the result comes back as a BSTR freed by the marshaler.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string getUserDefinedLoadCaseInfo(
      [In] int LoadcaseIndex,
      [In] DSDAUserDefinedLoadCaseInfoType type,
      [In] int index);

    void setUserDefinedLoadCaseInfo(
      [In] int LoadcaseIndex,
      [In] DSDAUserDefinedLoadCaseInfoType type,
      [In] int index,
      [In, MarshalAs(UnmanagedType.BStr)] string pVal);

    [return: MarshalAs(UnmanagedType.BStr)]
    string getScriptLocation();

    [return: MarshalAs(UnmanagedType.BStr)]
    string getEvaluateLocation();

    [return: MarshalAs(UnmanagedType.Bool)]
    bool getSolveScriptModified([In] bool SaveTimeStamp);

    [return: MarshalAs(UnmanagedType.Bool)]
    bool getEvalScriptModified([In] bool SaveTimeStamp);

    [return: MarshalAs(UnmanagedType.BStr)]
    string getSolveScriptTimeStamp();

    [return: MarshalAs(UnmanagedType.BStr)]
    string getEvalScriptTimeStamp();

    /// <summary>
    /// The In attribute on this ref parameter makes it in-only, so any change the callee makes to
    /// the string is not copied back.
    /// </summary>
    void setSolveScriptTimeStamp(
      [In, MarshalAs(UnmanagedType.BStr)] ref string SolveScriptTimeStamp);

    void setEvalScriptTimeStamp(
      [In, MarshalAs(UnmanagedType.BStr)] ref string EvalScriptTimeStamp);

    void UpdateFromXML();

    /// <summary>
    /// This index is a uint, unlike the int indexes of the other members, and the type must stay as
    /// declared to match the native signature.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Bool)]
    bool getUserCombTypes([In] uint LoadcaseIndex);

    [return: MarshalAs(UnmanagedType.Bool)]
    bool getDisplayDAData();

    [return: MarshalAs(UnmanagedType.Bool)]
    bool getSingleSet([In] int index);

    [return: MarshalAs(UnmanagedType.Bool)]
    bool getIsDAWithRandomVibrationCombination();

    /// <summary>
    /// The list is passed as a COM interface pointer, so the callee works on the caller's wrapper
    /// object.
    /// </summary>
    void getEnvironmentListForTopoOpt_Legacy(
      [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pEnvIdList);

    void getMinimumDefinedStateFromEnvironmentFeeders(ref eObjectState pState);
  }
}
