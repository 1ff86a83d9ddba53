namespace OblaLio.Api.V13
{
    /// <summary>
    /// A rigid condition (IRigidCondition.Master).
    /// </summary>
    public class RigidCondition : MatingCondition
    {
        internal RigidCondition(OblaLio.IMatingCondition subject)
            : base(subject)
        {
        }
    }
}
