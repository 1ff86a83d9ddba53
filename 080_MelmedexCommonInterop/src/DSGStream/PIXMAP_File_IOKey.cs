/*
 * Lists integer keys for pixmap file input and output: negative keys for initFileKey and the
 * read-size keys, and open, write-frame and close triples for AVI, MP4, WMV and GIF from 11 to 22.
 */
namespace Melmedex.Common.Interop.DSGStream;

public enum PIXMAP_File_IOKey
{
    initFileKey = -3,
    AVIreadSize = -1,
    AVIwriteFile = 0,
    AVIreadFile = 1,
    ANIMreadSize = -2,
    ANIMreadFile = 2,
    AVIopenFileKey = 11,
    AVIwriteFrameKey = 12,
    AVIcloseFileKey = 13,
    MP4openFileKey = 14,
    MP4writeFrameKey = 15,
    MP4closeFileKey = 16,
    WMVopenFileKey = 17,
    WMVwriteFrameKey = 18,
    WMVcloseFileKey = 19,
    GIFopenFileKey = 20,
    GIFwriteFrameKey = 21,
    GIFcloseFileKey = 22
}
