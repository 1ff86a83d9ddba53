/// <summary>
/// The head symbol of a PDF (PRC) markup leader: open arrows, then obliques, each with its fill.
/// </summary>
enum A3DMDLeaderSymbolType
{
    A3DMDLeaderSymbolOpenArrowDot,
    A3DMDLeaderSymbolOpenArrowFilled,
    A3DMDLeaderSymbolOpenArrowHollow,
    A3DMDLeaderSymbolOpenArrowKey,
    A3DMDLeaderSymbolOblique,
    A3DMDLeaderSymbolObliqueFilled,
    A3DMDLeaderSymbolObliqueHollow,
    A3DMDLeaderSymbolObliqueKey
}
