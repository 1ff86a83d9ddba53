using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A number entered in a tool's options together with a check box (or radio button) that says whether the
    /// number applies.
    /// </summary>
    public interface IInputOptionWithCheck : INumericInputOption
    {
        bool Checked { get; set; }

        event EventHandler CheckedChanged;
    }
}
