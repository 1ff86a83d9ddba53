/*
 * The sheet metal properties a part carries: bend table, thickness, K factor and inner radius.
 */
namespace OblaLio
{
    public enum SheetMetalPropertyType
    {
        BendTable,
        Thickness,
        KFactor,
        InnerRadius
    }
}
