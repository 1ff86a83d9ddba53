using OblaLio.Geometry;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// The path of a bead on a sheet face and the way it is pressed out.
    /// </summary>
    public class BeadCurve
    {
        public BeadDirection Direction { get; set; }

        public ITrimmedCurve Path { get; set; }
    }
}
