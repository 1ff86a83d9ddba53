/// <summary>
/// Where multiline text hangs from its insertion point, as the DWG writer gives it to an MText entity
/// (Module1.GetAcadAttachmentPoint maps a note's anchor to it). The values are the drawing format's attachment
/// codes: 1 to 9, row by row from top left to bottom right.
/// </summary>
internal enum AcadAttachmentPoint
{
    TopLeft = 1,
    TopCenter = 2,
    TopRight = 3,
    MiddleLeft = 4,
    MiddleCenter = 5,
    MiddleRight = 6,
    BottomLeft = 7,
    BottomCenter = 8,
    BottomRight = 9
}
