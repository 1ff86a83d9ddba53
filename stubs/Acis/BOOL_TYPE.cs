// Stand-in for the ACIS modeler kernel's native type BOOL_TYPE. The kernel is not here: the glue reaches the type
// through pointers only.

internal enum BOOL_TYPE
{
}
