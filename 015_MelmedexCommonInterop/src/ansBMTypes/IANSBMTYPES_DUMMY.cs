using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ansBMTypes
{
  /// <summary>
  /// Declared as IUnknown-based so the enum and struct parameter types below are kept in the type
  /// library; the parameter order must match the native declaration.
  /// </summary>
  [Guid("B23C9017-F84E-4921-9CD1-0F736D461A86")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IANSBMTYPES_DUMMY
  {
    /// <summary>
    /// Every shared type appears once here; the parameter names follow the type library's generated
    /// names and are kept as they stand.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Dummy1(ansBMLengthUnit eAnsBMLengthUnit, ansBMCurveType eAnsBMCurveType, ansBMPointType eAnsBMPointType, ansBG41LayerType eAnsBG41LayerType, idlBGGraphPnt sIdlBGGraphPnt, idlBGMerPnt sIdlBGMerPnt, idlBGMLDat sIdlBGMLDat, idlBMPoint sIdlBMPoint, ansBMLeTeType eAnsBMLeTeType, ansBMDistType eAnsBMDistType, ansBMFilingType eAnsBMFilingType, ansBMFeatureType eAnsBMFeatureType, branoTortateType eBranoTortateType, ansBMEventHandlerType eAnsBMEventHandlerType, ansBMLayerDefType eAnsBMLayerDefType, ansBMGraphState eAnsBMGraphState, ansBMGraphType eAnsBMGraphType, ansBMHorzDimType eAnsBMHorzDimType, ansBMBladeType eAnsBMBladeType, ansBMFeatureItemType _BIDL_NAME_0000, ansBMManagerType _BIDL_NAME_0001, ansBMFClientMode _BIDL_NAME_0002, ansBMAuxDataType _BIDL_NAME_0003, ansBMSectionReferenceLoc _BIDL_NAME_0004, ansBMSectionDataType _BIDL_NAME_0005, ansBMBladeOptionType _BIDL_NAME_0006, ansBMBladeSurfContructionType _BIDL_NAME_0007, ansBMBladeSpanDistType _BIDL_NAME_0008, ansBMVisualGeo3dMode _BIDL_NAME_0009);
  }
}
