namespace OblaLio.Commands
{
    /// <summary>
    /// Where a beam intersection lies on the target beam's parameter range: unknown, inside it, outside it, or
    /// where the ends meet. The scripting IntersectionType mirrors these one for one.
    /// </summary>
    public enum ParamInOutType
    {
        Unknown = 0,
        In = 1,
        Out = 2,
        Meet = 3,

        // The fix-beam-splits spelling of Meet: the target beam's end meets the source beam.
        TargetEndsMeetSource = Meet
    }
}
