namespace OblaLio.Api.V23
{
    /// <summary>
    /// The master of a custom object parent; custom objects are created in a master.
    /// </summary>
    public interface ICustomObjectParentMaster : ICustomObjectParent
    {
    }
}
