// Stand-in for the 3D InterOp library (SPAI*, native, not here): only the types the glue of 161_part names.
// The glue holds them by pointer and hands them to the library's entry points; no layout is read.

/// <summary>
/// A length unit of the library, as the library's entry points pass it; the glue names no member.
/// </summary>
internal enum SPAIopLengthUnitType
{
}
