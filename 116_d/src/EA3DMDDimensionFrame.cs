/// <summary>
/// The frame drawn around a PDF (PRC) dimension value; None first.
/// </summary>
enum EA3DMDDimensionFrame
{
    A3DMDDimensionFrameNone,
    A3DMDDimensionFrameSection,
    A3DMDDimensionFrameSphere,
    A3DMDDimensionFrameCircle,
    A3DMDDimensionFrameCone,
    A3DMDDimensionFrameLine,
    A3DMDDimensionFrameTorus,
    A3DMDDimensionFrameCrossSection,
    A3DMDDimensionFrameSquare
}
