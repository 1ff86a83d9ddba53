namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Starts at 1, so zero matches neither member.
/// </summary>
public enum ansBodyUpdateFilter
{
    BODY_UPDATE_CLEAN = 1,
    
    BODY_UPDATE_DIRTY = 2,
}
