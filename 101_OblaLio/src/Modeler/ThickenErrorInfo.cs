namespace OblaLio.Modeler
{
    /// <summary>
    /// What went wrong when thickening a body.
    /// </summary>
    public class ThickenErrorInfo
    {
    }
}
