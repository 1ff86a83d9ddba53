/// <summary>
/// The contour (supplementary) symbol of a PDF (PRC) welding markup.
/// </summary>
enum EA3DMDLineWeldingSupplSymbolType
{
    A3DMDLineWeldingSupplSymbolTypeConvex,
    A3DMDLineWeldingSupplSymbolTypeConvexBackSealing,
    A3DMDLineWeldingSupplSymbolTypeConvexBothSides,
    A3DMDLineWeldingSupplSymbolTypeConvexBothSidesBackSealing,
    A3DMDLineWeldingSupplSymbolTypeConvexRemovable,
    A3DMDLineWeldingSupplSymbolTypeFlat,
    A3DMDLineWeldingSupplSymbolTypeFlatRemovable
}
