/*
 * Empty and None are both 0; the other nine members follow as 1 through 9.
 */
namespace OblaLio.UserInterface
{
    public enum CoordSysDlgHitTest
    {
        Empty = 0,
        None = Empty,
        Inside,
        Rotate,
        Box,
        NegativeAxisX,
        NegativeAxisY,
        NegativeAxisZ,
        PositiveAxisX,
        PositiveAxisY,
        PositiveAxisZ
    }
}
