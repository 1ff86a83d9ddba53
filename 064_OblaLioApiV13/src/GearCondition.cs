namespace OblaLio.Api.V13
{
    /// <summary>
    /// A gear condition (IGearCondition.Master).
    /// </summary>
    public class GearCondition : GeometricCondition
    {
        internal GearCondition(OblaLio.IMatingCondition subject)
            : base(subject)
        {
        }
    }
}
