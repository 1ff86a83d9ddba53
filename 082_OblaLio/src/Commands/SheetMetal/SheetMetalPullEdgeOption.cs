namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// How a pulled sheet metal edge meets the sheet it comes from: as it is, with a fillet added,
    /// with a bend, a flat turned into a bend, a flange bounded by the box of the face, or the
    /// edge projected (as a joggle, see <see cref="SheetMetalJoggleCreationOption"/>).
    /// </summary>
    public enum SheetMetalPullEdgeOption
    {
        None,
        AddFillet,
        Bend,
        FlatToBend,
        BoundingBoxFromFace,
        Project,
    }
}
