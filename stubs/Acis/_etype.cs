// Stand-in for the ACIS modeler kernel's native type _etype. The kernel is not here: the glue reaches the type
// through pointers only.

internal enum _etype
{
    // The kernel's message kinds, as AcisChecker sorts them: an error, a warning, a note; numbered in that order.
    ERROR_INFORM = 0,
    WARNING = 1,
    SAVE_INFORM = 2
}
