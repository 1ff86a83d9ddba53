using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace l
{
    /// <summary>
    /// The module's start-up helper: its one word is the handle of the message string that Module1's
    /// SetLoadErrorMessage/GetLoadErrorMessage keep for a failed load (read through oq*).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct LanguageSupport
    {
    }
}
