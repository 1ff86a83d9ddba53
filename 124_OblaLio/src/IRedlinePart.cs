namespace OblaLio
{
    /// <summary>
    /// The root part of a redline (markup) design; it holds the part being marked up as a component.
    /// </summary>
    public interface IRedlinePart : IPart, IHasMoniker<IRedlinePart>
    {
        new IMoniker<IRedlinePart> Moniker { get; }
        new IMoniker<IRedlinePart> GetTargetMoniker(IEvalContext sourceContext);
        new IRedlinePartDef Definition { get; }

        /// <summary>
        /// The occurrence of the part being marked up.
        /// </summary>
        IPartOcc BasePart { get; }
    }
}
