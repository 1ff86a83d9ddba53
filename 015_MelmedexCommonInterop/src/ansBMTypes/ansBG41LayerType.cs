/*
 * Seven layer kinds numbered 0 to 6; BM_UndefinedLayer is the default 0.
 */
namespace Melmedex.Common.Interop.ansBMTypes
{
  public enum ansBG41LayerType
  {
    BM_UndefinedLayer,
    BM_FixedSpanLayer,
    BM_HubGapLayer,
    BM_ShrGapLayer,
    BM_DataLayer,
    BM_HubOffLayer,
    BM_ShrOffLayer,
  }
}
