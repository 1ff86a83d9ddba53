/*
 * Names two zoom directions, 0 and 1; every other member aliases one of them.
 */
namespace OblaLio
{
    public enum ZoomInDirection
    {
        UpWards,
        DownWards,
        Forward = UpWards,
        Backward = DownWards,
        MouseUp = UpWards,
        MouseDown = DownWards,
        MovingMouseAway = Forward,
        Down = DownWards
    }
}
