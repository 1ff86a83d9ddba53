/*
 * Four measuring directions along X and Y; the rest are aliases, so Up and Top are equal, as are
 * Down and Bottom.
 */
namespace OblaLio
{
    public enum MeasurementDirection
    {
        PositiveX,
        NegativeX,
        PositiveY,
        NegativeY,
        Right = PositiveX,
        Left = NegativeX,
        Up = PositiveY,
        Top = PositiveY,
        Down = NegativeY,
        Bottom = NegativeY
    }
}
