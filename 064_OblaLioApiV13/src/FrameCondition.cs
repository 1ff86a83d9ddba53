namespace OblaLio.Api.V13
{
    /// <summary>
    /// A frame condition (IFrameCondition.Master).
    /// </summary>
    public class FrameCondition : MatingCondition
    {
        internal FrameCondition(OblaLio.IMatingCondition subject)
            : base(subject)
        {
        }
    }
}
