namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Codes 0 to 7 with 0 as unknown. The numbers differ from ansBodyOpType, where SEW is 8 rather
/// than 2, so casting one enum to the other changes the meaning.
/// </summary>
public enum ansBodyOpFeatureType
{
    ANS_BODYOP_FEATURE_UNKNOWN = 0,
    ANS_BODYOP_FEATURE_TRANSFORMATION = 1,
    ANS_BODYOP_FEATURE_SEW = 2,
    ANS_BODYOP_FEATURE_SIMPLIFY = 3,
    ANS_BODYOP_FEATURE_DELETE = 4,
    ANS_BODYOP_FEATURE_CUT = 5,
    ANS_BODYOP_FEATURE_IMPRINT = 6,
    ANS_BODYOP_FEATURE_SLICE = 7,
}
