namespace OblaLio.Api.V23
{
    /// <summary>
    /// Data Matrix symbol sizes: automatic sizing as a square or a rectangular variant, then the
    /// fixed sizes in the order of the internal DataMatrixSize (square, rectangular, rectangular
    /// extension), which DataMatrixSymbolSizeHelper maps them to.
    /// </summary>
    public enum DataMatrixBarcodeSize
    {
        AutomaticSquare,
        AutomaticRectangular,
        Square10x10,
        Square12x12,
        Square14x14,
        Square16x16,
        Square18x18,
        Square20x20,
        Square22x22,
        Square24x24,
        Square26x26,
        Square32x32,
        Square36x36,
        Square40x40,
        Square44x44,
        Square48x48,
        Square52x52,
        Square64x64,
        Square72x72,
        Square80x80,
        Square88x88,
        Square96x96,
        Square104x104,
        Square120x120,
        Square132x132,
        Square144x144,
        Rectangular8x18,
        Rectangular8x32,
        Rectangular12x26,
        Rectangular12x36,
        Rectangular16x36,
        Rectangular16x48,
        RectangularExtension8x48,
        RectangularExtension8x64,
        RectangularExtension12x64,
        RectangularExtension16x64,
        RectangularExtension24x32,
        RectangularExtension24x36,
        RectangularExtension24x48,
        RectangularExtension24x64,
        RectangularExtension26x32,
        RectangularExtension26x40,
        RectangularExtension26x48,
        RectangularExtension26x64
    }
}
