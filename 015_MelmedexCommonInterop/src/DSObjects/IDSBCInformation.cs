/*
 * Declares an imported COM interface whose methods exchange late-bound IDispatch objects with
 * native code. Collections therefore arrive as plain objects that the caller must cast or use
 * dynamically. Most results are out parameters written only by the callee. getElementValues
 * instead takes ppDblColl by ref, so a value is sent in and may be replaced. Every method returns
 * void, so a failing call surfaces as an exception.
 */
using Ans.ComponentSystem.Interop;
using System;
using System.Runtime.InteropServices;

#nullable disable
namespace Melmedex.Common.Interop.DSObjects
{
  [Guid("4db1b6aa-875f-4071-8b9e-45af60fe06de")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComImport]
  public interface IDSBCInformation
  {
    void getInputs(
      [MarshalAs(UnmanagedType.IDispatch)] out object ppLVColl,
      [MarshalAs(UnmanagedType.IDispatch)] out object ppCaptionColl,
      [MarshalAs(UnmanagedType.IDispatch)] out object ppAnsBCLVTypeColl);

    void getAnsBC([MarshalAs(UnmanagedType.IDispatch)] out object ppIAnsBC);

    void notifyLoadVariationChange();

    void shouldShowTimeData(out bool vbShouldShow, out bool vbCanEditData);

    void getInputObjects([MarshalAs(UnmanagedType.IDispatch)] out object ppLVColl);

    void getLocationValues(
      [In] [MarshalAs(UnmanagedType.IDispatch)] object pAnsXYZColl,
      [MarshalAs(UnmanagedType.IDispatch)] out object ppDblColl);

    void getCoordinateSysID([In] int csType, out uint idCSys);

    void getElementValues(
      [MarshalAs(UnmanagedType.IDispatch)] object pElementAnsUINTColl,
      [MarshalAs(UnmanagedType.IDispatch)] object pFaceAnsUINTColl,
      [MarshalAs(UnmanagedType.IDispatch)] ref object ppDblColl);

    void getNodeValues(
      [In] [MarshalAs(UnmanagedType.IDispatch)] object pNodeAnsUINTColl,
      [MarshalAs(UnmanagedType.IDispatch)] out object ppDblColl);
  }
}
