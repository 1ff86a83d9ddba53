/*
 * These are bit flags for docking sides, and eAnsDockAll is 1|2|4|8 = 15.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects;


public enum AnsDock
{
    eAnsDockNone = 0,
    eAnsDockTop = 1,
    eAnsDockLeft = 2,
    eAnsDockBottom = 4,
    eAnsDockRight = 8,
    eAnsDockAll = 15
}
