// Stand-in for the JT Open toolkit's JtkUnits (the length unit of a JT file), as far as the translator glue names it.
// The values follow the scale table of 128's ModelerEngine.ComputeScaleFactor (2 millimetres, 3 centimetres,
// 5 metres, 7 inches, 8 feet).
public enum JtkUnits
{
    JtkMILLIMETERS = 2,
    JtkCENTIMETERS = 3,
    JtkMETERS = 5,
    JtkINCHES = 7,
    JtkFEET = 8
}
