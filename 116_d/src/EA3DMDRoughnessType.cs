/// <summary>
/// How a rough surface is obtained, as the PDF (PRC) markup reader gives it.
/// </summary>
enum EA3DMDRoughnessType
{
    A3DMDRoughnessMachined,
    A3DMDRoughnessNoMachined,
    A3DMDRoughnessMachiningRequired
}
