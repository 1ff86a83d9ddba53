namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// 0 means no error; any nonzero code names one failure.
/// </summary>
public enum ansBodyGroupErrorType
{
    ANS_NO_ERROR = 0,
    
    ANS_SOLID_LINE = 1,
    
    ANS_SOLID_SURFACE_STMETHOD = 2,
    
    ANS_INVALID_COMBINATION_ST = 3,
}
