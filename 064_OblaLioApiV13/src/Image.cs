namespace OblaLio.Api.V13
{
    /// <summary>
    /// A reference image placed in a part or on a drawing sheet (IImage.Master).
    /// </summary>
    public class Image : DocObject
    {
        internal Image(OblaLio.IRefImage subject)
            : base(subject)
        {
        }
    }
}
