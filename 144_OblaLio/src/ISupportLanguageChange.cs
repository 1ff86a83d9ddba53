/*
 * Hook that lets an object update itself for a language change.
 */
namespace OblaLio
{
    internal interface ISupportLanguageChange
    {
        void UpdateLanguage();
    }
}
