namespace OblaLio.UserInterface
{
    public enum HitTestConnectTextCode
    {
        Undefined = 0,
        Frame,
        Position
    }

    internal enum HandleState
    {
        Undefined = 0,
        // No handle yet: the state before the first creation.
        NotCreated = Undefined,
        Created,
        Destroyed
    }
}
