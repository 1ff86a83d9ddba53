namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Three move modes numbered 0 to 2.
/// </summary>
public enum ansBodyOpMoveType
{
    ANS_BODYOP_MOVE_BYPLANE = 0,
    ANS_BODYOP_MOVE_BYVERTEX = 1,
    ANS_BODYOP_MOVE_BYDIRECTION = 2,
}
