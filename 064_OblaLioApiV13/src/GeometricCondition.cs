namespace OblaLio.Api.V13
{
    /// <summary>
    /// A mating condition between two geometries (IGeometricCondition.Master).
    /// </summary>
    public class GeometricCondition : MatingCondition
    {
        internal GeometricCondition(OblaLio.IMatingCondition subject)
            : base(subject)
        {
        }
    }
}
