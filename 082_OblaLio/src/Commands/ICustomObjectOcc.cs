namespace OblaLio
{
    /// <summary>
    /// An occurrence of an add-in's custom object in a component: it draws its master's rendering,
    /// placed by the occurrence's transform from the master, and shown or hidden as an occurrence.
    /// </summary>
    public interface ICustomObjectOcc : ICustomObject, IOccurrence<ICustomObject>, IHasVisibility
    {
    }
}
