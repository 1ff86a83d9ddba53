namespace OblaLio.Api.V13
{
    /// <summary>
    /// An anchor condition (IAnchorCondition.Master).
    /// </summary>
    public class AnchorCondition : MatingCondition
    {
        internal AnchorCondition(OblaLio.IMatingCondition subject)
            : base(subject)
        {
        }
    }
}
