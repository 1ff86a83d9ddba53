namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Has values 1 and 2 only, so a zeroed field matches neither.
/// </summary>
public enum ansCallCode
{
    ANS_REGEN_FINAL = 1,
    
    ANS_FEATURE_REGEN = 2,
}
