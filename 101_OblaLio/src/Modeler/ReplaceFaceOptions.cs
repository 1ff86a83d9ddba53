namespace OblaLio.Modeler
{
    /// <summary>
    /// Options for replacing the surface of a face.
    /// </summary>
    public class ReplaceFaceOptions
    {
    }
}
