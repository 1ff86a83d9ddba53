/*
 * Lettering kind, cutout or engraved; ISheetMetalAspect.TryApplyNote takes one.
 */
namespace OblaLio.Api.V19
{
    public enum Lettering
    {
        Cutout,
        Engraved
    }
}
