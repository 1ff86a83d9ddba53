namespace OblaLio.Api.V17
{
    /// <summary>
    /// A face of a body, as the V17 scripting's commands take and return it.
    /// </summary>
    public interface IDesignFace : IDocObject
    {
    }
}
