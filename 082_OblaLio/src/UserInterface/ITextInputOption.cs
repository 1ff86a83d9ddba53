/*
 * String value option with a settable width and a SetValue method.
 */
namespace OblaLio.UserInterface
{
    public interface ITextInputOption : IValueOption<string>
    {
        int Width { get; set; }
        void SetValue(string value);
    }
}
