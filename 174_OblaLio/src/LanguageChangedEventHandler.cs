/*
 * Declares a parameterless void delegate type for language-change handlers.
 */
namespace OblaLio
{
    public delegate void LanguageChangedEventHandler();
}
