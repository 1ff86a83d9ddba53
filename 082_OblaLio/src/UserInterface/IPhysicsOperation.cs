namespace OblaLio.UserInterface
{
    /// <summary>
    /// The operation a physics tool runs (such as a shared topology review); the window holds the active one.
    /// </summary>
    public interface IPhysicsOperation
    {
    }
}
