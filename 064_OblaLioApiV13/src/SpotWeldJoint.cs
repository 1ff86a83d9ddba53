namespace OblaLio.Api.V13
{
    /// <summary>
    /// A spot weld joint of a part (ISpotWeldJoint.Master).
    /// </summary>
    public class SpotWeldJoint : DocObject
    {
        internal SpotWeldJoint(OblaLio.ISpotWeld subject)
            : base(subject)
        {
        }
    }
}
