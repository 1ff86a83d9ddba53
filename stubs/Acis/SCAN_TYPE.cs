// Stand-in for the ACIS modeler kernel's native type SCAN_TYPE. The kernel is not here: the glue reaches the type
// through pointers only.

internal enum SCAN_TYPE
{
}
