/// <summary>
/// Where a PDF (PRC) markup text is attached: the centered row, the origin row, the bottom row.
/// </summary>
enum EA3DMDAnchorPointType
{
    A3DMDAnchorCenteredLeft,
    A3DMDAnchorCenteredMiddle,
    A3DMDAnchorCenteredRight,
    A3DMDAnchorOriginLeft,
    A3DMDAnchorOriginCenter,
    A3DMDAnchorOriginRight,
    A3DMDAnchorOriginJustified,
    A3DMDAnchorBottomLeft,
    A3DMDAnchorBottomCenter,
    A3DMDAnchorBottomRight,
    A3DMDAnchorBottomJustified
}
