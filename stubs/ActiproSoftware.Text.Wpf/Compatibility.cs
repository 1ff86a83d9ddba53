// Stand-in for the syntax editor suite's compatibility namespace (the callers import it; nothing in it is called).
namespace ActiproSoftware.Text.Compatibility
{
    internal static class NamespaceMarker { }
}
