namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tool for putting a thread on cylindrical faces: it works as the thread tool does, and the
    /// thread is cut from the body where the thread display takes booleans.
    /// </summary>
    internal class CutThreadTool : NominalThreadTool
    {
        public CutThreadTool(IInteractionWindow window) : base(window)
        {
        }
    }
}
