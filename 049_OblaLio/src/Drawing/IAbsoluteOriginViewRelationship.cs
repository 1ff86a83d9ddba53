namespace OblaLio.Drawing
{
    /// <summary>
    /// An origin relationship that places a view's model origin at a fixed model point, whatever
    /// the view's parent.
    /// </summary>
    public interface IAbsoluteOriginViewRelationship : IOriginViewRelationship
    {
    }
}
