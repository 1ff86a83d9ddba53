/*
 * Two choices for hidden components; Include is the zero default value.
 */
namespace OblaLio
{
    public enum HiddenComponents
    {
        Include,
        DoNotInclude
    }
}
