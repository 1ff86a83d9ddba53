using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Gives a dimension parent evaluation the chance to return a different derived geometry in
    /// place of the input one.
    /// </summary>
    public delegate IDerivedGeometry RemapDerivedGeometry(IEvaluation dimParent, IDerivedGeometry inputGeom);

    /// <summary>
    /// Corner handles come first, then edge-midpoint handles, then Rotation and None. The implicit
    /// values run SW = 0 through S = 7, Rotation = 8 and None = 9, so inserting a member shifts
    /// every later value.
    /// </summary>
    public enum TextControlHandle
    {
        SW,
        NW,
        NE,
        SE,
        W,
        N,
        E,
        S,

        Rotation,
        None,
        BottomLeft = SW,
        TopLeft = NW,
        TopRight = NE,
        BottomRight = SE,
        Left = W,
        Top = N,
        Right = E,
        Bottom = S,
        Rotate = Rotation,
        Rotator = Rotation,
        // The table edit tool's spelling of None: the cursor is on the body, on no handle.
        Body = None,
        // The note resizer's anchor handle: dragging it moves where the note is anchored.
        Anchor,
        // The notes edit handler's spellings: its handle loop runs from the first box handle
        // (handle point 0) up to, not including, RotateCenter, one past the rotation grip (handle
        // point 8), so the grip is tested too; a curved circular note's third handle point is its
        // rotation grip (AnnotationHelper.GetSelectionHandlePoints).
        TopLeftScale = SW,
        RotateCenter = None,
        ScaleCenter = Rotation,
    }

    public delegate void UserStringAcceptedHandler(object sender, string userString);

    /// <summary>
    /// Values are implicit and sequential (Main = 0 ... Number = 4, SecondaryFilletMain = 5). The
    /// blank line does not restart numbering, so appending keeps existing values stable.
    /// </summary>
    public enum WeldDimensionType
    {
        Main,
        Longitudinal,
        Root,
        Angle,
        Number,

        SecondaryFilletMain,
        SecondaryFilletLongitudinal,
        Depth,
        IsoStaggeredSecondaryLongitudinal,
    }
}
