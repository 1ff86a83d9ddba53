// Stand-in for the openNURBS toolkit's class ON (its global enums), as far as 117's Rhino writer names it: the
// unit system of the file it writes. The toolkit is not here; no member of the enum is named yet.
internal static partial class ON
{
    internal enum LengthUnitSystem
    {
    }
}
