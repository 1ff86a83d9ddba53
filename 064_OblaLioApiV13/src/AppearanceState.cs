namespace OblaLio.Api.V13
{
    /// <summary>
    /// A named appearance state of a part (IAppearanceState.Master).
    /// </summary>
    public class AppearanceState : DocObject
    {
        internal AppearanceState(OblaLio.INamedView subject)
            : base(subject)
        {
        }
    }
}
