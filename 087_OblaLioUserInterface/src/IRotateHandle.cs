namespace OblaLio.UserInterface
{
    /// <summary>
    /// Marks a handle that rotates what it moves, so that a camera moved through it keeps its
    /// distance to what it looks at.
    /// </summary>
    public interface IRotateHandle
    {
    }
}
