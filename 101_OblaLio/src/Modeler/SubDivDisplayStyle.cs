/*
 * Display styles; Both (3) equals LimitSurface (1) plus CageBody (2), most other names are
 * aliases, and Facets is 4.
 */
namespace OblaLio.Modeler
{
    public enum SubDivDisplayStyle : int
    {
        Undefined = 0,

        LimitSurface = 1,
        CageBody = 2,
        Both = 3,
        ControlCageAndLimitSurface = Both,
        ControlCage = CageBody,
        Cage = CageBody,
        Limit = LimitSurface,
        Surface = LimitSurface,
        Facets = 4,
    }
}
