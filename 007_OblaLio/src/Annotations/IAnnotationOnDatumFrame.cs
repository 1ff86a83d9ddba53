namespace OblaLio.Annotations
{
    /// <summary>
    /// An annotation frame on a datum plane: a frame on a plane whose plane is a datum's.
    /// </summary>
    public interface IAnnotationOnDatumFrame : IAnnotationOnPlaneFrame
    {
    }
}
