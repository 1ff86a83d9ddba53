// Stand-in for the ACIS modeler kernel's native type loop_type. The kernel is not here: the glue reaches the type
// through pointers only.

internal enum loop_type
{
}
