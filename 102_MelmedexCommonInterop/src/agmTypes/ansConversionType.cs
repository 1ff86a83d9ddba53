namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Two codes, 0 and 1, so a zeroed value means ANS_DS2PS.
/// </summary>
public enum ansConversionType
{
    ANS_DS2PS = 0,
    
    ANS_PS2DS = 1,
}
