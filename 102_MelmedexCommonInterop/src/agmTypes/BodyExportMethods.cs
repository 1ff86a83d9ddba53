/*
 * -1 marks undefined and 0 to 2 are the defined modes, passed as ints.
 */
namespace Melmedex.Common.Interop.agmTypes;
public enum BodyExportMethods
{
    ANS_DS2PS_BODY_EXPORTED_UNDEFINED = -1,
    
    ANS_DS2PS_BODY_EXPORTED_ONE_TO_ONE = 0,
    
    ANS_DS2PS_BODY_EXPORTED_ONE_TO_MANY = 1,
    
    ANS_DS2PS_BODY_EXPORTED_FACE_BY_FACE = 2,
}
