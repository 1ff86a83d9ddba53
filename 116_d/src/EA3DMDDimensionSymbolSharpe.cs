/// <summary>
/// The terminator shape at the ends of a PDF (PRC) dimension line.
/// </summary>
enum EA3DMDDimensionSymbolSharpe
{
    A3DMDDimensionSymbolSharpeDot,
    A3DMDDimensionSymbolSharpeArrow,
    A3DMDDimensionSymbolSharpeEclipse,
    A3DMDDimensionSymbolSharpeOpenArrow,
    A3DMDDimensionSymbolSharpeSquare,
    A3DMDDimensionSymbolSharpeXArrow,
    A3DMDDimensionSymbolSharpeXSmallArrow,
    A3DMDDimensionSymbolSharpeDotSmall
}
