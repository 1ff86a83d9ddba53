namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Specifies how the selected body or face moves from its position: along or about one axis of
    /// the move frame, or in one of its planes. The members of the later versions' TransformType.
    /// </summary>
    public enum TransformType
    {
        TranslateX,
        TranslateY,
        TranslateZ,
        RotateX,
        RotateY,
        RotateZ,
        TranslateXY,
        TranslateXZ,
        TranslateYZ
    }
}
