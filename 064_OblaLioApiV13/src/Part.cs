namespace OblaLio.Api.V13
{
    /// <summary>
    /// A part of a document (IPart.Master): the design's root part or a component's template.
    /// </summary>
    public class Part : DocObject
    {
        internal Part(OblaLio.IPart subject)
            : base(subject)
        {
        }
    }
}
