/// <summary>
/// The surface a roughness symbol applies to, as the PDF (PRC) markup reader gives it.
/// </summary>
enum EA3DMDRoughnessContactArea
{
    A3DMDRoughnessContactAreaInput1,
    A3DMDRoughnessContactAreaInput2,
    A3DMDRoughnessContactAreaOutput,
    A3DMDRoughnessContactAreaBoth
}
