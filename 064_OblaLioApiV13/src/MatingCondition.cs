namespace OblaLio.Api.V13
{
    /// <summary>
    /// An assembly condition between two objects (IMatingCondition.Master).
    /// </summary>
    public class MatingCondition : DocObject
    {
        internal MatingCondition(OblaLio.IMatingCondition subject)
            : base(subject)
        {
        }
    }
}
