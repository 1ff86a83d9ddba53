/*
 * Two selection roles; Primary, at 0, is the default value.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Selection
{
    public enum SelectionType
    {
        Primary,
        Secondary
    }
}
