/*
 * Unwraps the API component, resolves its master occurrence and reads or writes IsApiSticky on
 * that master's definition, which must be a ComponentDef or the cast throws.
 */
namespace OblaLio.Api.V23.Unsupported
{
    internal class UnsupportedComponentMethodsStatic : RemoteStatic
    {
        public void SetComponentSticky(IComponent comp, bool isLocked)
        {
            ((ComponentDef)Occurrence.GetMaster<OblaLio.IComponent>(ComponentGeneral.Unwrap(nameof(comp), comp)).Definition).IsApiSticky = isLocked;
        }

        public bool IsComponentSticky(IComponent comp)
        {
            return ((ComponentDef) Occurrence.GetMaster<OblaLio.IComponent>(ComponentGeneral.Unwrap(nameof(comp), comp)).Definition).IsApiSticky;
        }

    }
}
