namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// MANUAL is 0 and AUTO is 1, so a zeroed value means MANUAL.
/// </summary>
public enum SelectionMethod
{
    MANUAL = 0,
    AUTO = 1,
}
