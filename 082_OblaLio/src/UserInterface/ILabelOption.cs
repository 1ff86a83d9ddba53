namespace OblaLio.UserInterface
{
    /// <summary>
    /// A text shown in a tool's options (also a spacer, with no text); the value is the text.
    /// </summary>
    public interface ILabelOption : IValueOption<string>
    {
    }
}
