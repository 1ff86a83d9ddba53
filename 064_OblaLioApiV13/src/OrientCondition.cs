namespace OblaLio.Api.V13
{
    /// <summary>
    /// An orient condition (IOrientCondition.Master).
    /// </summary>
    public class OrientCondition : GeometricCondition
    {
        internal OrientCondition(OblaLio.IMatingCondition subject)
            : base(subject)
        {
        }
    }
}
