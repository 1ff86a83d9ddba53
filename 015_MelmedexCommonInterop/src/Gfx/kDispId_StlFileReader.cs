/*
 * Holds 21, the DispId applied to IDSStlFileReader.ReadFromFile.
 */
namespace Melmedex.Common.Interop.Gfx;

public enum kDispId_StlFileReader
{
    DISPID_StlReadFromFile = 21
}
