namespace OblaLio.Modeler
{
    /// <summary>
    /// The three faces of a full round blend: the middle face is replaced by a blend that touches
    /// the faces at its left and right.
    /// </summary>
    public class FullBlendFaces
    {
        public FullBlendFaces()
        {
        }

        public FullBlendFaces(IFace atLeft, IFace atMiddle, IFace atRight)
        {
            AtLeft = atLeft;
            AtMiddle = atMiddle;
            AtRight = atRight;
        }

        public IFace AtLeft { get; set; }

        public IFace AtMiddle { get; set; }

        public IFace AtRight { get; set; }
    }
}
