/*
 * Six consecutive codes, 0 to 5; they are not bit flags, so only one applies at a time.
 */
namespace Melmedex.Common.Interop.agmTypes;
public enum FaceColorType
{
    BYBODY = 0,
    
    BYTHICKNESS = 1,
    
    BYBREP = 2,
    
    BYNAMEDSEL = 3,
    
    BYSHAREDTOPO = 4,
    
    BYFLUIDSOLID = 5,
}
