/*
 * Letter case styles for strings; each Case-suffixed name aliases the plain value.
 */
namespace OblaLio.Annotations
{
    public enum StringFormatStyle
    {
        None,
        Upper,
        Lower,
        First,
        Title,
        UpperCase = Upper,
        LowerCase = Lower,
        FirstCase = First,
        TitleCase = Title,
    }
}
