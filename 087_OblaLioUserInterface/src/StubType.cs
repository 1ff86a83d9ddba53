namespace OblaLio.UserInterface
{
    /// <summary>
    /// The type the render items' shared static type holds before any display has been passed in:
    /// no display is of this type, so no display matches it until the first render item takes that
    /// display's own type.
    /// </summary>
    internal sealed class StubType
    {
        private StubType()
        {
        }
    }
}
