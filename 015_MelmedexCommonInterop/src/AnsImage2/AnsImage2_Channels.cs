/*
 * Integer codes for pixel channel layouts, passed by value across COM to the image factory and
 * read back from IImage.Channels.
 */
namespace Melmedex.Common.Interop.AnsImage2;

public enum AnsImage2_Channels
{
    kAnsImage2_Channels_DefaultForImageData = 0,
    kAnsImage2_Channels_Greyscale = 1,
    kAnsImage2_Channels_GreyscaleAndAlpha = 2,
    kAnsImage2_Channels_RGB = 3,
    kAnsImage2_Channels_RGBA = 4,
    kAnsImage2_Channels_BGR = 5,
    kAnsImage2_Channels_BGRA = 6,
    kAnsImage2_Channels_ENUMEND = 7
}
