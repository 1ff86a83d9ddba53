/*
 * Four fillet connector states; None is the zero default value.
 */
namespace OblaLio
{
    public enum FilletConnectorType
    {
        None,
        Alive,
        Dying,
        Dead
    }
}
