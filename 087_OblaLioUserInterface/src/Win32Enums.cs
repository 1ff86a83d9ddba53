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
        Created,
        Destroyed
    }
}
