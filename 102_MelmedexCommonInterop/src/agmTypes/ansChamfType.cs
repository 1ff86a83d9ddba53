namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Three codes, 0 to 2, with 0 as the default ANS_LEFT_RIGHT.
/// </summary>
public enum ansChamfType
{
    ANS_LEFT_RIGHT = 0,
    
    ANS_LEFT_ANGLE = 1,
    
    ANS_RIGHT_ANGLE = 2,
}
