namespace Melmedex.Common.Interop.AQWAObjects
{
    public enum KAQWAAnalysisAction
    {
        AQWAAnalysisActionRun,
    }
}
