namespace OblaLio.Modeler
{
    /// <summary>
    /// Options for <see cref="IModeler.CoverCurves"/>; callers pass null for the defaults.
    /// </summary>
    public class CoverCurvesOptions
    {
    }
}
