/// <summary>
/// The finishing method of a PDF (PRC) welding markup; Undefined first.
/// </summary>
enum EA3DMDLineWeldingFinishSymbol
{
    A3DMDLineWeldingFinishSymbolUndefined,
    A3DMDLineWeldingFinishSymbolChiselling,
    A3DMDLineWeldingFinishSymbolGrinding,
    A3DMDLineWeldingFinishSymbolHammering,
    A3DMDLineWeldingFinishSymbolRolling,
    A3DMDLineWeldingFinishSymbolMachining
}
