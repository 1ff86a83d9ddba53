namespace OblaLio.Api.V13
{
    /// <summary>
    /// An align condition (IAlignCondition.Master).
    /// </summary>
    public class AlignCondition : GeometricCondition
    {
        internal AlignCondition(OblaLio.IMatingCondition subject)
            : base(subject)
        {
        }
    }
}
