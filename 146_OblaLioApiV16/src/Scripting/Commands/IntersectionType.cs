namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Where a beam intersection lies on the target beam, as the V16 scripting writes it: one
    /// value for each of the program's ParamInOutType.
    /// </summary>
    public enum IntersectionType
    {
        Unknown = 0,
        In = 1,
        Out = 2,
        Meet = 3
    }
}
