// Stand-in for the ACIS modeler kernel's native type _etype. The kernel is not here: the glue reaches the type
// through pointers only.

internal enum _etype
{
}
