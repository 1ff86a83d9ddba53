/*
 * Three axes: X is 0, Y is 1 and Z is 2. X is the default.
 */
namespace OblaLio.UserInterface
{
    public enum HandleAxis
    {
        X,
        Y,
        Z,
    }
}
