namespace OblaLio.Commands
{
    /// <summary>
    /// How the move tool moves its objects: along one axis of its frame, in one plane of it, or about one axis.
    /// The scripting transform type maps to the nine first members one to one, and every move type is mapped
    /// there when a move is journaled, so the other names are the spellings script generation uses for the
    /// same members: a translation along an axis (TranslateAlongX, XPlane) and a rotation about one (XAxis).
    /// </summary>
    public enum MoveType
    {
        TranslateX,
        TranslateY,
        TranslateZ,
        RotateX,
        RotateY,
        RotateZ,
        TranslateXY,
        TranslateXZ,
        TranslateYZ,

        TranslateAlongX = TranslateX,
        TranslateAlongY = TranslateY,
        TranslateAlongZ = TranslateZ,
        XPlane = TranslateX,
        YPlane = TranslateY,
        ZPlane = TranslateZ,
        XAxis = RotateX,
        YAxis = RotateY,
        ZAxis = RotateZ,
    }
}
