namespace OblaLio
{
    /// <summary>
    /// An occurrence of an extension object: its master's rendering, placed by the occurrence transform.
    /// </summary>
    public interface IExtensionObjectOcc : IExtensionObject, IOccurrence<IExtensionObject>, ITransformOcc
    {
    }
}
