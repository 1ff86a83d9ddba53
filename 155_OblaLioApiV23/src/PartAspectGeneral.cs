namespace OblaLio.Api.V23
{
    /// <summary>
    /// Represents an aspect of a part occurrence from the API document.
    /// </summary>
    public abstract class PartAspectGeneral : Aspect<IPart>
    {
        internal PartAspectGeneral(OblaLio.IPart subject)
            : base(subject)
        {
        }
    }
}
