// Stand-in for the ACIS modeler kernel's native type BOOL_TYPE. The kernel is not here: the glue reaches the type
// through pointers only.

internal enum BOOL_TYPE
{
    // The boolean operations Module1.Attributes.cs maps BooleanOperation to, in its order: union, subtraction, intersection.
    UNION = 0,
    SUBTRACTION = 1,
    INTERSECTION = 2
}
