namespace OblaLio.Api.V13
{
    /// <summary>
    /// A beam of a part (IBeam.Master).
    /// </summary>
    public class Beam : DocObject
    {
        internal Beam(OblaLio.IBeam subject)
            : base(subject)
        {
        }
    }
}
