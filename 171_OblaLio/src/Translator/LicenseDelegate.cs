/*
 * Declares a delegate type that takes a FileTypes value and returns a bool.
 */
using OblaLio.TranslatorUtilities;

namespace OblaLio.Translator
{
    public delegate bool LicenseDelegate(FileTypes FileType);
}
