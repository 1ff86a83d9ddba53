namespace OblaLio.Api.V13
{
    /// <summary>
    /// A tangent condition (ITangentCondition.Master).
    /// </summary>
    public class TangentCondition : GeometricCondition
    {
        internal TangentCondition(OblaLio.IMatingCondition subject)
            : base(subject)
        {
        }
    }
}
