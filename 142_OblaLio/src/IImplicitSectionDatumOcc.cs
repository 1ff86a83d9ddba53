namespace OblaLio
{
    /// <summary>
    /// An occurrence of an <see cref="IImplicitSectionDatum"/>, placed as a datum occurrence is.
    /// </summary>
    public interface IImplicitSectionDatumOcc : IImplicitSectionDatum, IDatumOcc
    {
    }
}
