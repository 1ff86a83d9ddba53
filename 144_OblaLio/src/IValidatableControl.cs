/*
 * Control that can refresh its text and validate itself, returning a bool.
 */
namespace OblaLio
{
    internal interface IValidatableControl
    {
        void RefreshText();

        bool Validate();
    }
}
