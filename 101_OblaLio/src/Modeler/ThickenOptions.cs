namespace OblaLio.Modeler
{
    /// <summary>
    /// Options for thickening a body.
    /// </summary>
    public class ThickenOptions
    {
    }
}
