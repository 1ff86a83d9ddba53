namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Four codes 0 to 3, with ANS_CLEAN_BASIC at 3 after ANS_CLEAN_HIGH at 2.
/// </summary>
public enum ansCleanLevel
{
    ANS_CLEAN_NONE = 0,
    
    ANS_CLEAN_NORMAL = 1,
    
    ANS_CLEAN_HIGH = 2,
    
    ANS_CLEAN_BASIC = 3,
}
