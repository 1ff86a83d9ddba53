namespace OblaLio
{
    /// <summary>
    /// A body with a group of its faces: the faces of a selection grouped by their parent body, so
    /// each body is handled once with all its faces.
    /// </summary>
    internal class BodyFaceGroup<TBody, TFaces>
    {
        public BodyFaceGroup(TBody body, TFaces faces)
        {
            Body = body;
            Faces = faces;
        }

        public TBody Body { get; }

        public TFaces Faces { get; }
    }
}
