namespace OblaLio.Api.V23
{
    /// <summary>
    /// The master of an image parent.
    /// </summary>
    public interface IImageParentMaster : IImageParent
    {
    }
}
