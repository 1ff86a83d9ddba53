// Stand-in for the ACIS modeler kernel's option value kinds, as AcisModeler.WriteAcisOptions tells options apart: a
// flag, an int, a double, a string; numbered in that order.

internal enum option_type
{
    BOOLEAN_TYPE = 0,
    INT_TYPE = 1,
    DOUBLE_TYPE = 2,
    STRING_TYPE = 3
}
