namespace OblaLio.UserInterface
{
    /// <summary>
    /// The UI object the interference tool's problem areas (the overlap volumes) hang under. It
    /// holds and shows them as the root of every fix tool does; each volume draws itself.
    /// </summary>
    internal class RootInterferenceProblemArea : RootProblemArea
    {
        public RootInterferenceProblemArea(IInteractionWindow window)
            : base(window)
        {
        }
    }
}
