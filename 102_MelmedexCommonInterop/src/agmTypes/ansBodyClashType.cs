namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Codes 0 to 2; BOTH is its own value 2, not 0 OR-ed with 1.
/// </summary>
public enum ansBodyClashType
{
    ANS_BODY_CLASH_INTERFERENCE = 0,
    ANS_BODY_CLASH_ABUTMENT = 1,
    ANS_BODY_CLASH_BOTH = 2,
}
