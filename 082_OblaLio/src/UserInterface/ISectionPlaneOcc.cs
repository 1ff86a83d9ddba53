namespace OblaLio.UserInterface
{
    /// <summary>
    /// A section plane as it occurs through an instance: its plane is the master's, placed by the
    /// instance's transform.
    /// </summary>
    public interface ISectionPlaneOcc : ISectionPlane, IOccurrence<ISectionPlane>
    {
    }
}
