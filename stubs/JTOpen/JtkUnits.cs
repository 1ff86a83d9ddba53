// Stand-in for the JT Open toolkit's JtkUnits (the length unit of a JT file), as far as the translator glue names it.
// The values follow the scale table of 128's ModelerEngine.ComputeScaleFactor (2 millimetres, 3 centimetres,
// 5 metres, 7 inches, 8 feet). 099 spells the units JTK_...: those of the table alias its values, the others take
// the places between and after them in size order (1 micrometres, 4 decimetres, 6 kilometres, 9 yards, 10 miles,
// 11 thou).
public enum JtkUnits
{
    JtkMILLIMETERS = 2,
    JtkCENTIMETERS = 3,
    JtkMETERS = 5,
    JtkINCHES = 7,
    JtkFEET = 8,
    JTK_MICROMETER = 1,
    JTK_MILLIMETER = JtkMILLIMETERS,
    JTK_CENTIMETER = JtkCENTIMETERS,
    JTK_DECIMETER = 4,
    JTK_METER = JtkMETERS,
    JTK_KILOMETER = 6,
    JTK_INCH = JtkINCHES,
    JTK_FOOT = JtkFEET,
    JTK_YARD = 9,
    JTK_MILE = 10,
    JTK_THOU = 11
}
