namespace OblaLio.Annotations
{
    /// <summary>
    /// Named positions in a text for IText.InsertText: positions count from 1 at the start, and a
    /// negative one counts back from the end, so -1 is after the last character
    /// (TextPosition.TryGetNormalizedPositionInText).
    /// </summary>
    internal static class AnnotationTextCursorPosition
    {
        public const int End = -1;
    }
}
