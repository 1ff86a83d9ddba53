namespace OblaLio.Api.V13
{
    /// <summary>
    /// A cylindrical bend (ICylindricalBend.Master).
    /// </summary>
    public class CylindricalBend : Bend
    {
        internal CylindricalBend(OblaLio.SheetMetal.ISheetMetalBase subject)
            : base(subject)
        {
        }
    }
}
