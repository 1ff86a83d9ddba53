/*
 * Seven ansBMAuxDataType values numbered 0 to 6; eBMAuxDataUndefined is the default 0.
 */
namespace Melmedex.Common.Interop.ansBMTypes
{
  public enum ansBMAuxDataType
  {
    eBMAuxDataUndefined,
    eBMAuxDataB2B,
    eBMAuxDataArea,
    eBMAuxDataSlopeCur,
    eBMAuxDataLeanAngle,
    eBMAuxDataMeridionalCurvature,
    eBMAuxCADImportB2B,
  }
}
