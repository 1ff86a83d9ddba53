// Stand-in for guiddef.h's IsEqualGUID, which 043's Module11s.cs calls: a compare of the two GUIDs' 16 bytes.
// Apart from Module1.Win32.cs, which the translator projects also compile (they have no _GUID of their own).
internal unsafe partial class Module1
{
    internal static int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        return ((long*)rguid1)[0] == ((long*)rguid2)[0] && ((long*)rguid1)[1] == ((long*)rguid2)[1] ? 1 : 0;
    }
}
