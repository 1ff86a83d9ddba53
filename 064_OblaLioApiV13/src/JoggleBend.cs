namespace OblaLio.Api.V13
{
    /// <summary>
    /// A joggle (IJoggleBend.Master).
    /// </summary>
    public class JoggleBend : Bend
    {
        internal JoggleBend(OblaLio.SheetMetal.ISheetMetalJoggle subject)
            : base(subject)
        {
        }
    }
}
