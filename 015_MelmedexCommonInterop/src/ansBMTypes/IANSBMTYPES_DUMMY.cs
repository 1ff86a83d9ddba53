/*
 * Declares a COM interface, identified by its IID and laid out as a bare IUnknown vtable, with one
 * method that takes a parameter of each of 29 distinct types, drawn from this namespace and from
 * melvirenBMTypes. The method returns nothing. Its signature places all of these types in one
 * COM-visible declaration. Not every enum in this namespace appears there;
 * ansBMBlendBladeLinkageType, for example, does not.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ansBMTypes
{
  /// <summary>
  /// The Guid is the IID used in QueryInterface. InterfaceIsIUnknown gives no IDispatch, so Dummy1
  /// can only be called early-bound, through the fourth vtable slot after QueryInterface, AddRef
  /// and Release.
  /// </summary>
  [Guid("B23C9017-F84E-4921-9CD1-0F736D461A86")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IANSBMTYPES_DUMMY
  {
    /// <summary>
    /// InternalCall leaves the body to the runtime's COM stub. Parameter order and types fix the
    /// native layout, so reordering or retyping any of the 29 breaks the call. Enum arguments pass
    /// as their underlying integers, and a failing HRESULT is thrown as an exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Dummy1(global::Melmedex.Common.Interop.melvirenBMTypes.melvirenBMLengthUnit eAnsBMLengthUnit, ansBMCurveType eAnsBMCurveType, global::Melmedex.Common.Interop.melvirenBMTypes.melvirenBMPointType eAnsBMPointType, ansBG41LayerType eAnsBG41LayerType, global::Melmedex.Common.Interop.melvirenBMTypes.idlBGGraphPnt sIdlBGGraphPnt, global::Melmedex.Common.Interop.melvirenBMTypes.idlBGMerPnt sIdlBGMerPnt, global::Melmedex.Common.Interop.melvirenBMTypes.idlBGMLDat sIdlBGMLDat, global::Melmedex.Common.Interop.melvirenBMTypes.idlBMPoint sIdlBMPoint, global::Melmedex.Common.Interop.melvirenBMTypes.melvirenBMLeTeType eAnsBMLeTeType, ansBMDistType eAnsBMDistType, global::Melmedex.Common.Interop.melvirenBMTypes.melvirenBMFilingType eAnsBMFilingType, global::Melmedex.Common.Interop.melvirenBMTypes.melvirenBMFeatureType eAnsBMFeatureType, global::Melmedex.Common.Interop.melvirenBMTypes.branoTortateType eBranoTortateType, global::Melmedex.Common.Interop.melvirenBMTypes.melvirenBMEventHandlerType eAnsBMEventHandlerType, global::Melmedex.Common.Interop.melvirenBMTypes.melvirenBMLayerDefType eAnsBMLayerDefType, global::Melmedex.Common.Interop.melvirenBMTypes.melvirenBMGraphState eAnsBMGraphState, global::Melmedex.Common.Interop.melvirenBMTypes.melvirenBMGraphType eAnsBMGraphType, global::Melmedex.Common.Interop.melvirenBMTypes.melvirenBMHorzDimType eAnsBMHorzDimType, ansBMBladeType eAnsBMBladeType, global::Melmedex.Common.Interop.melvirenBMTypes.melvirenBMFeatureItemType _BIDL_NAME_0000, global::Melmedex.Common.Interop.melvirenBMTypes.melvirenBMManagerType _BIDL_NAME_0001, global::Melmedex.Common.Interop.melvirenBMTypes.melvirenBMFClientMode _BIDL_NAME_0002, ansBMAuxDataType _BIDL_NAME_0003, global::Melmedex.Common.Interop.melvirenBMTypes.melvirenBMSectionReferenceLoc _BIDL_NAME_0004, global::Melmedex.Common.Interop.melvirenBMTypes.melvirenBMSectionDataType _BIDL_NAME_0005, ansBMBladeOptionType _BIDL_NAME_0006, ansBMBladeSurfContructionType _BIDL_NAME_0007, ansBMBladeSpanDistType _BIDL_NAME_0008, global::Melmedex.Common.Interop.melvirenBMTypes.melvirenBMVisualGeo3dMode _BIDL_NAME_0009);
  }
}
