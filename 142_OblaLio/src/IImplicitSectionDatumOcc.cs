namespace OblaLio
{
    /// <summary>
    /// An occurrence of an <see cref="IImplicitSectionDatum"/>, placed by its instance.
    /// </summary>
    public interface IImplicitSectionDatumOcc : IImplicitSectionDatum, ITransformOcc
    {
    }
}
